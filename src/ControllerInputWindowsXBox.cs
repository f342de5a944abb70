/*
 * Maps ControllerInput names to Unity Input Manager names for an XBox pad on Windows, while the
 * ControllerInputInfo base does the reading through inputName. initializeInput fills this class's
 * static table once and must precede initialize, which throws KeyNotFoundException for a missing
 * name. Unlike the other mappings here, DpadY gets no invert, and no input gets a remap flag.
 */
using UnityEngine;
using System.Collections.Generic;
using InputHandler;

/**
 * Controller Input Class which maps to the Windows XBox Input
 */ 
public class ControllerInputWindowsXBox : ControllerInputInfo {
	
	/// <summary>
	/// Set on the first initializeInput call so the table is filled only once.
	/// </summary>
	protected static bool initialized = false;
	
	/// <summary>
	/// Keys are ControllerInput member names from ToString, and values are Unity Input Manager
	/// names; one table serves every instance.
	/// </summary>
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();

	/**
	 * Constructor.
	 */ 
	public ControllerInputWindowsXBox()
	{
	}
	
	/**
	 * Initialize the input.
	 */ 
	public override void initialize(string name)
	{
		// Only the name lookup happens here; invert and remapNegativeToPositiveRange keep whatever
		// values the base gives them.
		inputName = mapInput[name];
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
		mapInput[ControllerInput.RStickX.ToString()] = "Axis4";
		mapInput[ControllerInput.RStickY.ToString()] = "Axis5";
		mapInput[ControllerInput.DpadX.ToString()] = "Axis6";
		mapInput[ControllerInput.DpadY.ToString()] = "Axis7";
		// Each trigger has its own axis name, so the two can be read independently.
		mapInput[ControllerInput.LTrigger.ToString()] = "Axis9";
		mapInput[ControllerInput.RTrigger.ToString()] = "Axis10";
		
		mapInput[ControllerInput.LBumper.ToString()] = "Button4";
		mapInput[ControllerInput.RBumper.ToString()] = "Button5";
		
		mapInput[ControllerInput.BtnUp.ToString()] = "Button3";
		mapInput[ControllerInput.BtnDown.ToString()] = "Button0";
		mapInput[ControllerInput.BtnLeft.ToString()] = "Button2";
		mapInput[ControllerInput.BtnRight.ToString()] = "Button1";
		
		mapInput[ControllerInput.BtnBack.ToString()] = "Button6";
		mapInput[ControllerInput.BtnStart.ToString()] = "Button7";
		mapInput[ControllerInput.BtnLStick.ToString()] = "Button8";
		mapInput[ControllerInput.BtnRStick.ToString()] = "Button9";
		
		// Placeholder entries let initialize succeed for these names.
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
	
}
