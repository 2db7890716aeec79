/*
 * Drives the game from commands on standard input. Start resets the engine, registers the level
 * names and the builder, loads the first level and runs one frame. Run then parses each line,
 * looks up the named object among the active ones, feeds it input and steps the engine. Every
 * frame is 0.02 seconds of game time.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: builds the first level, then runs frames for the commands typed on standard
/// input until they end or the game quits.
/// </summary>
public static class Player {

	const string help = "commands: tap NAME, click NAME, key NAME, press NAME, wait SECONDS, show";

	public static void Main(string[] args) {
		// Without an argument the menu level is built.
		Start(args.Length > 0 ? args[0] : "Menu");
		Console.WriteLine(help);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start(string level) {
		Engine.Reset();
		Application.levels = Levels.names.ToList();
		Application.build = Levels.Build;
		Engine.Load(level);
		// This one frame lets the new scripts get Awake and Start before the first command.
		Frames(1);
	}

	public static void Run(string line) {
		// Splitting into two parts keeps everything after the command as the name, so names with
		// spaces work.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		GameObject go = GameObject.Find(arg);
		switch (words[0]) {
		case "show":
			Show();
			break;
		// The wait runs in 0.02-second frames, so 1.5 seconds gives 75 frames. An unreadable
		// number falls through to the help text.
		case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
			Frames((int)Math.Round(seconds / 0.02f));
			break;
		// An unknown key name also falls through to the help text.
		case "key" when Enum.TryParse(arg, out KeyCode key):
			Input.Key(key);
			Frames(1);
			break;
		case "tap":
		case "click":
		case "press":
			if (!Shown(go)) {
				Console.WriteLine("no " + arg + " on screen");
			} else if (words[0] == "press") {
				Press(go);
				// Two frames cover the press and the release that follows it.
				Frames(2);
			} else {
				Vector3 p = ScreenPoint(go);
				if (words[0] == "tap")
					Input.Tap(new Vector2(p.x, p.y));
				else
					Input.Click(p);
				Frames(2);
			}
			break;
		default:
			Console.WriteLine(help);
			break;
		}
	}

	static void Frames(int count) {
		// The loop stops early once the game has quit.
		for (int i = 0; i < count && !Application.quit; i++)
			Engine.Step();
	}

	/// <summary>
	/// A GUITexture's centre, else the object's centre as the main camera sees it.
	/// </summary>
	static Vector3 ScreenPoint(GameObject go) {
		// For example, an inset of (300, 190, 200, 100) gives (400, 240).
		if (go.guiTexture) {
			Rect r = go.guiTexture.pixelInset;
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	/// <summary>
	/// A uGUI toggle flips; a button calls what the scene wired to its onClick.
	/// </summary>
	static void Press(GameObject go) {
		Toggle toggle = go.GetComponent<Toggle>();
		if (toggle)
			toggle.isOn = !toggle.isOn;
		else if (go.GetComponent<Button>())
			go.GetComponent<Button>().onClick();
	}

	/// <summary>
	/// Active, and under no switched-off canvas.
	/// </summary>
	static bool Shown(GameObject go) {
		if (go == null || !go.activeInHierarchy)
			return false;
		// A disabled canvas on the object or on any ancestor hides it.
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<Canvas>() is Canvas c && !c.enabled)
				return false;
		return true;
	}

	static void Show() {
		foreach (GameObject go in Engine.level.Where(Shown).ToArray()) {
			string s = go.name + " " + go.transform.position;
			if (go.GetComponent<Text>() is Text text)
				s += " text=\"" + text.text.Replace('\n', ' ') + "\"";
			if (go.GetComponent<GUIText>() is GUIText label)
				s += " text=\"" + label.text.Replace('\n', ' ') + "\"";
			if (go.guiTexture)
				s += " texture=" + Name(go.guiTexture.texture);
			if (go.renderer)
				s += " texture=" + Name(go.renderer.material.mainTexture);
			if (go.GetComponent<Image>() is Image image)
				s += " sprite=" + Name(image.sprite);
			if (go.GetComponent<Slider>() is Slider slider)
				s += " slider=" + slider.value;
			if (go.GetComponent<Toggle>() is Toggle toggle)
				s += " toggle=" + (toggle.isOn ? "on" : "off");
			if (go.audio && go.audio.isPlaying)
				s += " playing";
			if (go.GetComponent<Animator>() is Animator anim)
				s += string.Concat(anim.parameters.Select(p => " " + p.Key + "=" + p.Value));
			Console.WriteLine(s);
		}
		// These are the boxes drawn in the last OnGUI pass.
		foreach (Rect box in GUI.boxes)
			Console.WriteLine("box " + box);
	}

	static string Name(UnityEngine.Object art) {
		return art ? art.name : "none";
	}
}
