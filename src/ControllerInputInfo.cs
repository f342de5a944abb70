using UnityEngine;

/**
 * Base class of the controller inputs: reads one logical input through Unity's Input under
 * inputName. Adapters fill inputName in initialize and override the readers their pad needs.
 */ 
public abstract class ControllerInputInfo {
	
	/// <summary>
	/// Seconds between two steps of getAxisDiscreteWithInterval while an axis is held.
	/// </summary>
	public const float AXIS_DISCRETE_INTERVAL = 0.25f;
	
	protected string inputName;
	protected bool invert = false;
	protected bool remapNegativeToPositiveRange = false;
	protected float lastValue = 0.0f;
	protected float timeNextDiscrete = 0.0f;
	
	/// <summary>
	/// Set by ControllerManager for the stick, D-pad and trigger inputs.
	/// </summary>
	public bool isAxis = false;
	
	/// <summary>
	/// Set by getButtonDownConsume and cleared by ControllerManager every frame.
	/// </summary>
	public bool isConsumed = false;
	
	/**
	 * Initialize the input from its ControllerInput name.
	 */ 
	public abstract void initialize(string name);
	
	/**
	 * Map -1..1 onto 0..1 if asked, then flip the sign if inverted.
	 */ 
	protected float mapAxisRange(float value)
	{
		if(remapNegativeToPositiveRange == true)
			value = (value + 1.0f) / 2.0f;
		
		if(invert == true)
			value = -value;
		
		return value;
	}
	
	public virtual float getAxis()
	{
		return mapAxisRange(Input.GetAxis(inputName));
	}
	
	/**
	 * Return as -1, 0, or 1.
	 */ 
	public virtual int getAxisDiscrete()
	{
		if(isAxis == false)
		{
			if(getButton() == true)
				return 1;
			
			return 0;
		}
		
		lastValue = getAxis();
		
		if(Mathf.Abs(lastValue) < 0.5f)
			return 0;
		
		if(lastValue >= 0.5f)
			return 1;
		
		return -1;
	}
	
	/**
	 * Return as -1, 0, or 1, but have it evoke every interval.
	 */ 
	public virtual int getAxisDiscreteWithInterval()
	{
		lastValue = getAxis();
		
		if(Mathf.Abs(lastValue) < 0.5f)
		{
			timeNextDiscrete = 0.0f;
			return 0;
		}
		
		if(Time.realtimeSinceStartup > timeNextDiscrete)
		{
			timeNextDiscrete = Time.realtimeSinceStartup + AXIS_DISCRETE_INTERVAL;
			
			if(lastValue >= 0.5f)
				return 1;
			
			return -1;
		}
		
		return 0;
	}
	
	public virtual bool getButton()
	{
		return Input.GetButton(inputName);
	}
	
	public virtual bool getButtonDown()
	{
		return Input.GetButtonDown(inputName);
	}
	
	public virtual bool getButtonUp()
	{
		return Input.GetButtonUp(inputName);
	}
	
	/**
	 * Return true at most once until isConsumed is cleared.
	 */ 
	public virtual bool getButtonDownConsume()
	{
		if(isConsumed == true)
			return false;
		
		if(getButtonDown() == true)
		{
			isConsumed = true;
			return true;
		}
		
		return false;
	}
}
