/*
 * Main builds the scene with SceneLayout.Build, runs one 0.1-second frame, then reads console
 * lines until input ends or Application.Quit sets HasQuit, printing the view before the first
 * command and after each one. The numbers used by tap and drop index Listed(), which is rebuilt
 * from the scene on every call. So they match the last printed view and shift as objects come and
 * go.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part for the game's scene. It runs the frames and timers and reads one command a line:
// "<object> <Method>", "tap N", "drop N M", "wait S" or "key Escape"; after each it prints what a player would see.
public static class Program
{
	/// <summary>
	/// Seconds per simulated frame; wait converts seconds into frames with it.
	/// </summary>
	const float Frame = 0.1f;

	public static void Main()
	{
		Start();
		Show();
		string line;
		while (!StubHost.HasQuit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Command(line);
			}
			catch (Exception e)
			{
				// A failing command is reported and the loop carries on.
				Console.WriteLine("error: " + e.Message);
			}
			Show();
		}
	}

	// Loads the scene, on what is saved, and runs its first frame.
	public static GameManager Start()
	{
		GameManager gameManager = SceneLayout.Build();
		StubHost.Step(Frame);
		return gameManager;
	}

	/// <summary>
	/// A blank line steps no frame; wait steps its own count, and every other command acts and then
	/// steps exactly one frame.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		if (words[0] == "wait")
		{
			// wait 1 gives Round(1 / 0.1) = 10 frames; wait 0.04 rounds to 0 and steps none.
			for (int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame); frames > 0; frames--)
			{
				StubHost.Step(Frame);
			}
			return;
		}
		if (words[0] == "tap")
		{
			StubHost.Tap(Listed()[int.Parse(words[1])]);
		}
		else if (words[0] == "drop")
		{
			GameObject dragged = Listed()[int.Parse(words[1])];
			if (dragged.GetComponent<SlimeCtrl>() == null)
			{
				throw new ArgumentException("only a slime can be dragged");
			}
			StubHost.Drop(dragged, Listed()[int.Parse(words[2])]);
		}
		else if (words[0] == "key")
		{
			StubHost.PressKey(Enum.Parse<KeyCode>(words[1]));
		}
		else
		{
			// Find sees only active objects, and SendMessage throws if no behaviour there has the
			// method.
			GameObject target = GameObject.Find(words[0]);
			if (target == null)
			{
				throw new ArgumentException("no object " + words[0] + " in the scene");
			}
			target.SendMessage(words[1]);
		}
		StubHost.Step(Frame);
	}

	// The objects a player can touch, by number: slimes, shovels.
	public static List<GameObject> Listed()
	{
		List<GameObject> listed = new List<GameObject>();
		foreach (GameObject gameObject in StubHost.Scene)
		{
			if (gameObject.activeSelf && gameObject.GetComponent<Collider2D>() != null)
			{
				listed.Add(gameObject);
			}
		}
		return listed;
	}

	static void Show()
	{
		List<string> shown = new List<string>();
		foreach (GameObject gameObject in StubHost.Scene)
		{
			ParticleSystem particle = gameObject.GetComponent<ParticleSystem>();
			// Active collider-less objects that are panels, clones or particle systems still
			// playing.
			if (gameObject.activeSelf && gameObject.GetComponent<Collider2D>() == null && (SceneLayout.Panels.Contains(gameObject) || gameObject.name.EndsWith("(Clone)") || (particle != null && particle.isPlaying)))
			{
				shown.Add(gameObject.name);
			}
		}
		Console.WriteLine("shown: " + string.Join(", ", shown));
		foreach (GameObject gameObject in StubHost.Scene)
		{
			foreach (Text text in gameObject.GetComponents<Text>())
			{
				if (gameObject.activeSelf && text.text != "")
				{
					// Unnamed Text components are labelled with their object's name.
					Console.WriteLine("  " + (text.name ?? gameObject.name) + ": " + text.text.Replace("\n", " "));
				}
			}
		}
		Console.WriteLine("  background: " + GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
		List<GameObject> listed = Listed();
		for (int i = 0; i < listed.Count; i++)
		{
			SlimeCtrl slime = listed[i].GetComponent<SlimeCtrl>();
			Vector3 position = listed[i].transform.position;
			// The tag shows a slime's state, such as a pair marked for evolution.
			string what = slime != null ? "slime " + slime.slimeNum + " [" + listed[i].tag + "]" : listed[i].name.Replace("(Clone)", "");
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}: {1} at ({2:0.0}, {3:0.0})", i, what, position.x, position.y));
		}
	}
}
