// The host: what the Unity player does for the game. It loads level 1, adds GameMain to a GameObject and runs frames
// with the engine stand-in's loop, taking commands from standard input: tap X Y, wait SECONDS, look, quit.
using System;
using UnityEngine;

Application.LoadLevel(1);
new GameObject("GameMain").AddComponent<GameMain>();
Frame.Step();

string line;
while(!Application.isQuit && (line = Console.ReadLine()) != null) {
	string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if(w.Length == 0) continue;
	switch(w[0]) {
	case "tap": Frame.Tap(int.Parse(w[1]), int.Parse(w[2])); break;
	case "wait": Frame.Wait(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); break;
	case "look":
		foreach(string s in Frame.Look()) Console.WriteLine("  " + s);
		Console.WriteLine("  state " + MainApp.getInstance.nGameState + " scene " + MainApp.getInstance.nScene);
		break;
	case "quit": Application.Quit(); break;
	default: Console.WriteLine("commands: tap X Y | wait SECONDS | look | quit"); break;
	}
}
Frame.Quit();
