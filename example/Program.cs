// Console host that plays Unity's part for the scripts in src/: it builds the scene, sets the pad's
// state from each line of standard input, steps one frame of 0.1 s and prints what the game reads.
using System;
using System.Globalization;
using InputHandler;
using UnityEngine;

GameObject controllerObject = new GameObject("Controller");
controllerObject.AddComponent<ControllerManager>().controller = args.Length > 0 ? args[0] : "WindowsXBox";

GameObject textureObject = new GameObject("Texture");
Renderer renderer = textureObject.AddComponent<Renderer>();
textureObject.AddComponent<RotatingTexture>().speed = 90.0f;

int frame = 0;
string line;
while((line = Console.ReadLine()) != null)
{
	frame++;
	foreach(string token in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
	{
		if(token.StartsWith("texture="))
			textureObject.SetActive(token != "texture=0");
	}
	GamePad.Set(line);
	
	try
	{
		Engine.Step(0.1f);
	}
	catch(ArgumentException e)
	{
		Console.Error.WriteLine(e.Message);
		return 1;
	}
	
	foreach(ControllerInput input in Enum.GetValues(typeof(ControllerInput)))
	{
		ControllerInputInfo info = ControllerManager.getInput(input);
		float axis = info.getAxis();
		int step = info.getAxisDiscrete();
		int repeat = info.getAxisDiscreteWithInterval();
		bool held = info.getButton();
		bool down = info.getButtonDown();
		bool up = info.getButtonUp();
		bool consume = info.getButtonDownConsume();
		bool consumeAgain = info.getButtonDownConsume();
		if(axis != 0.0f || step != 0 || repeat != 0 || held || down || up || consume || consumeAgain)
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} axis={2:0.00} step={3} repeat={4} held={5} down={6} up={7} consume={8},{9}",
				frame, input, axis, step, repeat, held, down, up, consume, consumeAgain));
	}
	Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} texture {1:0.0}", frame, renderer.material.GetFloat("_RotationDegrees")));
}
return 0;
