/*
 * The example host: loads the scene "Main" in the stand-in engine and passes on the player's keys
 * and clicks, one command a line: wait N, press KEY, click NAME. After each command it prints the
 * frame number and the screen.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Load("Main");
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait":
				int.TryParse(arg, out int frames);
				for (int i = 0; i < frames && !Engine.Quitting; i++)
				{
					Engine.Step();
				}
				break;
			case "press":
				if (Enum.TryParse(arg, out KeyCode key) && Enum.IsDefined(key))
				{
					Engine.Press(key);
					ThenRelease(key);
				}
				else
				{
					Console.WriteLine("no key " + arg);
				}
				break;
			case "click":
				if (Engine.Click(arg))
				{
					ThenRelease(KeyCode.Mouse0);
				}
				else
				{
					Console.WriteLine("no object " + arg);
				}
				break;
			default:
				Console.WriteLine("commands: wait N, press KEY, click NAME");
				break;
		}
		Console.WriteLine("frame " + Engine.Frame);
		Engine.Screen().ForEach(Console.WriteLine);
	}

	/// <summary>A frame with the pressed key, then a frame with it released.</summary>
	static void ThenRelease(KeyCode key)
	{
		Engine.Step();
		Engine.Release(key);
		if (!Engine.Quitting)
		{
			Engine.Step();
		}
	}
}
