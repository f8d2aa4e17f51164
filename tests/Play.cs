using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example clean and plays through its scenes; no script may throw.
public abstract class Play : IDisposable
{
	readonly StringWriter log = new StringWriter();
	protected Save_score Saves { get { return Scenes.Saves; } }

	protected Play()
	{
		Console.SetOut(log);
		Engine.Reset();
		Scenes.Start();
		Engine.Frame();
	}

	// The example's commands; gives what they printed.
	protected string Run(params string[] lines)
	{
		int start = log.ToString().Length;
		foreach (string line in lines)
			Host.Run(line);
		return log.ToString().Substring(start);
	}

	// From the level selection into a level of the area shown.
	protected string Open(int level, int window = 1)
	{
		return Run("click Window_" + window, "click LevelButton_" + level, "wait 1");
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static Vector3 At(string name) { return Host.Lookup(name).transform.position; }
	protected static bool Shown(string name) { return Host.Show(Host.Lookup(name)).StartsWith(name + ": shown"); }

	// The arrow's back faces the object.
	protected static void ArrowPointsAt(string name)
	{
		Transform arrow = GameObject.Find("Arrow").transform;
		Vector3 back = arrow.rotation * Vector3.back;
		Assert.True(Vector3.Distance(back, (At(name) - arrow.position).normalized) < 0.01f, "the arrow's back is " + back);
	}

	protected static MainCarScript Car { get { return Get<MainCarScript>("Car"); } }
	protected static string Text(string name) { return Get<UILabel>(name).text; }

	public void Dispose()
	{
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
