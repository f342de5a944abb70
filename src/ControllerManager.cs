using System;
using UnityEngine;

namespace InputHandler
{
	/**
	 * Creates the inputs of the chosen controller and hands them to the game.
	 */ 
	public class ControllerManager : MonoBehaviour
	{
		/// <summary>
		/// The adapter's class name less "ControllerInput", such as AndroidPS3 or MogaPro.
		/// </summary>
		public string controller = "WindowsXBox";
		
		protected static ControllerInputInfo[] inputs;
		
		private void Start()
		{
			Type type = Type.GetType("ControllerInput" + controller);
			if(type == null || type.IsSubclassOf(typeof(ControllerInputInfo)) == false)
				throw new ArgumentException("Unknown controller: " + controller);
			
			type.GetMethod("initializeInput").Invoke(null, null);
			
			Array values = Enum.GetValues(typeof(ControllerInput));
			inputs = new ControllerInputInfo[values.Length];
			foreach(ControllerInput input in values)
			{
				ControllerInputInfo info = (ControllerInputInfo)Activator.CreateInstance(type);
				info.isAxis = input <= ControllerInput.RTrigger;
				info.initialize(input.ToString());
				inputs[(int)input] = info;
			}
		}
		
		public static ControllerInputInfo getInput(ControllerInput input)
		{
			return inputs[(int)input];
		}
		
		/// <summary>
		/// Clears isConsumed, so a press is consumed once a frame.
		/// </summary>
		private void LateUpdate()
		{
			foreach(ControllerInputInfo info in inputs)
				info.isConsumed = false;
		}
	}
}
