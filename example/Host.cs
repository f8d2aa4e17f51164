// The example: plays the engine's part for the game's scripts. It starts at the level selection
// and reads the player's commands from standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Scenes.Start();
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	// One command; each runs at least one frame.
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine("> " + line.Trim());
		// A name is the rest of the line, as in "UI Root"; put and tick take two names without spaces.
		string command = words[0];
		string name = command == "put" || command == "tick" ? words.ElementAtOrDefault(1) ?? "" : line.Trim().Substring(command.Length).Trim();
		GameObject target = Lookup(name), under = command == "put" && words.Length > 2 ? Lookup(words[2]) : null;
		GameObject car = GameObject.Find("Car");
		int frames = 1;
		float number;
		bool isNumber = float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		KeyCode key;
		if (command == "wait" && isNumber)
			frames = Math.Max(1, (int)Math.Round(number / Time.deltaTime));
		else if (command == "key" && Enum.TryParse(name, out key))
			Input.Press(key);
		else if (command == "slide" && isNumber && GameObject.Find("NGUISlider") != null)
			GameObject.Find("NGUISlider").GetComponent<UISlider>().value = number;
		else if (target == null && new[] { "click", "drive", "put", "show", "tick" }.Contains(command))
		{
			Console.WriteLine("No object named " + name);
			return;
		}
		// A tap on the object through the UI camera's ray.
		else if (command == "click" && target.activeInHierarchy)
			Input.Tap(target.transform.position);
		// The driven vehicle brought onto the object, standing still.
		else if (command == "drive" && car != null)
		{
			GameObject vehicle = car.GetComponent<MainCarScript>().TempCar;
			vehicle.transform.position = target.transform.position;
			vehicle.rigidbody.velocity = Vector3.zero;
		}
		// The object set on top of the other.
		else if (command == "put" && under != null)
			target.transform.position = Top(under);
		else if (command == "show")
			Console.WriteLine(Show(target));
		// The inspector's tick: a public bool field of a script on the object set to true.
		else if (command == "tick")
		{
			string field = words.ElementAtOrDefault(2) ?? "";
			MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetField(field)?.FieldType == typeof(bool));
			if (script == null)
			{
				Console.WriteLine("No bool field " + field + " on " + name);
				return;
			}
			script.GetType().GetField(field).SetValue(script, true);
		}
		else
		{
			Console.WriteLine("Unknown command or name: " + line.Trim());
			return;
		}
		for (int i = 0; i < frames; i++)
			Engine.Frame();
	}

	// Active objects first, then hidden ones.
	public static GameObject Lookup(string name)
	{
		return GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	static Vector3 Top(GameObject under)
	{
		BoxCollider box = under.GetComponent<BoxCollider>();
		Vector3 p = under.transform.position;
		return box == null ? p : new Vector3(p.x + box.center.x, p.y + box.center.y + box.size.y / 2, p.z + box.center.z);
	}

	// What a player sees of the object.
	public static string Show(GameObject o)
	{
		Renderer renderer = o.GetComponent<Renderer>();
		UILabel label = o.GetComponent<UILabel>();
		UITexture texture = o.GetComponent<UITexture>();
		string seen = o.name + ": " + (o.activeInHierarchy && (renderer == null || renderer.enabled) ? "shown" : "hidden");
		seen += " at " + o.transform.position + " facing " + o.transform.eulerAngles;
		if (label != null)
			seen += " text \"" + label.text + "\"";
		if (texture != null)
			seen += " alpha " + texture.color.a.ToString(CultureInfo.InvariantCulture) + " width " + texture.width + (texture.mainTexture == null ? "" : " picture " + texture.mainTexture.name);
		if (renderer != null && renderer.material != null)
			seen += " alpha " + renderer.material.color.a.ToString("0.###", CultureInfo.InvariantCulture);
		return seen;
	}
}
