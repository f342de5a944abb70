/*
 * Reads a MOGA gamepad through the MogaInput plugin behind the ControllerInputInfo interface, one
 * instance per logical control. The static initializeInput runs once. It makes sure a persistent
 * _MogaInput object exists, then registers each stick, trigger and button under its
 * InputHandler.ControllerInput name, plus four private d-pad names. initialize stores that name,
 * and every query passes it to MogaInput. DpadX and DpadY have no plugin axis, so the axis methods
 * rebuild them from pairs of d-pad buttons.
 */
using UnityEngine;

public class ControllerInputMogaPro : ControllerInputInfo {
	protected static bool initialized;
	protected static MogaInput mogaInput;
	
	/// <summary>
	/// The d-pad buttons register under these private names, which no ControllerInput value uses.
	/// </summary>
	protected static string DPAD_LEFT  = "DpadLeft";
	protected static string DPAD_RIGHT = "DpadRight";
	protected static string DPAD_UP    = "DpadUp";
	protected static string DPAD_DOWN  = "DpadDown";
	
	protected bool isEmptyInput;
	
	public ControllerInputMogaPro() {
	}
	
	/// <summary>
	/// DpadY and LStickY are flagged with invert; every other name leaves the flag as it was.
	/// </summary>
	public override void initialize (string name) {
		inputName = name;
		if (name == InputHandler.ControllerInput.DpadY.ToString() )
		{
			invert = true;
		}
		else if (name == InputHandler.ControllerInput.LStickY.ToString() )
		{
			invert = true;
		}
	}
	
	/// <summary>
	/// The flag is set before any work, so repeat calls return at once. Run this before polling,
	/// since every read uses the names registered here.
	/// </summary>
	public static void initializeInput() {
		// if not initialized already, do so
		if( initialized ) return;
		initialized = true;
		
		// Moga setup
		var gameObjectForController = GameObject.Find("_MogaInput");
		// An existing _MogaInput object is reused as found; only a newly created one gets the
		// component and survives scene loads.
		if (gameObjectForController == null) {
			gameObjectForController = new GameObject("_MogaInput");
			mogaInput = gameObjectForController.AddComponent<MogaInput>();
			GameObject.DontDestroyOnLoad(gameObjectForController);
		}
		
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.LStickX.ToString(), (int)MogaAxis.MOGA_AXIS_X );
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.LStickY.ToString(), (int)MogaAxis.MOGA_AXIS_Y );
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.RStickX.ToString(), (int)MogaAxis.MOGA_AXIS_Z );
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.RStickY.ToString(), (int)MogaAxis.MOGA_AXIS_RZ );
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.LTrigger.ToString(), (int)MogaAxis.MOGA_AXIS_LTRIGGER );
		MogaInput.RegisterInputAxis( InputHandler.ControllerInput.RTrigger.ToString(), (int)MogaAxis.MOGA_AXIS_RTRIGGER );
		
		MogaInput.RegisterInputButton( DPAD_LEFT, (int)MogaButton.BUTTON_LEFT );
		MogaInput.RegisterInputButton( DPAD_RIGHT, (int)MogaButton.BUTTON_RIGHT );
		MogaInput.RegisterInputButton( DPAD_UP, (int)MogaButton.BUTTON_UP );
		MogaInput.RegisterInputButton( DPAD_DOWN, (int)MogaButton.BUTTON_DOWN );
		
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.LBumper.ToString(), (int)MogaButton.BUTTON_L1 );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.RBumper.ToString(), (int)MogaButton.BUTTON_R1 );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnUp.ToString(), (int)MogaButton.BUTTON_Y );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnDown.ToString(), (int)MogaButton.BUTTON_A );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnLeft.ToString(), (int)MogaButton.BUTTON_X );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnRight.ToString(), (int)MogaButton.BUTTON_B );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnBack.ToString(), (int)MogaButton.BUTTON_SELECT );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnStart.ToString(), (int)MogaButton.BUTTON_START );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnLStick.ToString(), (int)MogaButton.BUTTON_L3 );
		MogaInput.RegisterInputButton( InputHandler.ControllerInput.BtnRStick.ToString(), (int)MogaButton.BUTTON_R3 );
	}
	
	/// <summary>
	/// For the d-pad, left or up maps -1 and right or down maps 1 through mapAxisRange, and no
	/// press returns 0 unmapped. Left is tested first, so holding left and right together reads as
	/// left.
	/// </summary>
	public override float getAxis()
	{
		if( isEmptyInput ) return 0f;
		
		if( inputName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			Debug.Log("getMogaDpadX");
			if( MogaInput.GetButton( DPAD_LEFT ) )
			{
				return mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_RIGHT ) )
			{
				return mapAxisRange( 1f );
			}
			else
			{
				return 0f;
			}
		}
		else if( inputName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			Debug.Log("getMogaDpadY");
			if( MogaInput.GetButton( DPAD_UP ) )
			{
				return mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_DOWN ) )
			{
				return mapAxisRange( 1f );
			}
			else
			{
				return 0f;
			}
		}
		
		return mapAxisRange( MogaInput.GetAxis( inputName ) );
	}
	
	/// <summary>
	/// Stores the pre-threshold value in lastValue and quantizes it to -1, 0 or 1.
	/// </summary>
	public override int getAxisDiscrete()
	{
		if( isEmptyInput ) return 0;
		
		// Button controls give 1 while held and 0 otherwise, never -1.
		if( !isAxis )
		{
			if( getButton() )
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
		
		if( inputName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			if( MogaInput.GetButton( DPAD_LEFT ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_RIGHT ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else if( inputName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			if( MogaInput.GetButton( DPAD_UP ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_DOWN ) )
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
			lastValue = mapAxisRange( MogaInput.GetAxis( inputName ) );
		}
		
		// With the 0.5 threshold, 0.3 or -0.4 give 0 and 0.5 gives 1. Exactly -0.5 fails both
		// tests and gives -1.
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
	/// There is no button branch here, so every control is read as an axis.
	/// </summary>
	public override int getAxisDiscreteWithInterval()
	{
		if( isEmptyInput ) return 0;
		
		if( inputName == InputHandler.ControllerInput.DpadX.ToString() )
		{
			if( MogaInput.GetButton( DPAD_LEFT ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_RIGHT ) )
			{
				lastValue = mapAxisRange( 1f );
			}
			else
			{
				lastValue = 0f;
			}
		}
		else if( inputName == InputHandler.ControllerInput.DpadY.ToString() )
		{
			if( MogaInput.GetButton( DPAD_UP ) )
			{
				lastValue = mapAxisRange( -1f );
			}
			else if( MogaInput.GetButton( DPAD_DOWN ) )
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
			lastValue = mapAxisRange( MogaInput.GetAxis( inputName ) );
		}
		
		if( Mathf.Abs( lastValue ) < 0.5f )
		{
			// Clearing the deadline on release lets the next push fire at once.
			timeNextDiscrete = 0;
			return 0;
		}
		else
		{
			// While held past the threshold, a push at real time t returns ±1 once, then 0 until
			// realtimeSinceStartup passes t plus AXIS_DISCRETE_INTERVAL. Using real time keeps the
			// repeat independent of Time.timeScale.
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
		return MogaInput.GetButtonDown( inputName );
	}
	
	/// <summary>
	/// After the first true this returns false until isConsumed is cleared again.
	/// </summary>
	public override bool getButtonDownConsume()
	{
		if( isConsumed ) return false;
		
		if( MogaInput.GetButtonDown( inputName ) )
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
		return MogaInput.GetButtonUp( inputName );
	}
	
	public override bool getButton()
	{
		return MogaInput.GetButton( inputName );
	}
}
