using System;
using UnityEngine;

/// <summary>
/// The start: loads scene 0 (Logo) and reads one command a line until the end of input or a quit,
/// printing each command and what happens.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Shell.Start();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Shell.Execute(line);
		}
	}
}
