/*
 * Maps ControllerInput names to Unity Input Manager names for a Samsung pad, and reads values
 * through them. initializeInput fills a per-class static table once and must run before
 * initialize, whose lookup throws KeyNotFoundException otherwise. The triggers have no axis here,
 * so the three readers treat a trigger as pressed or released through getButton, while sticks and
 * d-pad go through Input.GetAxis. The discrete readers snap to -1, 0 or 1 at 0.5, and the interval
 * variant repeats a held direction only every ControllerInputInfo.AXIS_DISCRETE_INTERVAL seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using InputHandler;

/**
 * Controller Input Class which maps to the Samsung Input
 */ 
public class ControllerInputSamsung : ControllerInputInfo 
{
	/// <summary>
	/// Makes initializeInput fill the table only once.
	/// </summary>
	protected static bool initialized = false;
	
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();
		
	/// <summary>
	/// The unmapped name, used by the readers to spot LTrigger and RTrigger.
	/// </summary>
	protected string baseName;
	
	/**
	 * Constructor.
	 */ 
	public ControllerInputSamsung()
	{
	}
	
	/**
	 * Initialize the input.
	 */ 
	public override void initialize(string name)
	{
		// Throws KeyNotFoundException if initializeInput has not run or the name is not a key
		// below.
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
		mapInput[ControllerInput.DpadX.ToString()] = "Axis5";
		mapInput[ControllerInput.DpadY.ToString()] = "Axis6";
		// Both triggers get a placeholder name, and every reader branches on baseName for them
		// before any axis read.
		mapInput[ControllerInput.LTrigger.ToString()] = "Unknown";
		mapInput[ControllerInput.RTrigger.ToString()] = "Unknown";
		
		mapInput[ControllerInput.LBumper.ToString()] = "Button4";
		mapInput[ControllerInput.RBumper.ToString()] = "Button5";
		
		mapInput[ControllerInput.BtnUp.ToString()] = "Button3";
		mapInput[ControllerInput.BtnDown.ToString()] = "Button0";
		mapInput[ControllerInput.BtnLeft.ToString()] = "Button2";
		mapInput[ControllerInput.BtnRight.ToString()] = "Button1";
		
		mapInput[ControllerInput.BtnBack.ToString()] = "Button8";
		mapInput[ControllerInput.BtnStart.ToString()] = "Button9";
		mapInput[ControllerInput.BtnLStick.ToString()] = "Button10";
		mapInput[ControllerInput.BtnRStick.ToString()] = "Button11";
		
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
		// A pressed trigger gives mapAxisRange(1.0f), and a released one gives a raw 0.0f.
		if(baseName == ControllerInput.LTrigger.ToString())
		{
			if(getButton() == true)
				return mapAxisRange(1.0f);
	
			return 0.0f;
		}
		else if(baseName == ControllerInput.RTrigger.ToString())
		{
			if(getButton() == true)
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
		// Non-axis inputs report 1 when pressed and 0 otherwise, never -1, and leave lastValue
		// unchanged.
		if(isAxis == false)
		{
			if(getButton() == true)
				return 1;
			
			return 0;
		}
		
		if(baseName == ControllerInput.LTrigger.ToString())
		{
			if(getButton() == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else if(baseName == ControllerInput.RTrigger.ToString())
		{
			if(getButton() == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else
		{
			lastValue = mapAxisRange(Input.GetAxis(inputName));
		}
		
		// Half-travel threshold: 0.3 gives 0, 0.7 gives 1 and -0.6 gives -1. Exactly ±0.5 counts
		// as pressed.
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
		// Fills lastValue exactly as the axis path of getAxisDiscrete does.
		if(baseName == ControllerInput.LTrigger.ToString())
		{
			if(getButton() == true)
				lastValue = mapAxisRange(1.0f);
			else
				lastValue = 0.0f;
		}
		else if(baseName == ControllerInput.RTrigger.ToString())
		{
			if(getButton() == true)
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
			// Clearing the deadline on release lets the next push fire at once.
			timeNextDiscrete = 0.0f;
			return 0;
		}
		
		// Returns ±1 on the first call past the deadline and re-arms it, so a held stick repeats
		// every AXIS_DISCRETE_INTERVAL seconds of unscaled real time and gives 0 in between.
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
