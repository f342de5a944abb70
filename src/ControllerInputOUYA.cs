/*
 * Reads an OUYA controller through Unity's Input Manager behind the ControllerInputInfo interface.
 * The static initializeInput fills a shared table from each InputHandler.ControllerInput name to
 * an Input Manager axis or button name, with "Unknown" marking controls the pad lacks. It must run
 * before any initialize, because initialize looks its name up in that table. Each instance keeps
 * the logical name in baseName and the mapped one in inputName. The d-pad is read as four buttons,
 * so the axis methods rebuild DpadX and DpadY from button pairs.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerInputOUYA : ControllerInputInfo {
	protected static bool initialized;

	// map names of given buttons and axes to the OUYA names
	protected static Dictionary<string, string> mapInput = new Dictionary<string, string>();

	/// <summary>
	/// Input Manager button names for the d-pad, polled directly rather than through mapInput.
	/// </summary>
	protected static string DPAD_LEFT = "Button10";
	protected static string DPAD_RIGHT = "Button11";
	protected static string DPAD_UP = "Button8";
	protected static string DPAD_DOWN = "Button9";


	/// <summary>
	/// The ControllerInput name as given. The axis methods test this one, since DpadX and DpadY
	/// both map to the same "Special" entry.
	/// </summary>
	protected string baseName;

	protected bool isEmptyInput;

	public ControllerInputOUYA() {
	}

	/// <summary>
	/// Throws KeyNotFoundException if initializeInput has not run or the name is not in the table.
	/// An "Unknown" mapping sets isEmptyInput, which makes the button queries return false. Only
	/// DpadY is flagged invert here.
	/// </summary>
	public override void initialize (string name) {
		inputName = mapInput[name];
		baseName = name;
		isEmptyInput = inputName == "Unknown";
		if (name == InputHandler.ControllerInput.DpadY.ToString() ) {
			invert = true;
		}
	}

	public static void initializeInput() {
		// The flag is set first, so later calls leave the shared table untouched.
		if( initialized ) return;
		initialized = true;

		mapInput[InputHandler.ControllerInput.LStickX.ToString()] = "Horizontal";
		mapInput[InputHandler.ControllerInput.LStickY.ToString()] = "Vertical";
		mapInput[InputHandler.ControllerInput.RStickX.ToString()] = "Axis3";
		mapInput[InputHandler.ControllerInput.RStickY.ToString()] = "Axis4";
		mapInput[InputHandler.ControllerInput.LTrigger.ToString()] = "Axis5";
		mapInput[InputHandler.ControllerInput.RTrigger.ToString()] = "Axis6";
		// These entries let the initialize lookup succeed. The axis methods branch on baseName for
		// the d-pad and never read this name.
		mapInput[InputHandler.ControllerInput.DpadX.ToString()] = "Special";
		mapInput[InputHandler.ControllerInput.DpadY.ToString()] = "Special";
		mapInput[InputHandler.ControllerInput.LBumper.ToString()] = "Button4";
		mapInput[InputHandler.ControllerInput.RBumper.ToString()] = "Button5";
		mapInput[InputHandler.ControllerInput.BtnUp.ToString()] = "Button2";			// Y button
		mapInput[InputHandler.ControllerInput.BtnDown.ToString()] = "Button0";			// A button
		mapInput[InputHandler.ControllerInput.BtnLeft.ToString()] = "Button1";			// X button
		mapInput[InputHandler.ControllerInput.BtnRight.ToString()] = "Button3";		// B button
		mapInput[InputHandler.ControllerInput.BtnBack.ToString()] = "Unknown";			// O button
		mapInput[InputHandler.ControllerInput.BtnStart.ToString()] = "Unknown";		// Menu button
		mapInput[InputHandler.ControllerInput.BtnLStick.ToString()] = "Button6";
		mapInput[InputHandler.ControllerInput.BtnRStick.ToString()] = "Button7";
		mapInput[InputHandler.ControllerInput.BtnOther1.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther2.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther3.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther4.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther5.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther6.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther7.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.BtnOther8.ToString()] = "Unknown";
		mapInput[InputHandler.ControllerInput.Touchpanel.ToString()] = "Unknown";
	}

	/// <summary>
	/// Left or up maps -1 and right or down maps 1 through mapAxisRange, while no press returns 0
	/// unmapped. Left or up wins when both buttons of a pair are held.
	/// </summary>
	public override float getAxis()
	{
		if( baseName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			if( Input.GetButton( DPAD_LEFT ) )
			{
				return mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_RIGHT ) )
			{
				return mapAxisRange( 1f );
			}
			else
			{
				return 0f;
			}
		}
		else if( baseName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			if( Input.GetButton( DPAD_UP ) )
			{
				return mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_DOWN ) )
			{
				return mapAxisRange( 1f );
			}
			else
			{
				return 0f;
			}
		}
		else
		{
			return mapAxisRange( Input.GetAxis( inputName ) );
		}
	}
	
	/// <summary>
	/// Stores the value in lastValue and quantizes it with a 0.5 threshold: 0.49 gives 0, 0.5 gives
	/// 1, and -0.5 gives -1.
	/// </summary>
	public override int getAxisDiscrete()
	{
		if( baseName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			if( Input.GetButton( DPAD_LEFT ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_RIGHT ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else if( baseName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			if( Input.GetButton( DPAD_UP ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_DOWN ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else
		{
			lastValue = mapAxisRange( Input.GetAxis( inputName ) );
		}
		
		if( Mathf.Abs( lastValue ) < 0.5f )
		{
			return 0;
		}
		else
		{
			if( lastValue >= 0.5f )
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}
	}
	
	/// <summary>
	/// Uses the same thresholds, but a held push returns ±1 once per AXIS_DISCRETE_INTERVAL of real
	/// time and 0 in between.
	/// </summary>
	public override int getAxisDiscreteWithInterval()
	{
		if( baseName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			if( Input.GetButton( DPAD_LEFT ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_RIGHT ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else if( baseName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			if( Input.GetButton( DPAD_UP ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( Input.GetButton( DPAD_DOWN ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else
		{
			lastValue = mapAxisRange( Input.GetAxis( inputName ) );
		}
		
		if( Mathf.Abs( lastValue ) < 0.5f )
		{
			// Clearing the deadline on release lets the next push fire immediately.
			timeNextDiscrete = 0;
			return 0;
		}
		else
		{
			if( Time.realtimeSinceStartup > timeNextDiscrete )
			{
				timeNextDiscrete = Time.realtimeSinceStartup + AXIS_DISCRETE_INTERVAL;

				if( lastValue >= 0.5f )
				{
					return 1;
				}
				else
				{
					return -1;
				}
			}
			else
			{
				return 0;
			}
		}
	}
	
	public override bool getButtonDown()
	{
		// Controls mapped to "Unknown" report no press without querying Input.
		if( isEmptyInput ) return false;
		
		return Input.GetButtonDown( inputName );
	}
	
	public override bool getButtonDownConsume()
	{
		if( isEmptyInput ) return false;
		
		// Returns true at most once until isConsumed is cleared again.
		if( isConsumed ) return false;
		
		if( Input.GetButtonDown( inputName ) )
		{
			isConsumed = true;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public override bool getButtonUp()
	{
		if( isEmptyInput ) return false;
		
		return Input.GetButtonUp( inputName );
	}
	
	public override bool getButton()
	{
		if( isEmptyInput ) return false;
		
		return Input.GetButton( inputName );
	}
}
