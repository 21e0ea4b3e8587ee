// The engine's part of the example: loads scene 0, steps frames of 1/30 s and passes typed input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Host drives the game one fixed frame at a time, so everything a command does shows up after a
/// whole number of Engine.Step calls.
/// </summary>
public static class Host
{
	/// <summary>
	/// One frame lasts 1/30 s, so Wait(1) runs 30 frames and Wait(0.5) runs 15.
	/// </summary>
	public const float Step = 1f / 30f;

	// PlayerPrefs live in prefsFile (null: in memory).
	public static void Boot(string prefsFile, int seed = 1)
	{
		// Load(0) builds whichever scene was registered first, which is the splash, so Register
		// has to run before it.
		Engine.Reset(seed);
		PlayerPrefs.Open(prefsFile);
		Scenes.Register();
		Engine.Load(0);
	}

	public static void Wait(float seconds)
	{
		// The frame count is rounded to the nearest whole number, so Wait(0.01) gives 0.3 and runs
		// no frame at all. The loop also stops early once the game sets Engine.quit.
		for (int i = 0; i < (int)Math.Round(seconds / Step) && !Engine.quit; i++)
			Engine.Step(Step);
	}

	public static void Key(KeyCode key)
	{
		// The key is pressed before the step so that the scripts read it during that one frame.
		Input.Press(key);
		Engine.Step(Step);
	}

	// A finger goes down on one frame and up on the next (y counts from the bottom).
	public static void Touch(float x, float y)
	{
		// The touch takes two frames, Began and then Ended, and each frame holds a single touch at
		// (x, y).
		foreach (TouchPhase phase in new TouchPhase[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = phase } };
			Engine.Step(Step);
		}
	}

	public static bool Tap(string name)
	{
		// Inactive objects are skipped. This is how two buttons with the same name, such as a
		// mission's locked and unlocked buttons, resolve to whichever one is active. The click
		// listeners run at once, without a frame step.
		foreach (GameObject o in Engine.Objects)
			if (o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null)
			{
				o.GetComponent<Button>().onClick.Invoke();
				return true;
			}
		return false;
	}

	// Turns the player's gun toward the newest active object of that name.
	public static bool Aim(string name)
	{
		// The target is the last match in Engine.Objects order, and the gun is the object tagged
		// "gun".
		GameObject gun = GameObject.FindWithTag("gun"), target = null;
		foreach (GameObject o in Engine.Objects)
			if (o.name == name && o.activeInHierarchy)
				target = o;
		if (gun == null || target == null)
			return false;
		gun.transform.LookAt(target.transform);
		return true;
	}

	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		// Time is written with two decimals in the invariant culture, so the output looks the same
		// on every locale.
		s.AppendLine("scene " + Application.loadedLevel + " " + Engine.LevelName(Application.loadedLevel) + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + ", timeScale " + Time.timeScale);
		// Active objects are counted by name and listed alphabetically. Three active
		// "EnemySoldier" objects print as " EnemySoldier x3,".
		SortedDictionary<string, int> names = new SortedDictionary<string, int>();
		foreach (GameObject o in Engine.Objects)
			if (o.activeInHierarchy)
				names[o.name] = (names.ContainsKey(o.name) ? names[o.name] : 0) + 1;
		s.Append("objects:");
		foreach (KeyValuePair<string, int> n in names)
			s.Append(" " + n.Key + (n.Value > 1 ? " x" + n.Value : "") + ",");
		s.AppendLine();
		foreach (GameObject o in Engine.Objects)
			if (o.activeInHierarchy)
			{
				// One object can print up to three lines, one each for its text, its slider and
				// its image sprite.
				if (o.GetComponent<Text>() != null)
					s.AppendLine("text " + o.name + ": " + o.GetComponent<Text>().text);
				if (o.GetComponent<Slider>() != null)
					s.AppendLine("slider " + o.name + ": " + o.GetComponent<Slider>().value);
				if (o.GetComponent<Image>() != null && o.GetComponent<Image>().sprite != null)
					s.AppendLine("image " + o.name + ": " + o.GetComponent<Image>().sprite.name);
			}
		foreach (string texture in Engine.drawn)
			s.AppendLine("drawn: " + texture);
		s.AppendLine("ads showing: " + string.Join(", ", AdsManager.SharedObject().showing));
		foreach (KeyValuePair<string, int> pref in PlayerPrefs.All)
			s.AppendLine("pref " + pref.Key + " = " + pref.Value);
		return s.ToString();
	}

	// One command line; false once the run is over.
	public static bool Run(string line)
	{
		// The line splits into at most two parts, so an argument keeps its inner spaces, as in
		// "touch 10 20" or "tap Main Camera".
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg)); break;
			case "touch":
				// X and Y are separated by a single space.
				string[] xy = arg.Split(' ');
				Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				break;
			case "tap": if (!Tap(arg)) Console.WriteLine("no active button " + arg); break;
			case "aim": if (!Aim(arg)) Console.WriteLine("nothing to aim at: " + arg); break;
			case "show": Console.Write(Show()); break;
			case "quit": return false;
			// A blank line does nothing, but it still reports whether the game has quit.
			case "": break;
			default: Console.WriteLine("commands: wait S, key K, touch X Y, tap NAME, aim NAME, show, quit"); break;
		}
		// Run also returns false when the game itself quit during this command.
		return !Engine.quit;
	}
}
