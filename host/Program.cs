// The start: builds the game's scene and runs it from the commands typed on standard input, one
// a line, until quit or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Shell shell = new Shell (new Scene ());
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Console.Write (shell.Run (line));
		Engine.Send ("OnApplicationQuit");
	}
}
