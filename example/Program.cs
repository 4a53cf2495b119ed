// The host's part, done in Unity by the engine and the scene files: builds the garage (scene 0) and
// the race (scene 1) from the real scripts, runs frames, and turns typed commands into clicks,
// triggers, keys and time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static MonoBehaviour scene;
	static readonly string[] Triggers = { "SubPoint", "SubPoint2", "Finish" };

	public static void Main(string[] args)
	{
		Open(args.FirstOrDefault() == "race" ? 1 : 0);
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line != "quit")
		{
			if (Do(line))
				Console.WriteLine(Screen());
		}
	}

	/// <summary>Loads the level and runs its first frame.</summary>
	public static void Open(int level)
	{
		Engine.loadLevel = Load;
		Engine.LoadLevel(level);
		Engine.Frame(1 / 60f);
	}

	static void Load(int level)
	{
		if (level == 0)
		{
			var garage = Build<VehicleSelectionScript>("Garage");
			garage.Vehicle = Enumerable.Range(1, 9).Select(i => new GameObject("Car" + i)).ToArray();
			foreach (var car in garage.Vehicle.Skip(1))
				car.SetActive(false);
			garage.ButtonClickSound = new AudioClip();
			scene = garage;
		}
		else
		{
			var race = Build<LapManager>("Finish");
			race.RccCamera.SetActive(true);
			race.RivalImages = Enumerable.Range(0, 6).Select(i => new Sprite { name = "RivalImage" + i }).ToArray();
			new GameObject("SubPoint") { tag = "SubPoint" }.AddComponent<SubPointsScript>();
			new GameObject("SubPoint2") { tag = "SubPoint2" }.AddComponent<SubPointsScript>();
			var car = new GameObject("Car");
			car.AddComponent<RCC_CarControllerV3>();
			car.AddComponent<CollisionDetection>();
			car.AddComponent<Collider>();
			new GameObject("RivalCar").AddComponent<RivalAi>();
			scene = race;
		}
	}

	// The script on its object, each object field the inspector fills given an object of its own, hidden.
	static T Build<T>(string name) where T : MonoBehaviour
	{
		var script = new GameObject(name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields().Where(f => !f.IsStatic))
		{
			if (field.FieldType == typeof(GameObject))
			{
				var panel = new GameObject(field.Name);
				panel.SetActive(false);
				field.SetValue(script, panel);
			}
			else if (field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
		}
		return script;
	}

	static GameObject Find(string name)
	{
		return Engine.objects.First(o => o.name == name);
	}

	/// <summary>Runs one typed command, then its frames; a command it doesn't know prints the commands and changes nothing.</summary>
	public static bool Do(string line)
	{
		var words = line.Split(' ');
		var frames = 1;
		var before = scene;
		var race = scene is LapManager;
		var button = typeof(VehicleSelectionScript).GetMethod(line);
		if (!race && button?.DeclaringType == typeof(VehicleSelectionScript))
			button.Invoke(scene, null);
		else if (race && words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds))
			frames = (int)(seconds * 60);
		else if (race && (line == "drift" || line == "straight"))
			RCC_CarControllerV3.NowShowDriftingText = line == "drift";
		else if (race && line == "crash")
			Find("Car").SendMessage("OnCollisionEnter", new Collision());
		else if (race && words[0] == "pass" && Triggers.Contains(words.Last()))
			Find(words.Last()).SendMessage("OnTriggerEnter", Find("Car").GetComponent<Collider>());
		else if (race && line == "escape")
			Engine.keys.Add(KeyCode.Escape);
		else
		{
			Console.WriteLine(race ? "commands: wait S, drift, straight, crash, pass SubPoint|SubPoint2|Finish, escape, quit" : "commands: NextVehicle, PreviousVehicle, BuyVehicle, SelectVehicle, RateUs, MoreGames, quit");
			return false;
		}
		for (var i = 0; i < frames; i++)
			Engine.Frame(1 / 60f);
		Engine.keys.Clear();
		// A level loaded by the scripts shows after its first frame.
		if (scene != before)
			Engine.Frame(1 / 60f);
		return true;
	}

	/// <summary>Every Text and Image of the scene's script, and the names of its objects that are active.</summary>
	public static string Screen()
	{
		var lines = new List<string>();
		var shown = new List<GameObject>();
		foreach (var field in scene.GetType().GetFields())
		{
			var value = field.GetValue(scene);
			if (value is Text text)
				lines.Add(field.Name + ": " + text.text);
			if (value is Image image)
				lines.Add(field.Name + ": " + image.sprite?.name);
			if (value is GameObject panel)
				shown.Add(panel);
			if (value is GameObject[] cars)
				shown.AddRange(cars);
		}
		lines.Add("shown: " + string.Join(", ", shown.Where(o => o.activeSelf).Select(o => o.name)));
		return string.Join(Environment.NewLine, lines);
	}
}
