// Stand-in for the MOGA controller plugin: a name registered for an axis or button code reads the
// stand-in game pad under that code's enum name (MOGA_AXIS_X, BUTTON_A, ...).
using System.Collections.Generic;
using UnityEngine;

public class MogaInput : MonoBehaviour
{
	static readonly Dictionary<string, string> codes = new Dictionary<string, string>();

	public static void RegisterInputAxis(string name, int axis)
	{
		codes[name] = ((MogaAxis)axis).ToString();
	}

	public static void RegisterInputButton(string name, int button)
	{
		codes[name] = ((MogaButton)button).ToString();
	}

	public static float GetAxis(string name)
	{
		return codes.TryGetValue(name, out string code) ? GamePad.GetAxis(code) : 0f;
	}

	public static bool GetButton(string name)
	{
		return codes.TryGetValue(name, out string code) && GamePad.GetButton(code);
	}

	public static bool GetButtonDown(string name)
	{
		return codes.TryGetValue(name, out string code) && GamePad.GetButtonDown(code);
	}

	public static bool GetButtonUp(string name)
	{
		return codes.TryGetValue(name, out string code) && GamePad.GetButtonUp(code);
	}
}

public enum MogaAxis
{
	MOGA_AXIS_X, MOGA_AXIS_Y, MOGA_AXIS_Z, MOGA_AXIS_RZ, MOGA_AXIS_LTRIGGER, MOGA_AXIS_RTRIGGER
}

public enum MogaButton
{
	BUTTON_A, BUTTON_B, BUTTON_X, BUTTON_Y, BUTTON_L1, BUTTON_R1, BUTTON_L3, BUTTON_R3,
	BUTTON_SELECT, BUTTON_START, BUTTON_UP, BUTTON_DOWN, BUTTON_LEFT, BUTTON_RIGHT
}
