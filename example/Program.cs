// Starts the game as the player would: the boot scene first, then frames driven by the commands
// typed on standard input. Saves go to ./saves.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main() {
		Application.persistentDataPath = Path.GetFullPath("saves");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		Host.LoadScene("Boot");
		Commands.Wait(1);
		Console.WriteLine(Commands.Help);
		string line;
		while ((line = Console.ReadLine()) != null && Commands.Run(line)) {
		}
		Host.Quit();
	}
}
