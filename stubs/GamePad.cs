// Stand-in for the game pad device: the caller sets its whole state for a frame by name, Unity
// Input Manager names (Horizontal, Axis5, Button12, ...) and MOGA code names (MOGA_AXIS_X, BUTTON_A,
// ...) alike. A name not set reads 0 and released; a button is held while its value is not 0.
using System;
using System.Collections.Generic;
using System.Globalization;

public static class GamePad
{
	static Dictionary<string, float> state = new Dictionary<string, float>();
	static Dictionary<string, float> frame = new Dictionary<string, float>();
	static Dictionary<string, float> lastFrame = new Dictionary<string, float>();

	/// <summary>
	/// Sets the whole state from space-separated name=value tokens, such as "Axis5=-0.8 Button12=1".
	/// It is read from the next frame step on.
	/// </summary>
	public static void Set(string tokens)
	{
		state = new Dictionary<string, float>();
		foreach(string token in tokens.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] pair = token.Split('=');
			state[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
		}
	}

	internal static void latch()
	{
		lastFrame = frame;
		frame = state;
	}

	static float read(Dictionary<string, float> values, string name)
	{
		return values.TryGetValue(name, out float value) ? value : 0f;
	}

	public static float GetAxis(string name)
	{
		return read(frame, name);
	}

	public static bool GetButton(string name)
	{
		return read(frame, name) != 0f;
	}

	public static bool GetButtonDown(string name)
	{
		return read(frame, name) != 0f && read(lastFrame, name) == 0f;
	}

	public static bool GetButtonUp(string name)
	{
		return read(frame, name) == 0f && read(lastFrame, name) != 0f;
	}
}
