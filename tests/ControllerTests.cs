using System;
using InputHandler;
using UnityEngine;
using Xunit;

// The adapters, the manager and the stand-ins keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ControllerTests
{
	/// <summary>
	/// A scene with a ControllerManager for the controller, started in its first frame.
	/// </summary>
	static void start(string controller, string state = "")
	{
		new GameObject("Controller").AddComponent<ControllerManager>().controller = controller;
		frame(state);
	}
	
	static void frame(string state)
	{
		GamePad.Set(state);
		Engine.Step(0.1f);
	}
	
	static ControllerInputInfo input(ControllerInput name)
	{
		return ControllerManager.getInput(name);
	}
	
	[Theory]
	[InlineData("WindowsXBox", "Axis9=0.7", ControllerInput.LTrigger, 0.7f)]
	[InlineData("AndroidXBox", "Axis3=-1", ControllerInput.LTrigger, 0.0f)]
	[InlineData("AndroidXBox", "Axis6=1", ControllerInput.RTrigger, 1.0f)]
	[InlineData("AndroidXBox", "Axis8=0.6", ControllerInput.DpadY, -0.6f)]
	[InlineData("AndroidPS3", "Button7=1", ControllerInput.DpadX, -1.0f)]
	[InlineData("AndroidPS3", "Button6=1", ControllerInput.DpadY, -1.0f)]
	[InlineData("OUYA", "Button11=1", ControllerInput.DpadX, 1.0f)]
	[InlineData("OUYA", "Button8=1", ControllerInput.DpadY, 1.0f)]
	[InlineData("AndroidGeneric", "Button7=1", ControllerInput.RTrigger, 1.0f)]
	[InlineData("Samsung", "Axis4=0.3", ControllerInput.RStickY, 0.3f)]
	[InlineData("Samsung", "Button6=1 Button7=1 Axis5=1", ControllerInput.LTrigger, 0.0f)]
	[InlineData("ProjectShield", "Axis6=0.6", ControllerInput.DpadY, -0.6f)]
	[InlineData("MogaPro", "MOGA_AXIS_Y=0.4", ControllerInput.LStickY, -0.4f)]
	[InlineData("MogaPro", "BUTTON_LEFT=1", ControllerInput.DpadX, -1.0f)]
	public void eachControllerReadsItsOwnMapping(string controller, string state, ControllerInput name, float axis)
	{
		start(controller, state);
		// Compared to three decimal places, so float error in a remapped or inverted value does
		// not fail the case.
		Assert.Equal(axis, input(name).getAxis(), 3);
	}
	
	[Fact]
	public void mogaButtonsReadThroughMogaInput()
	{
		start("MogaPro", "BUTTON_A=1");
		Assert.True(input(ControllerInput.BtnDown).getButton());
	}
	
	[Fact]
	public void rotatingTextureSendsDegreesWrappedAndRestartsWhenEnabled()
	{
		GameObject textured = new GameObject("Texture");
		Material material = textured.AddComponent<Renderer>().material;
		textured.AddComponent<RotatingTexture>().speed = 150.0f;
		float[] sent = new float[4];
		for(int i = 0; i < sent.Length; i++)
		{
			Engine.Step(1.0f);
			sent[i] = material.GetFloat("_RotationDegrees");
		}
		// Each 1 s step at speed 150 adds 150 degrees, and 450 wraps to 90. The first step sends
		// 0.
		Assert.Equal(new float[] { 0.0f, 150.0f, 300.0f, 90.0f }, sent);
		
		textured.SetActive(false);
		textured.SetActive(true);
		// Disabling and then enabling the object must restart the rotation, so the next step sends
		// 0 again.
		Engine.Step(1.0f);
		Assert.Equal(0.0f, material.GetFloat("_RotationDegrees"));
	}
	
	[Fact]
	public void axisDiscreteCutsAtHalfOnBothSidesAndButtonsGiveOneOrZero()
	{
		start("WindowsXBox", "Horizontal=0.49 Vertical=0.5 Axis4=-0.5 Axis5=-0.49 Button0=1");
		// Half is the cut. 0.49 gives 0 and 0.5 gives 1. -0.5 gives -1 because its magnitude is
		// not below 0.5, and -0.49 gives 0.
		Assert.Equal(0, input(ControllerInput.LStickX).getAxisDiscrete());
		Assert.Equal(1, input(ControllerInput.LStickY).getAxisDiscrete());
		Assert.Equal(-1, input(ControllerInput.RStickX).getAxisDiscrete());
		Assert.Equal(0, input(ControllerInput.RStickY).getAxisDiscrete());
		// Inputs that are not axes skip the cut and give 1 while held and 0 otherwise.
		Assert.Equal(1, input(ControllerInput.BtnDown).getAxisDiscrete());
		Assert.Equal(0, input(ControllerInput.BtnUp).getAxisDiscrete());
	}
	
	[Fact]
	public void axisDiscreteWithIntervalRepeatsWhileHeldAndRestartsAfterRelease()
	{
		start("WindowsXBox");
		int[] steps = new int[6];
		string[] states = { "Horizontal=-1", "Horizontal=-1", "Horizontal=-1", "Horizontal=-1", "", "Horizontal=1" };
		for(int i = 0; i < states.Length; i++)
		{
			frame(states[i]);
			// Each step sets timeNextDiscrete 0.25 s ahead, so frames 2 and 3, at 0.1 and 0.2 s,
			// give 0. The empty frame resets it to 0, so the pushed stick in frame 6 steps at
			// once.
			steps[i] = input(ControllerInput.LStickX).getAxisDiscreteWithInterval();
		}
		// Frames are 0.1 s apart, so the held stick steps again on the first frame past 0.25 s.
		Assert.Equal(new int[] { -1, 0, 0, -1, 0, 1 }, steps);
	}
	
	[Fact]
	public void buttonDownConsumeIsTrueOnceAFrameAndAgainOnTheNextPress()
	{
		start("WindowsXBox");
		ControllerInputInfo button = input(ControllerInput.BtnStart);
		frame("Button7=1");
		Assert.True(button.getButtonDownConsume());
		// isConsumed stays set for the rest of this frame, so the second call is false.
		Assert.False(button.getButtonDownConsume());
		// The empty frame lets LateUpdate clear isConsumed and makes the pad read released.
		// GetButtonDown needs a released frame before the next press counts.
		frame("");
		frame("Button7=1");
		Assert.True(button.getButtonDownConsume());
	}
	
	[Fact]
	public void bothDpadButtonsHeldLeftAndUpWin()
	{
		start("AndroidPS3", "Button7=1 Button5=1 Button4=1 Button6=1");
		Assert.Equal(-1.0f, input(ControllerInput.DpadX).getAxis());
		Assert.Equal(1.0f, input(ControllerInput.DpadY).getAxis());
	}
	
	[Fact]
	public void inputsMappedToUnknownReadNothingWhileEveryButtonIsHeld()
	{
		start("WindowsXBox", "Button0=1 Button1=1 Button2=1 Button3=1 Button4=1 Button5=1 Button6=1 Button7=1 Button8=1 Button9=1");
		for(ControllerInput name = ControllerInput.BtnOther1; name <= ControllerInput.Touchpanel; name++)
		{
			Assert.False(input(name).getButton());
			Assert.Equal(0, input(name).getAxisDiscrete());
		}
	}
	
	[Fact]
	public void ouyaButtonsMappedToUnknownAreNeverHeld()
	{
		start("OUYA", "Unknown=1");
		Assert.False(input(ControllerInput.BtnStart).getButton());
		Assert.False(input(ControllerInput.BtnBack).getButtonDown());
	}
	
	[Fact]
	public void samsungStartAndLeftStickAreSeparateButtons()
	{
		start("Samsung", "Button10=1");
		Assert.True(input(ControllerInput.BtnLStick).getButton());
		Assert.False(input(ControllerInput.BtnStart).getButton());
	}
	
	[Fact]
	public void unknownControllerIsRefused()
	{
		GameObject controllerObject = new GameObject("Controller");
		controllerObject.AddComponent<ControllerManager>().controller = "Keyboard";
		ArgumentException error = Assert.Throws<ArgumentException>(() => Engine.Step(0.1f));
		Assert.Contains("Keyboard", error.Message);
		// Keeps the refused manager out of the frames that later tests step.
		controllerObject.SetActive(false);
	}
}
