/*
 * Maps ControllerInput names to Unity Input Manager names for an XBox pad on Android. All reading
 * is left to the ControllerInputInfo base, which this class configures only through inputName and
 * two flags set in initialize. initializeInput fills this class's static table once and must run
 * before any initialize call, or the lookup throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using InputHandler;

/**
 * Controller Input Class which maps to the Android XBox Input
 */ 
public class ControllerInputAndroidXBox : ControllerInputInfo 
{

	/// <summary>
	/// Makes initializeInput fill the table only on its first call.
	/// </summary>
	protected static bool initialized = false;
	
	/// <summary>
	/// Keys are ControllerInput member names from ToString, and values are Unity Input Manager
	/// names; one table is shared by all instances.
	/// </summary>
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();

	/**
	 * Constructor.
	 */ 
	public ControllerInputAndroidXBox()
	{
	}
	
	/**
	 * Initialize the input.
	 */ 
	public override void initialize(string name)
	{
		inputName = mapInput[name];
		
		// Both triggers, and only they, set remapNegativeToPositiveRange; sticks and d-pad keep
		// the base value.
		if(name == ControllerInput.LTrigger.ToString())
		{
			remapNegativeToPositiveRange = true;
		}
		else if(name == ControllerInput.RTrigger.ToString())
		{
			remapNegativeToPositiveRange = true;
		}
		
		// Only DpadY sets invert.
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
		mapInput[ControllerInput.RStickX.ToString()] = "Axis4";
		mapInput[ControllerInput.RStickY.ToString()] = "Axis5";
		mapInput[ControllerInput.DpadX.ToString()] = "Axis7";
		mapInput[ControllerInput.DpadY.ToString()] = "Axis8";
		// The triggers are axes here (Axis3 and Axis6), and these are the two inputs initialize
		// flags for remapping.
		mapInput[ControllerInput.LTrigger.ToString()] = "Axis3";
		mapInput[ControllerInput.RTrigger.ToString()] = "Axis6";
		
		mapInput[ControllerInput.LBumper.ToString()] = "Button6";
		mapInput[ControllerInput.RBumper.ToString()] = "Button7";
		
		mapInput[ControllerInput.BtnUp.ToString()] = "Button4";
		mapInput[ControllerInput.BtnDown.ToString()] = "Button0";
		mapInput[ControllerInput.BtnLeft.ToString()] = "Button3";
		mapInput[ControllerInput.BtnRight.ToString()] = "Button1";
		
		mapInput[ControllerInput.BtnBack.ToString()] = "Button10";
		mapInput[ControllerInput.BtnStart.ToString()] = "Button11";
		mapInput[ControllerInput.BtnLStick.ToString()] = "Button13";
		mapInput[ControllerInput.BtnRStick.ToString()] = "Button14";
		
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
