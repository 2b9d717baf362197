// The start: sets the device, loads the title and passes the player's typed commands on, running
// the frames in between as the engine would.
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		const float ACTION_SECONDS = 0.5f;

		const string COMMANDS = "Commands: click NAME | tap [NAME] | drag DX DY | swipe DY | background | wait SECONDS | show | quit";

		public static void Main(string[] args)
		{
			try
			{
				int width = args.Length > 0 ? int.Parse(args[0]) : 640;
				int height = args.Length > 1 ? int.Parse(args[1]) : 1136;
				Screen.SetResolution(width, height, true);
				Host.SetDeviceModel(args.Length > 2 ? args[2] : "Android Phone");
			}
			catch (FormatException)
			{
				Console.WriteLine("Usage: Example [width height deviceModel]");
				return;
			}
			Scenes.Register();
			Application.LoadLevel("Title");
			Host.Run(ACTION_SECONDS);
			Console.WriteLine(COMMANDS);
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}
				if (words[0] == "quit")
				{
					return;
				}
				Console.WriteLine(Execute(words[0], words.Length > 1 ? words[1].Trim() : null));
			}
		}

		static string Execute(string command, string argument)
		{
			try
			{
				switch (command)
				{
				case "click":
				case "tap":
					if (!Player.Tap(argument))
					{
						return argument == null ? "Nothing takes a tap on the empty screen here." : "No object named " + argument + " is on the screen.";
					}
					Host.Run(ACTION_SECONDS);
					return "ok";
				case "drag":
					string[] delta = (argument ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Player.Drag(Number(delta[0]), Number(delta[1]));
					return "ok";
				case "swipe":
					Player.Swipe(Number(argument));
					return "ok";
				case "background":
					Player.Background();
					Host.Run(ACTION_SECONDS);
					return "ok";
				case "wait":
					Host.Run(Number(argument));
					return "ok";
				case "show":
					return Player.Show();
				default:
					return "Unknown command. " + COMMANDS;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentNullException || e is IndexOutOfRangeException)
			{
				return "Bad or missing number. " + COMMANDS;
			}
		}

		static float Number(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}
	}
}
