// Starts the game on the engine stand-in and reads commands from standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Host.Boot("playerprefs.prefs");
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line))
		{
		}
	}
}
