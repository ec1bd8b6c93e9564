// The program: it plays the engine's part, opening "Main Menu" and turning typed lines into taps,
// swipes and frames, then printing what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Open();
		Console.WriteLine(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string answer = Command(line.Trim());
			if (!Engine.quit)
				Console.WriteLine(answer ?? Screen());
		}
	}

	public static void Open()
	{
		Engine.scenes = new List<(string, Action)> { ("Main Menu", Scenes.MainMenu), ("Loading", Scenes.Loading), ("Game", Scenes.Game) };
		Engine.quit = false;
		Engine.Load(0);
		Engine.Step();
	}

	/// <summary>
	/// Carries out one typed line; answers with a message when the line isn't understood.
	/// </summary>
	public static string Command(string line)
	{
		string[] words = line.Split(' ', 2);
		switch (words[0])
		{
			case "tap" when words.Length == 2:
				GameObject target = Engine.objects.FirstOrDefault(g => g.name == words[1] && g.activeInHierarchy && Tappable(g));
				if (target == null)
					return "There is nothing called " + words[1] + " to tap.";
				target.GetComponent<Button>()?.onClick();
				if (target.GetComponent<Collider>())
					foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
						Engine.Send(script, "OnMouseDown");
				Engine.Step();
				return null;
			case "up": return Swipe(KeyCode.UpArrow);
			case "down": return Swipe(KeyCode.DownArrow);
			case "left": return Swipe(KeyCode.LeftArrow);
			case "right": return Swipe(KeyCode.RightArrow);
			case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int i = 0; i < seconds * 60 && !Engine.quit; i++)
					Engine.Step();
				return null;
		}
		return "Unknown command: " + line + ". Try tap NAME, left, right, up, down, wait SECONDS or quit.";
	}

	static string Swipe(KeyCode key)
	{
		Input.key = key;
		Engine.Step();
		return null;
	}

	static bool Tappable(GameObject g) => g.GetComponent<Button>() != null || (g.GetComponent<Collider>() && g.GetComponent<MyButtonScript>() != null);

	/// <summary>
	/// The scene's name, each active text, the loading bar, and the objects that can be tapped.
	/// </summary>
	public static string Screen()
	{
		List<GameObject> shown = Engine.objects.Where(g => g.activeInHierarchy).ToList();
		var lines = new List<string> { "== " + Engine.scenes[Engine.loadedLevel].name + " ==" };
		lines.AddRange(shown.Where(g => g.GetComponent<TextMesh>() != null).Select(g => g.name + ": " + g.GetComponent<TextMesh>().text));
		lines.AddRange(shown.Where(g => g.GetComponent<Slider>() != null).Select(g => g.name + ": " + g.GetComponent<Slider>().value.ToString("0.00", CultureInfo.InvariantCulture)));
		lines.Add("tap: " + string.Join(", ", shown.Where(Tappable).Select(g => g.name)));
		return string.Join(Environment.NewLine, lines);
	}
}
