/*
 * Maps ControllerInput names to Unity Input Manager names for the Project Shield pad, and leaves
 * all reading to the ControllerInputInfo base. initializeInput fills this class's own static table
 * once. initialize must come after it, since it indexes that table directly and throws
 * KeyNotFoundException on a missing name. Only DpadY sets invert.
 */
using UnityEngine;
using System.Collections.Generic;
using InputHandler;

/**
 * Controller Input Class which maps to the Project Shield Input
 */ 
public class ControllerInputProjectShield : ControllerInputInfo {
	
	/// <summary>
	/// Set on the first initializeInput call so later calls leave the table as it is.
	/// </summary>
	protected static bool initialized = false;
	
	/// <summary>
	/// Keys are ControllerInput member names from ToString, and values are Unity Input Manager
	/// names copied into inputName.
	/// </summary>
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();

	/**
	 * Constructor.
	 */ 
	public ControllerInputProjectShield()
	{
	}
	
	/**
	 * Initialize the input.
	 */ 
	public override void initialize(string name)
	{
		inputName = mapInput[name];
		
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
		// Triggers are plain axes here, with no remap flag, unlike the Android XBox mapping.
		mapInput[ControllerInput.LTrigger.ToString()] = "Axis7";
		mapInput[ControllerInput.RTrigger.ToString()] = "Axis8";
		
		mapInput[ControllerInput.LBumper.ToString()] = "Button6";
		mapInput[ControllerInput.RBumper.ToString()] = "Button7";
		
		mapInput[ControllerInput.BtnUp.ToString()] = "Button4";
		mapInput[ControllerInput.BtnDown.ToString()] = "Button0";
		mapInput[ControllerInput.BtnLeft.ToString()] = "Button3";
		mapInput[ControllerInput.BtnRight.ToString()] = "Button1";
		
		// Back has no mapped button; the entry exists so initialize for it still succeeds.
		mapInput[ControllerInput.BtnBack.ToString()] = "Unknown";
		mapInput[ControllerInput.BtnStart.ToString()] = "Button11";
		mapInput[ControllerInput.BtnLStick.ToString()] = "Button13";
		mapInput[ControllerInput.BtnRStick.ToString()] = "Button14";
		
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
	
}
