// Stand-in for the rest of the Unity engine that the game's scripts call: cameras, input, time,
// the log, PlayerPrefs, scene loading, resources, animators, sound and renderers. Its host-only
// members (Input.Tap and Press, Application.AddLevel, Resources.Register, Animator.states) let a
// host play the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.camera).FirstOrDefault(c => c != null); }
		}

		// Screen x and y go straight into the scene along the world's forward axis.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public enum KeyCode { None = 0, Escape = 27 }

	// What the host gives lasts one frame.
	public static class Input
	{
		static bool mouseDown;
		static KeyCode key;

		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode keyCode) { return keyCode == key; }

		public static void Tap(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		public static void Press(KeyCode keyCode) { key = keyCode; }

		internal static void Clear()
		{
			mouseDown = false;
			key = KeyCode.None;
		}
	}

	// A fixed step, a power of two so that game time adds up exactly.
	public static class Time
	{
		public static float deltaTime { get { return 1 / 64f; } }
		public static float time { get { return Engine.frameCount * deltaTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Held in memory, written by Save to a file in the working folder and read back on first use.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
							values[line.Split('\t')[0]] = line.Substring(line.IndexOf('\t') + 1);
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			int number;
			return Values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "\t" + p.Value)); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); }
	}

	public static class Application
	{
		static Dictionary<int, string> names = new Dictionary<int, string>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static string pending;

		public static string loadedLevelName { get; private set; }

		// The host's scenes: each is built in code when it loads.
		public static void AddLevel(int index, string name, Action build)
		{
			names[index] = name;
			builders[name] = build;
		}

		public static void LoadLevel(int index) { pending = names[index]; }
		public static void LoadLevel(string name) { pending = name; }

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			builders[name]();
			return new AsyncOperation();
		}

		public static void OpenURL(string url) { Debug.Log("Open URL " + url); }

		// At the start of the next frame every root object not kept by DontDestroyOnLoad is
		// destroyed, then the scene is built.
		internal static void LoadPending()
		{
			if (pending == null)
				return;
			loadedLevelName = pending;
			pending = null;
			foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && !o.keep).ToList())
				Engine.Remove(root);
			Debug.Log("Scene " + loadedLevelName + " loaded");
			builders[loadedLevelName]();
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// An asset stays out of the scene.
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject)
				Engine.Remove((GameObject)asset, false);
			assets[path] = asset;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public AnimationEvent[] events;
	}

	// While a bool named in states is set, its clip plays once and sends its events to the
	// object's scripts.
	public class Animator : Behaviour
	{
		public Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		string playing;
		float clipTime;

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		internal void Tick()
		{
			string state = states.Keys.FirstOrDefault(GetBool);
			if (state != playing)
			{
				playing = state;
				clipTime = 0;
			}
			if (playing == null)
				return;
			foreach (AnimationEvent e in states[playing].events)
				if (e.time >= clipTime && e.time < clipTime + Time.deltaTime)
					Engine.SendMessage(gameObject, e.functionName);
			clipTime += Time.deltaTime;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1, dopplerLevel = 1;
		public bool loop;

		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip.name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Texture2D : Object { }

	public sealed class HideInInspector : Attribute { }
}
