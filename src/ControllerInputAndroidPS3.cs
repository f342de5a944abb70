/*
 * Maps ControllerInput names to Unity Input Manager names for a PS3 pad on Android, and reads
 * values through them. initializeInput fills a per-class static table once and must run before
 * initialize, whose lookup throws KeyNotFoundException otherwise. The d-pad has no axis in this
 * table, so the three readers build DpadX and DpadY from four direct button reads. A held
 * direction gives mapAxisRange of -1 or 1, and no button gives a raw 0. Sticks and triggers read
 * Unity axes. getAxisDiscrete snaps to -1, 0 or 1 at 0.5, and getAxisDiscreteWithInterval repeats
 * a held direction only every ControllerInputInfo.AXIS_DISCRETE_INTERVAL seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using InputHandler;

/**
 * Controller Input Class which maps to the Android PS3 Input
 */ 
public class ControllerInputAndroidPS3 : ControllerInputInfo {
	
	/// <summary>
	/// Set on the first initializeInput call so later calls return without refilling the table.
	/// </summary>
	protected static bool initialized = false;
	
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();

	/// <summary>
	/// The unmapped name, compared against DpadX and DpadY to send the d-pad to button reads
	/// instead of an axis.
	/// </summary>
	protected string baseName;
	
	/// <summary>
	/// Unity Input Manager button names read directly by the d-pad branches, bypassing mapInput.
	/// </summary>
	protected static string DPAD_LEFT = "Button7";
	protected static string DPAD_RIGHT = "Button5";
	protected static string DPAD_UP = "Button4";
	protected static string DPAD_DOWN = "Button6";

	/**
	 * Constructor.
	 */ 
	public ControllerInputAndroidPS3()
	{
	}
	
	/**
	 * Initialize the input.
	 */ 
	public override void initialize(string name)
	{
		inputName = mapInput[name];
		baseName = name;
		
		if(name == ControllerInput.DpadY.ToString())
		{
			invert = true;
		}
	}
	
	/**
	 * Initialize the static members.
	 */ 
	public static void initializeInput()
	{
		if(initialized == true)
			return;
		
		initialized = true;

		// From the ControllerInput, need to know the Unity controller mapping system
		mapInput[ControllerInput.LStickX.ToString()] = "Horizontal";
		mapInput[ControllerInput.LStickY.ToString()] = "Vertical";
		mapInput[ControllerInput.RStickX.ToString()] = "Axis3";
		mapInput[ControllerInput.RStickY.ToString()] = "Axis4";
		// Placeholder: the three readers here check baseName first, so the d-pad's inputName is
		// never passed to Input.GetAxis.
		mapInput[ControllerInput.DpadX.ToString()] = "Special";
		mapInput[ControllerInput.DpadY.ToString()] = "Special";
		// Triggers are real axes on this pad, so every reader takes the plain Input.GetAxis path
		// for them.
		mapInput[ControllerInput.LTrigger.ToString()] = "Axis5";
		mapInput[ControllerInput.RTrigger.ToString()] = "Axis6";
		
		mapInput[ControllerInput.LBumper.ToString()] = "Button10";
		mapInput[ControllerInput.RBumper.ToString()] = "Button11";
		
		mapInput[ControllerInput.BtnUp.ToString()] = "Button12";
		mapInput[ControllerInput.BtnDown.ToString()] = "Button14";
		mapInput[ControllerInput.BtnLeft.ToString()] = "Button15";
		mapInput[ControllerInput.BtnRight.ToString()] = "Button13";
		
		mapInput[ControllerInput.BtnBack.ToString()] = "Button0";
		mapInput[ControllerInput.BtnStart.ToString()] = "Button3";
		mapInput[ControllerInput.BtnLStick.ToString()] = "Button1";
		mapInput[ControllerInput.BtnRStick.ToString()] = "Button2";
		
		// Placeholder entries keep initialize from throwing for these names.
		mapInput[ControllerInput.BtnOther1.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther2.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther3.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther4.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther5.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther6.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther7.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnOther8.ToString()] = "Unknown";
		
		mapInput[ControllerInput.Touchpanel.ToString()] = "Unknown";
	}
	
	public override float getAxis()
	{
		if(baseName == ControllerInput.DpadX.ToString())
		{
			// Left wins when left and right are both held, because right is only checked in the
			// else branch.
			if(Input.GetButton(DPAD_LEFT) == true)
				return mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_RIGHT) == true)
				return mapAxisRange(1.0f);
			
			return 0.0f;
		}
		else if(baseName == ControllerInput.DpadY.ToString())
		{
			// Up reads as -1 and down as +1 before mapAxisRange; up wins when both are held.
			if(Input.GetButton(DPAD_UP) == true)
				return mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_DOWN) == true)
				return mapAxisRange(1.0f);
			
			return 0.0f;
		}
		
		return mapAxisRange(Input.GetAxis(inputName));
	}
	
	/**
	 * Return as -1, 0, or 1.
	 */ 
	public override int getAxisDiscrete()
	{
		// Fills lastValue the same way getAxis builds its result, so the threshold below sees the
		// same value. There is no isAxis check here, so every input goes through this path.
		if(baseName == ControllerInput.DpadX.ToString())
		{
			if(Input.GetButton(DPAD_LEFT) == true)
				lastValue = mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_RIGHT) == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else if(baseName == ControllerInput.DpadY.ToString())
		{
			if(Input.GetButton(DPAD_UP) == true)
				lastValue = mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_DOWN) == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else
		{
			lastValue = mapAxisRange(Input.GetAxis(inputName));
		}
		
		// Half-travel threshold: 0.3 gives 0, 0.7 gives 1 and -0.6 gives -1; a d-pad value of ±1
		// always passes unless mapAxisRange shrinks it.
		if(Mathf.Abs(lastValue) < 0.5f)
			return 0;
		
		if(lastValue >= 0.5f)
			return 1;
		
		return -1;
	}
	
	/**
	 * Return as -1, 0, or 1, but have it evoke every interval.
	 */ 
	public override int getAxisDiscreteWithInterval()
	{
		if(baseName == ControllerInput.DpadX.ToString())
		{
			if(Input.GetButton(DPAD_LEFT) == true)
				lastValue = mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_RIGHT) == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else if(baseName == ControllerInput.DpadY.ToString())
		{
			if(Input.GetButton(DPAD_UP) == true)
				lastValue = mapAxisRange(-1.0f);
			else if(Input.GetButton(DPAD_DOWN) == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else
		{
			lastValue = mapAxisRange(Input.GetAxis(inputName));
		}
		
		if(Mathf.Abs(lastValue) < 0.5f)
		{
			// Resetting to 0 on release lets the next press fire immediately.
			timeNextDiscrete = 0.0f;
			return 0;
		}
		
		if(Time.realtimeSinceStartup > timeNextDiscrete)
		{
			timeNextDiscrete = Time.realtimeSinceStartup + ControllerInputInfo.AXIS_DISCRETE_INTERVAL;
			
			if(lastValue >= 0.5f)
				return 1;
			
			return -1;
		}
		
		return 0;
	}
}
