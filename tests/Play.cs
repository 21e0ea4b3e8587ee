// Test helper: starts the example as a fresh app and reaches into the scenes it builds.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A fresh start of the app: the game's static fields as at launch, then the example's boot.
	public static void Start(string prefsFile = null)
	{
		foreach (Type t in typeof(GameMenu).Assembly.GetTypes())
		{
			if (t.Namespace != null || t.ContainsGenericParameters)
				continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null)
				t.TypeInitializer.Invoke(null, null);
		}
		Host.Boot(prefsFile);
	}

	// Starts straight in a mission, as the loading scene would.
	public static void Mission(int level)
	{
		Start();
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, level);
		Engine.Load(level + 2);
	}

	public static GameObject Menu { get { return GameObject.FindWithTag("tagMenuObject"); } }
	public static T On<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static bool Active(string name) { return GameObject.Find(name) != null; }
	public static int Count(string name) { return Engine.Objects.Count(o => o.name == name && o.activeInHierarchy); }
	public static bool Heard(string sound) { return Engine.log.Contains("sound: " + sound); }

	// Aims and fires one shot.
	public static void Shoot(string name)
	{
		Assert.True(Host.Aim(name), "nothing named " + name);
		Host.Key(KeyCode.E);
	}

	public static GameMenu Game { get { return Menu.GetComponent<GameMenu>(); } }

	// Shoots the boat gunners, then soldiers as they come, until the mission's target kills; then
	// waits for the complete panel.
	public static void Complete()
	{
		Host.Wait(4.5f);
		ShootGunners();
		while (Game.GetKills() < Game.GetTotalKills() && Time.time < 90)
		{
			Host.Wait(1f);
			foreach (string enemy in new string[] { "EnemySoldier(Clone)", "RocketSoldier(Clone)" })
				if (Host.Aim(enemy))
					Host.Key(Menu.GetComponent<ShowAlerts>().bulletCount == 0 ? KeyCode.R : KeyCode.E);
		}
		Host.Wait(3.2f);
	}

	public static void ShootGunners()
	{
		for (int i = 1; i <= 4; i++)
			Shoot("BoatGunner" + i);
	}

	// A frame for each phase of a finger at (x, y) while a second finger rests elsewhere.
	public static void TouchBeside(float x, float y, params TouchPhase[] phases)
	{
		foreach (TouchPhase phase in phases)
		{
			Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), phase = phase }, new Touch { position = new Vector2(600, 400), phase = TouchPhase.Stationary, fingerId = 1 } };
			Host.Wait(Host.Step);
		}
	}

	// One frame; how fast the object moved in it.
	public static float Speed(Transform t)
	{
		Vector3 from = t.position;
		Host.Wait(Host.Step);
		return Vector3.Distance(from, t.position) / Host.Step;
	}

	// Runs frames for up to the given seconds; true once a frame ends with a muzzle flame at the
	// fire point of an object of that name and of no other.
	public static bool Flamed(string shooter, float seconds)
	{
		for (float t = 0; t < seconds; t += Host.Step)
		{
			Host.Wait(Host.Step);
			foreach (GameObject flame in Engine.Objects.Where(o => o.name == "Flame(Clone)").ToArray())
			{
				GameObject[] at = Engine.Objects.Where(o => o.name == "FirePoint" && Vector3.Distance(o.transform.position, flame.transform.position) < 0.3f).ToArray();
				if (at.Length == 1 && at[0].transform.parent.name == shooter)
					return true;
			}
		}
		return false;
	}

	// Runs frames until the first enemy rocket is gone; what the player lost on that last frame.
	public static float RocketHit(System.Func<float> health)
	{
		Host.Wait(Host.Step);
		GameObject rocket = GameObject.Find("Rocket(Clone)");
		float before = health();
		while (rocket)
		{
			before = health();
			Host.Wait(Host.Step);
		}
		return before - health();
	}
}
