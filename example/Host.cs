/*
 * Drives the game from text commands. Start registers the two scene builders, loads the splash and
 * runs two frames. Each Run call then parses one line into frames, a key release, a message, an
 * activation change, a simulated contact, a dialog answer or a printed tree. Objects are looked up
 * by name depth first over Engine.roots, so among duplicate names the first found wins. Frames
 * stops early once Engine.quit is set, so a quit during a wait skips the remaining frames.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	// Does the engine's part: registers the scenes, starts with the splash, runs frames at 60 a
	// second and passes on keys, button presses, contacts and dialog answers; `show` prints the scene.
	public static class Host
	{
		public static void Start()
		{
			Engine.quit = false;
			Engine.scenes["Splash"] = () => new GameObject("SceneSplash").AddComponent<SceneSplash>();
			Engine.scenes["Main"] = MainScene.Build;
			Engine.LoadScene("Splash");
			// the splash loads Main at the end of the first frame, and Main starts in the second
			Frames(2);
		}

		public static void Run(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			GameObject target = words.Length > 1 ? Find(words[1]) : null;
			// Only wait, key and press take a second word that is not an object, so for every
			// other command an unknown name stops here. A lone word such as show, or an unknown
			// command, passes with target null.
			if (target == null && words[0] != "wait" && words[0] != "key" && words[0] != "press" && words.Length > 1)
			{
				Console.WriteLine("no object " + words[1]);
				return;
			}
			switch (words[0])
			{
				case "wait":
					// Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames and
					// "wait 0.01" rounds 0.6 up to 1.
					Frames((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60));
					break;
				case "key":
					// The key holds for exactly one frame, because Engine.Frame clears Input.keyUp
					// at its end.
					Input.keyUp = Enum.Parse<KeyCode>(words[1]);
					Frames(1);
					break;
				case "send":
					target.SendMessage(words[2], words.Length > 3 ? Arg(words[3]) : null);
					break;
				case "on":
				case "off":
					target.SetActive(words[0] == "on");
					break;
				case "hit":
					// The target receives OnTriggerEnter2D with the other object's Collider2D, as
					// if the two had touched.
					target.SendMessage("OnTriggerEnter2D", Find(words[2]).GetComponent<Collider2D>());
					break;
				case "press":
					// The label is the rest of the trimmed line after "press ", so a label may
					// contain spaces.
					if (AndroidJavaObject.dialog == null || !AndroidJavaObject.dialog.Press(line.Trim().Substring(6)))
						Console.WriteLine("no such button");
					break;
				case "show":
					if (target != null)
						Show(target, "");
					else
						foreach (GameObject root in Engine.roots.ToArray())
							Show(root, "");
					break;
				default:
					Console.WriteLine("commands: wait SECONDS, key NAME, send OBJECT METHOD [ARG], on OBJECT, off OBJECT, hit OBJECT OTHER, press LABEL, show [OBJECT]");
					break;
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Engine.quit; i++)
				Engine.Frame();
		}

		// The first object of that name, depth first from the roots.
		public static GameObject Find(string name)
		{
			foreach (GameObject root in Engine.roots.ToArray())
			{
				GameObject found = Find(root, name);
				if (found != null)
					return found;
			}
			return null;
		}

		static GameObject Find(GameObject go, string name)
		{
			if (go.name == name)
				return go;
			foreach (Transform child in go.transform)
			{
				GameObject found = Find(child.gameObject, name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Tries bool first, then int, then an object name: "true" gives a bool, "3" an int, and
		/// anything else the first object so named, or null when none matches.
		/// </summary>
		static object Arg(string word)
		{
			bool flag;
			int number;
			if (bool.TryParse(word, out flag))
				return flag;
			if (int.TryParse(word, out number))
				return number;
			return Find(word);
		}

		static void Show(GameObject go, string indent)
		{
			// An object marked [off] is itself inactive, and its children print two spaces deeper.
			string line = indent + go.name + (go.activeSelf ? "" : " [off]") + " " + go.transform.position;
			Text text = go.GetComponent<Text>();
			if (text != null)
				line += " \"" + text.text + "\"";
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null)
				line += " sprite=" + (sprite.sprite == null ? "none" : sprite.sprite.name) + (sprite.color.a < 1 ? " alpha=" + sprite.color.a.ToString("0.##", CultureInfo.InvariantCulture) : "");
			AudioSource sound = go.GetComponent<AudioSource>();
			if (sound != null && sound.isPlaying)
				line += " playing" + (sound.mute ? " muted" : "");
			Console.WriteLine(line);
			foreach (Transform child in go.transform)
				Show(child.gameObject, indent + "  ");
		}
	}
}
