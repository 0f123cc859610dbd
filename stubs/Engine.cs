/*
 * Stand-in for the engine's player loop and services: scene loading, messages by name, frames,
 * Time, Input, Debug, Application, PlayerPrefs and Random. The host (the example) registers its
 * scenes in Engine.scenes, loads the first one and calls Frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> roots = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static List<Component> all = new List<Component>();
		internal static bool loading;
		static List<Behaviour> starts = new List<Behaviour>();
		static List<KeyValuePair<Behaviour, IEnumerator>> coroutines = new List<KeyValuePair<Behaviour, IEnumerator>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string sceneToLoad;
		static AsyncOperation loadOperation;

		// Destroys the current scene and builds the named one; every Awake and OnEnable comes
		// before any Start, which waits for the next frame.
		public static void LoadScene(string name)
		{
			foreach (GameObject go in roots.ToArray())
				Remove(go);
			starts.Clear();
			coroutines.Clear();
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject go in roots.ToArray())
				if (go.activeSelf)
					Activate(go);
		}

		internal static AsyncOperation LoadAtFrameEnd(string name)
		{
			sceneToLoad = name;
			return loadOperation = new AsyncOperation();
		}

		public static void Frame()
		{
			RunStarts();
			Broadcast("FixedUpdate");
			foreach (Component c in all.ToArray())
				if (c is Rigidbody2D body && body.gameObject.activeInHierarchy)
					body.Step();
			RunStarts();
			Broadcast("Update");
			StepCoroutines();
			LeanTween.Update();
			CheckVisibility();
			Input.keyUp = KeyCode.None;
			if (sceneToLoad != null)
			{
				LoadScene(sceneToLoad);
				sceneToLoad = null;
				loadOperation.isDone = true;
			}
		}

		static void Broadcast(string method)
		{
			foreach (Component c in all.ToArray())
				if (c is MonoBehaviour b && b.ready && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Send(b, method, null);
		}

		static void RunStarts()
		{
			while (starts.Count > 0)
			{
				Behaviour b = starts[0];
				starts.RemoveAt(0);
				if (b.destroyed)
					continue;
				if (!b.enabled || !b.gameObject.activeInHierarchy)
				{
					b.started = false;
					continue;
				}
				b.ready = true;
				IEnumerator routine = Send(b, "Start", null) as IEnumerator;
				if (routine != null && routine.MoveNext())
					coroutines.Add(new KeyValuePair<Behaviour, IEnumerator>(b, routine));
			}
		}

		static void StepCoroutines()
		{
			foreach (KeyValuePair<Behaviour, IEnumerator> c in coroutines.ToArray())
			{
				AsyncOperation waiting = c.Value.Current as AsyncOperation;
				if (c.Key.destroyed || (waiting == null || waiting.isDone) && !c.Value.MoveNext())
					coroutines.Remove(c);
			}
		}

		// Sends OnBecameInvisible to each renderer that has just left the main camera's view.
		static void CheckVisibility()
		{
			Camera camera = Camera.main;
			if (camera == null)
				return;
			foreach (Component c in all.ToArray())
			{
				if (!(c is Renderer r) || r.destroyed)
					continue;
				if (r.visible && r.gameObject.activeInHierarchy && !camera.Sees(r.bounds))
					r.gameObject.SendMessage("OnBecameInvisible");
				r.visible = r.gameObject.activeInHierarchy && camera.Sees(r.bounds);
			}
		}

		internal static void Activate(GameObject go)
		{
			if (loading)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && go.activeInHierarchy)
					Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf && go.activeInHierarchy)
					Activate(child.gameObject);
		}

		internal static void Wake(Behaviour b)
		{
			if (!b.awake)
			{
				b.awake = true;
				Send(b, "Awake", null);
			}
			if (b.enabled)
				Enable(b);
		}

		internal static void Enable(Behaviour b)
		{
			Send(b, "OnEnable", null);
			if (!b.started)
			{
				b.started = true;
				starts.Add(b);
			}
		}

		internal static void Remove(GameObject go)
		{
			go.destroyed = true;
			go.transform.parent = null;
			roots.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				all.Remove(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
		}

		// Calls a method by name, private ones too; an error in it is printed, and the game goes on.
		internal static object Send(Component c, string method, object arg)
		{
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue(type.FullName + "." + method, out m))
				methods[type.FullName + "." + method] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		// Frames run at 60 a second.
		public static float deltaTime
		{
			get { return timeScale / 60f; }
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// The key released in this frame; the host sets it, and the frame clears it.
		public static KeyCode keyUp;

		public static bool GetKeyUp(KeyCode key)
		{
			return key != KeyCode.None && key == keyUp;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.LoadAtFrameEnd(name);
		}
	}

	// Kept in a text file, key=value a line: playerprefs.txt in the working folder, or the file
	// that PLAYERPREFS_FILE names.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, int> Values()
		{
			if (values != null)
				return values;
			values = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] pair = line.Split('=');
					values[pair[0]] = int.Parse(pair[1]);
				}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			Values().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// From min to max, in either order.
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		// The upper bound is excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
