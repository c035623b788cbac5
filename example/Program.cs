// The host example: the Unity player's part and no more. It loads level Startup, then reads
// commands from standard input, one a line (the README lists them), and prints the game's log.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Runs the stub engine from text commands. After Startup loads, each input line is split on
// spaces, its first word picks one Engine call, and the loop ends when standard input closes.
// Blank lines and lines beginning with # are skipped. A command with missing or unparsable
// arguments is reported and skipped, so one bad line does not end the run. Show prints what each
// object currently displays, then the camera, the player and the game state.
Engine.Echo = true;
Engine.LoadLevel ("Startup");
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (w.Length == 0 || w[0].StartsWith ("#")) continue;
	try {
		switch (w[0]) {
		// A count of zero or less runs no frame.
		case "frames": for (int i = int.Parse (w[1]); i > 0; i--) Engine.Frame (); break;
		case "tap": Engine.Tap (w[1]); break;
		// The phase name is matched without regard to case, so "touch 10 20 began" adds a Began
		// touch. An unknown phase name throws ArgumentException, which is caught below.
		case "touch": Engine.Touch (Number (w[1]), Number (w[2]), Enum.Parse<TouchPhase> (w[3], true)); break;
		case "hold": Engine.Hold (Number (w[1]), Number (w[2])); break;
		case "release": Engine.Release (); break;
		// The words after the object name are rejoined with single spaces, so any run of spaces in
		// the typed text becomes one space.
		case "type": Engine.Type (w[1], string.Join (" ", w.Skip (2))); break;
		// With only an object and a method given, the message carries null as its argument.
		case "send": Engine.SendMessage (w[1], w[2], w.Length > 3 ? string.Join (" ", w.Skip (3)) : null); break;
		case "pause": Engine.Pause (true); break;
		case "resume": Engine.Pause (false); break;
		case "screen": Show (); break;
		default: Console.WriteLine ("unknown command: " + line); break;
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
		Console.WriteLine ("bad arguments: " + line);
	}
}

static float Number (string text) {
	// The invariant culture makes "0.5" mean one half whatever the machine's locale is.
	return float.Parse (text, CultureInfo.InvariantCulture);
}

// What the player sees now.
static void Show () {
	Console.WriteLine ("== screen: level " + Engine.Level);
	foreach (GameObject g in Engine.Objects) {
		UISprite sprite = g.GetComponent<UISprite> ();
		if (sprite != null && sprite.enabled) Console.WriteLine ("  sprite " + g.name + ": " + sprite.spriteName);
		UILabel label = g.GetComponent<UILabel> ();
		if (label != null && label.enabled) Console.WriteLine ("  label " + g.name + ": " + label.text);
		UITexture texture = g.GetComponent<UITexture> ();
		if (texture != null && texture.enabled && texture.mainTexture != null) Console.WriteLine ("  texture " + g.name + ": " + texture.mainTexture.width + "x" + texture.mainTexture.height);
		GUITexture image = g.GetComponent<GUITexture> ();
		if (image != null && image.enabled && image.texture != null) Console.WriteLine ("  image " + g.name + ": " + image.texture.width + "x" + image.texture.height);
		AudioSource source = g.GetComponent<AudioSource> ();
		if (source != null && source.isPlaying) Console.WriteLine ("  sound " + g.name + ": " + source.clip.name);
	}
	foreach (Engine.Drawing d in Engine.Drawn) {
		Console.WriteLine ("  overlay " + d.position.width + "x" + d.position.height + " alpha " + d.color.a.ToString ("0.00"));
	}
	GameObject camera = GameObject.Find ("Main Camera");
	if (camera != null) Console.WriteLine ("  camera at " + camera.transform.position);
	GameObject player = GameObject.Find ("Player");
	if (player != null) Console.WriteLine ("  player at " + player.transform.position + ", life " + player.GetComponent<Player> ().life);
	GameObject manager = GameObject.Find ("GameManager");
	if (manager != null) Console.WriteLine ("  GameState " + manager.GetComponent<GamePlayManager> ().GameState);
}
