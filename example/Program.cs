// Starts the game on the Unity stand-in: each line of input is `AXIS VALUE` (the axis holds that value)
// or `wait SECONDS` (steps frames for that much game time, then prints what the game shows).
using System;
using System.Globalization;
using UnityEngine;

// Parsing and printing use the invariant culture, so "wait 0.5" reads as half a second and output
// keeps a dot as decimal mark on any machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
// Only queues the scene; the first Application.Step builds it.
Application.LoadLevel("Splash");
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length != 2)
		continue;
	float value = float.Parse(words[1]);
	if (words[0] != "wait") {
		Input.axes[words[0]] = value;
		continue;
	}
	// Game time moves 1/60 s a frame, so "wait 1" runs about 60 frames; the loop stops early once
	// the game asks to quit.
	for (float end = Time.time + value; Time.time < end && !Application.quitting; )
		Application.Step();
	Console.WriteLine($"scene {Application.loadedLevelName} at {Time.time:0.00} s{(Application.quitting ? ", quitting" : "")}");
	foreach (GameObject o in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
		string text = $"  {o.name} at {V(o.transform.position)} scale {V(o.transform.localScale)}";
		if (o.GetComponent<Renderer>() != null)
			text += $" order {o.GetComponent<Renderer>().sortingOrder}";
		Controls player = o.GetComponent<Controls>();
		if (player != null) {
			ShootScript shoot = o.GetComponent<ShootScript>();
			// The player's first child is the weapon it holds, as Scenes puts it there.
			text += $": health {player.health}, ammo {shoot.ammo}, rocketAmmo {shoot.rocketAmmo}, weapon {o.transform.GetChild(0).name}, {player.direction}{(player.dead ? ", dead" : "")}";
		}
		if (o.GetComponent<Obstacle>() != null)
			text += $": health {o.GetComponent<Obstacle>().health}";
		if (o.GetComponent<EnemySpawner>() != null)
			text += $": difficulty {o.GetComponent<EnemySpawner>().difficulty}";
		if (o.GetComponent<AudioSource>() != null)
			text += $": played {o.GetComponent<AudioSource>().plays} times";
		Console.WriteLine(text);
	}
	// GUI.calls holds only what the last frame's OnGUI drew; Step clears it before each OnGUI
	// pass.
	foreach (GUICall call in GUI.calls)
		Console.WriteLine($"  GUI {call.text ?? call.texture.name} at ({call.rect.x}, {call.rect.y}, {call.rect.width}, {call.rect.height}), colour ({call.color.r}, {call.color.g}, {call.color.b}, {call.color.a:0.000})");
}

// Only x and y are printed; z is left out.
static string V(Vector3 v) => $"({v.x:0.00}, {v.y:0.00})";
