// Does Unity's part for the stand-in engine of stubs/: it builds each scene's objects and lets a
// person play by typed commands, one a line (see the README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>The player's car drives a little faster than the fastest bot (6), so a player can win.</summary>
	const float playerSpeed = 7f;
	static readonly string[] cars = { "Player", "CarBot_1", "CarBot_2", "CarBot_3" };

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Do(line.Trim());
			Show();
		}
	}

	/// <summary>Registers the scenes and loads the first one, backLevel, as a build's first scene.</summary>
	public static void Start()
	{
		Engine.scenes["backLevel"] = () => new GameObject("backLevel").AddComponent<backLevel>();
		Engine.scenes["menu"] = () =>
		{
			GameObject garage = new GameObject("garage");
			garage.AddComponent<garaj>();
			garage.AddComponent<upgrades>();
		};
		Engine.scenes["gameMode"] = () => new GameObject("gameMode").AddComponent<gameMode>();
		for (int track = 1; track <= 4; track++)
		{
			int number = track;
			Engine.scenes["track_" + track] = () => Track(number);
		}
		Engine.Load("backLevel");
		Engine.Frame(0);
		Show();
	}

	/// <summary>
	/// The cars stand on a start line in the south, the flag ahead of them and the gates in an arc beyond
	/// it, so that the player, a little faster than the bots, can reach the flag or any gate first. The
	/// flag's trigger is smaller than a car's: a car meets the carrier before the flag it carries.
	/// </summary>
	static void Track(int track)
	{
		new GameObject("contPoint").AddComponent<contPoint>().track = track;
		GameObject[] bots = new GameObject[3];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject car = Place(cars[i], cars[i], i * 3 - 3, -25, 1);
			PickUpFlag pickUp = car.AddComponent<PickUpFlag>();
			pickUp.flagpole = car.transform;
			if (i == 0) continue;
			car.AddComponent<CarBot>().speed = 3 + i;
			bots[i - 1] = car;
		}
		float[,] gates = { { -30, 40 }, { -10, 50 }, { 10, 50 }, { 30, 40 } };
		for (int i = 0; i < 4; i++)
		{
			activePoint gate = Place("gate_" + i, "Untagged", gates[i, 0], gates[i, 1], 2.5f).AddComponent<activePoint>();
			gate.idGate = i;
			// The signal is hidden until activePoint lights its gate.
			gate.svetofor = new GameObject("svetofor_" + i);
			gate.svetofor.SetActive(false);
			gate.botCar = bots;
		}
		Place("flag", "flag", 0, 10, 0.3f).AddComponent<flag>().botCar = bots;
	}

	static GameObject Place(string name, string tag, float x, float z, float radius)
	{
		GameObject gameObject = new GameObject(name) { tag = tag };
		gameObject.transform.position = new Vector3(x, 0, z);
		gameObject.AddComponent<Collider>().radius = radius;
		return gameObject;
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "tap":
				var control = Engine.controls.FirstOrDefault(c => c.style == name || c.text == name);
				if (control.kind == null)
				{
					Console.WriteLine("nothing on the screen is called " + name);
					return;
				}
				Engine.tap = (control.rect.x + control.rect.width / 2, control.rect.y + control.rect.height / 2);
				Engine.Frame(0.1f);
				break;
			case "key":
				if (Enum.TryParse(name, out KeyCode key)) Engine.keys.Add(key);
				Engine.Frame(0.1f);
				break;
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 10); frames > 0; frames--) Engine.Frame(0.1f);
				break;
			case "drive":
				Drive(name);
				break;
			case "prefs":
				foreach (var pref in PlayerPrefs.saved) Console.WriteLine(pref.Key + " = " + pref.Value);
				break;
			default:
				Console.WriteLine("commands: tap NAME, key Escape, wait SECONDS, drive NAME, prefs");
				break;
		}
		// A frame of no time shows the screen as the command left it, a new scene's included.
		Engine.Frame(0);
	}

	/// <summary>Drives the player's car toward NAME until the two touch, the scene changes or time stops.</summary>
	static void Drive(string name)
	{
		string scene = Engine.scene;
		Collider player = Find("Player")?.GetComponent<Collider>(), target = Find(name)?.GetComponent<Collider>();
		if (player == null || target == null)
		{
			Console.WriteLine("nothing here to drive to called " + name);
			return;
		}
		while (Engine.scene == scene && Time.timeScale > 0
			&& Vector3.Distance(player.transform.position, target.transform.position) > player.radius + target.radius)
		{
			player.transform.position = Vector3.MoveTowards(player.transform.position, target.transform.position, playerSpeed * 0.1f);
			Engine.Frame(0.1f);
		}
	}

	public static GameObject Find(string name)
	{
		return Engine.objects.FirstOrDefault(o => o.name == name);
	}

	/// <summary>The scene, each control of the last OnGUI pass, and on a track the lit svetofor and the cars.</summary>
	static void Show()
	{
		Console.WriteLine("== " + Engine.scene);
		foreach (var control in Engine.controls) Console.WriteLine("  " + control.kind + " " + control.style + " \"" + control.text + "\"");
		if (Find("contPoint") == null) return;
		Console.WriteLine("  svetofor on: " + string.Join(" ", Engine.objects.Where(o => o.name.StartsWith("svetofor") && o.activeSelf).Select(o => o.name)));
		int[] points = { contPoint.pointPlayer, contPoint.pointBot_1, contPoint.pointBot_2, contPoint.pointBot_3 };
		for (int i = 0; i < cars.Length; i++) Console.WriteLine("  " + cars[i] + " at " + Find(cars[i]).transform.position + ", points " + points[i]);
		GameObject flagObject = Find("flag");
		if (flagObject.activeSelf) Console.WriteLine("  flag at " + flagObject.transform.position);
	}
}
