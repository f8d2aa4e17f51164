// Stand-in for the Unity engine's player loop, for the host that plays the engine's part: Frame
// steps one frame, Reset starts clean, Objects lists the scene's objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static int frameCount;

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			frameCount = 0;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			Physics.contacts.Clear();
			AudioListener.volume = 1;
		}

		// Awake once when a script first runs, Start before its first Update, Update, OnDrawGizmos,
		// the animators, the coroutines, the physics messages, then the destroyed objects go.
		public static void Frame()
		{
			Application.LoadPending();
			AwakeAll();
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.awoken && !script.started && script.enabled && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			AwakeAll();
			foreach (string message in new[] { "Update", "OnDrawGizmos" })
				foreach (MonoBehaviour script in Scripts())
					if (script.started && script.enabled && script.gameObject.activeInHierarchy)
						Send(script, message);
			foreach (Animator animator in Live<Animator>())
				if (animator.enabled)
					animator.Tick();
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (coroutine.owner.gameObject.activeInHierarchy)
					coroutine.Step();
				else
					coroutine.done = true;
			}
			coroutines.RemoveAll(c => c.done);
			Physics.Step();
			foreach (GameObject gone in destroyQueue.ToList())
				Remove(gone);
			destroyQueue.Clear();
			Input.Clear();
			frameCount++;
		}

		static void AwakeAll()
		{
			List<MonoBehaviour> waking;
			while ((waking = Scripts().Where(s => !s.awoken).ToList()).Count > 0)
			{
				foreach (MonoBehaviour script in waking)
				{
					if (!script.awoken && script.gameObject.activeInHierarchy)
					{
						script.awoken = true;
						Send(script, "Awake");
					}
				}
			}
		}

		static List<MonoBehaviour> Scripts() { return Live<MonoBehaviour>(); }

		internal static List<T> Live<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		// Calls the named method on every script of the object, as SendMessage does.
		internal static void SendMessage(GameObject target, string method, params object[] args)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Send(script, method, args);
		}

		// An exception in a script is logged and the frame goes on, as in the engine.
		static void Send(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(script, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + script.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		// Takes the object and its children out of the scene: destroyed, or kept as an asset.
		internal static void Remove(GameObject gone, bool destroy = true)
		{
			foreach (Transform child in gone.transform.children.ToList())
				Remove(child.gameObject, destroy);
			objects.Remove(gone);
			gone.destroyed = destroy;
			if (destroy && gone.transform.parent != null)
				gone.transform.parent.children.Remove(gone.transform);
		}
	}
}
