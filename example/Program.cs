// The start: does the host's part for the game's scripts on the Unity stand-in in stubs/. It registers
// the scenes, starts on "Menu" and runs frames on typed commands, one a line (see the README).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static void Main() {
		// Invariant culture makes float.TryParse read "wait 0.5" and ToString("0.00") print a dot
		// on any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Boot("Menu");
		string line;
		// The loop ends when a script sets Engine.quit or input runs out, since ReadLine gives
		// null at the end.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			// The split keeps only the first word apart, so "click Main Camera" gives the argument
			// "Main Camera" and names with spaces still match.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			float seconds;
			KeyCode key;
			GameObject target = GameObject.Find(arg);
			// The key name is matched case-insensitively, so "escape" works. IsDefined rejects
			// numeric strings such as "5", which TryParse accepts without checking them against
			// KeyCode.
			bool isKey = Enum.TryParse(arg, true, out key) && Enum.IsDefined(key);
			// Guarded cases come first. When a guard fails, the later error cases catch the word:
			// "hold Q" prints "no such key" because KeyCode has no Q.
			switch (words[0]) {
				case "": break;
				case "wait" when float.TryParse(arg, out seconds): Engine.Wait(seconds); break;
				case "hold" when isKey: Engine.Hold(key); break;
				case "release" when isKey: Engine.Release(key); break;
				// Hold puts the key in the pressed set and the one Frame moves it to down, so
				// GetKeyDown sees a press that lasts exactly one frame.
				case "press" when isKey: Engine.Hold(key); Engine.Frame(); Engine.Release(key); break;
				case "hover" when target != null: Engine.Hover(target); break;
				case "leave": Engine.Hover(null); break;
				// The extra frame delivers OnMouseDown, since Click only records the pointer for
				// the next frame.
				case "click" when target != null: Engine.Click(target); Engine.Frame(); break;
				case "show": Show(); break;
				case "hold": case "release": case "press": Console.WriteLine("no such key: " + arg); break;
				case "hover": case "click": Console.WriteLine("no such object: " + arg); break;
				default: Console.WriteLine("unknown command: " + line.Trim()); break;
			}
		}
		if (Engine.quit) Console.WriteLine("The game quits.");
	}

	static void Show() {
		Console.WriteLine(Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s" + (Time.timeScale == 0f ? ", paused" : ""));
		foreach (GameObject g in Engine.Objects()) {
			string s = "  " + g.name + " at " + g.transform.position + " scale " + g.transform.localScale;
			Quaternion q = g.transform.rotation;
			// Only a turn about z is read: 2·atan2(z, w) in degrees. For example, (0, 0, sin 15°,
			// cos 15°) prints 30.00.
			if (q.z != 0f) s += " turned " + (2 * Math.Atan2(q.z, q.w) * 180 / Math.PI).ToString("0.00") + " deg";
			if (g.renderer != null) s += " alpha " + g.renderer.material.color.a.ToString("0.00");
			if (g.GetComponent<Light>() != null) s += " light " + g.GetComponent<Light>().spotAngle.ToString("0.00") + " deg";
			if (g.GetComponent<Text>() != null) s += " text \"" + g.GetComponent<Text>().text + "\"";
			if (g.GetComponent<BlackFadeOut>() != null) s += " fade " + (g.GetComponent<BlackFadeOut>().enabled ? "on" : "off");
			Console.WriteLine(s);
		}
	}
}
