/*
 * Play the mission scenes with simulated frames, keys, taps and touches, and check gameplay
 * against fixed waits: the health slider, pausing, enemy soldiers, boats, the helicopter and
 * rockets, kill counts, the complete and failed panels, ammo and weapon switching, silenced sound,
 * combined deck meshes and small effects. Most tests begin with Play.Mission, which boots a fresh
 * app and loads scene level + 2 directly. The wait lengths are therefore chosen just past the
 * spawn and delay times the scenes use, for example 3.1 s for a spawn every 3 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// Last active object of that name in the order of Engine.Objects.
	/// </summary>
	static GameObject Newest(string name) { return Engine.Objects.Last(o => o.name == name && o.activeInHierarchy); }

	[Fact]
	public void TheHealthSliderFollowsThePlayersHealth()
	{
		Play.Mission(1);
		Play.On<FPSPlayer>("Capsule").ApplyDamage(30f);
		Host.Wait(Host.Step);
		Assert.Equal(Play.On<FPSPlayer>("Capsule").hitPoints, Play.Game.slider.value);
		// 30 damage must at least be reflected, whatever the starting health.
		Assert.True(Play.Game.slider.value <= 70f);
		// Mission 4 is checked separately because its player is read through PlayerHealth instead
		// of FPSPlayer.
		Play.Mission(4);
		Play.On<PlayerHealth>("Capsule").ApplyDamage(40);
		Host.Wait(Host.Step);
		Assert.Equal(Play.On<PlayerHealth>("Capsule").hitPoints, Play.Game.slider.value);
	}

	[Fact]
	public void PauseComesAfterFiveSecondsFreezesTimeWithAdsAndResumes()
	{
		Play.Mission(1);
		// At 1 s the pause button is not active yet and Escape opens nothing. By 5.2 s the button
		// can be tapped.
		Host.Wait(1f);
		Assert.False(Play.Active("Pause"));
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("PanelPause"));
		Host.Wait(4.2f);
		Host.Tap("Pause");
		Assert.True(Play.Active("PanelPause"));
		Assert.Contains("heyzap interstitial", AdsManager.SharedObject().showing);
		// Time.time barely moves across 5 s of frames while paused, so game time is frozen.
		float frozen = Time.time;
		Host.Wait(5f);
		Assert.True(Time.time - frozen < 0.001f);
		// Escape resumes: the panel closes, the time scale is 1 again and no ad is left showing. A
		// second Escape then pauses again so that Resume can be checked.
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("PanelPause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(AdsManager.SharedObject().showing);
		Host.Key(KeyCode.Escape);
		Host.Tap("Resume");
		Assert.True(Play.Active("PanelMain"));

		// In mission 6 pausing also hides Gun and GameController and disables MouseLook on FPS,
		// and resuming restores all three.
		Play.Mission(6);
		Host.Wait(5.2f);
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("Gun") || Play.Active("GameController") || Play.On<MouseLook>("FPS").enabled);
		Host.Key(KeyCode.Escape);
		Assert.True(Play.Active("Gun") && Play.Active("GameController") && Play.On<MouseLook>("FPS").enabled);
	}

	[Fact]
	public void HomeFromPauseOpensTheMissionsPanel()
	{
		Play.Mission(2);
		Host.Wait(5.2f);
		Host.Key(KeyCode.Escape);
		// Home leads to level 1 with the missions panel open rather than the main menu.
		Host.Tap("Home");
		Host.Wait(0.5f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Play.Active("PanelMissions"));
	}

	[Fact]
	public void SoldiersSpawnThreeSecondsApartWalkToFreeSlotsAndShootThePlayer()
	{
		Play.Mission(1);
		// At 3.1 s exactly one soldier has spawned.
		Host.Wait(3.1f);
		Assert.Equal(1, Play.Count("EnemySoldier(Clone)"));
		Host.Wait(1.5f);
		// The boat gunners are shot first, so the health drop measured afterwards comes from
		// soldiers.
		Play.ShootGunners();
		float health = Play.On<FPSPlayer>("Capsule").hitPoints;
		Host.Wait(1.5f);
		Assert.Equal(2, Play.Count("EnemySoldier(Clone)"));
		Host.Wait(3f);
		// By 9.1 s three soldiers exist. Only two stand within 0.1 of a slot, and those two are at
		// different slots, so no slot is shared.
		Vector3[] slots = { new Vector3(-4, 0, 2), new Vector3(0, 0, 2), new Vector3(4, 0, 2) };
		Vector3[] at = Engine.Objects.Where(o => o.name == "EnemySoldier(Clone)").Select(o => o.transform.position).ToArray();
		Assert.Equal(3, at.Length);
		Assert.Equal(2, at.Count(p => slots.Any(s => Vector3.Distance(p, s) <= 0.1f)));
		Assert.Equal(2, at.Where(p => slots.Any(s => Vector3.Distance(p, s) <= 0.1f)).Distinct().Count());
		Assert.True(Play.On<FPSPlayer>("Capsule").hitPoints < health);
		Assert.True(Play.Heard("enemy fire"));
		// A muzzle flame must appear at a soldier's fire point within 3 s.
		Assert.True(Play.Flamed("EnemySoldier(Clone)", 3f));
	}

	[Fact]
	public void AShotKillsASoldierCountsItFreesItsSlotAndAnotherSpawns()
	{
		Play.Mission(1);
		Host.Wait(9.2f);
		EnemySoldierInstantiate spawner = Play.Menu.GetComponent<EnemySoldierInstantiate>();
		// At 9.2 s respawning is off. Killing one soldier counts a kill and switches respawning
		// back on.
		Assert.False(spawner.respawnedAllowed);
		Play.Shoot("EnemySoldier(Clone)");
		Assert.Equal(1, Play.Game.GetKills());
		Assert.True(spawner.respawnedAllowed);
		Host.Wait(3.1f);
		Assert.Equal(4, Play.Count("EnemySoldier(Clone)"));
		// Aiming the tagged gun at a soldier and touching at (1100, 100) fires a shot, which
		// counts the second kill.
		GameObject.FindWithTag("gun").transform.LookAt(GameObject.Find("EnemySoldier(Clone)").transform);
		Host.Touch(1100, 100);
		Assert.Equal(2, Play.Game.GetKills());
	}

	[Fact]
	public void AtTheTargetTheCompletePanelShowsKillsAndCashAndUnlocksTheNextMission()
	{
		Play.Mission(1);
		// Unlocked missions are set to 1 so that completing mission 1 must raise them to 2. The
		// panel shows 10 kills and 1000 $.
		PlayerPrefs.SetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, 1);
		Play.Complete();
		Assert.True(Play.Active("PanelComplete"));
		Assert.Equal("10", Play.On<Text>("TotalKills").text);
		Assert.Equal("1000 $", Play.On<Text>("CashReward").text);
		Assert.Equal(2, PlayerPrefs.GetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS));
		// Escape on the complete panel must not open the pause panel.
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("PanelPause"));
		Host.Tap("Next");
		Host.Wait(0.5f);
		Assert.Equal("MissionLevel2", Engine.LevelName(Application.loadedLevel));
		// After Next the time scale is back to 1 in the new scene.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReplayAndHomeFromTheCompletePanel()
	{
		Play.Mission(2);
		Play.Complete();
		Host.Tap("Replay");
		Host.Wait(Host.Step);
		Assert.Equal("MissionLevel2", Engine.LevelName(Application.loadedLevel));
		// Replay reloads the same scene with the kill count back at 0.
		Assert.Equal(0, Play.Game.GetKills());
		Play.Complete();
		Host.Tap("Home");
		Host.Wait(0.5f);
		Assert.True(Play.Active("PanelMissions"));
	}

	[Fact]
	public void NextAfterMissionSixShowsComingSoon()
	{
		Play.Mission(6);
		Play.Complete();
		// Mission 6 has no next mission, so Next shows the coming-soon panel and Continue goes to
		// the missions panel.
		Host.Tap("Next");
		Host.Wait(Host.Step);
		Assert.True(Play.Active("PanelComingSoon"));
		Host.Tap("Continue");
		Host.Wait(0.5f);
		Assert.True(Play.Active("PanelMissions"));
	}

	[Fact]
	public void NoHealthShowsTheFailedPanelThenRetryAndHome()
	{
		Play.Mission(1);
		Play.On<FPSPlayer>("Capsule").ApplyDamage(100f);
		// Within 1 s of losing all health the failed panel is up and time runs slower than normal.
		Host.Wait(1f);
		Assert.True(Play.Active("PanelFailed"));
		Assert.True(Time.timeScale < 1f);
		Host.Key(KeyCode.Escape);
		Assert.False(Play.Active("PanelPause"));
		Host.Tap("Home");
		Host.Wait(0.5f);
		Assert.True(Play.Active("PanelMissions"));

		Play.Mission(4);
		// In mission 4, death hides Gun and GameController on the next frame and starts the fade.
		// The failed panel follows within 1 s.
		Play.On<PlayerHealth>("Capsule").ApplyDamage(100);
		Host.Wait(Host.Step);
		Assert.False(Play.Active("Gun"));
		Assert.False(Play.Active("GameController"));
		Assert.True(Play.On<Image>("Fade").color.a > 0f);
		Host.Wait(1f);
		Assert.True(Play.Active("PanelFailed"));
		// After Retry and 1 s, time runs at full speed again: over the next 1 s wait Time.time
		// advances more than 0.9. The main panel is back and health is 100.
		Host.Tap("Retry");
		Host.Wait(1f);
		float time = Time.time;
		Host.Wait(1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.Active("PanelMain"));
		Assert.Equal(100, Play.On<PlayerHealth>("Capsule").hitPoints);
		Assert.True(Time.time > time + 0.9f);
	}

	[Fact]
	public void TheAmmoTextCountsShotsTheReloadAlertBlinksAndRReloads()
	{
		Play.Mission(1);
		Host.Wait(5.2f);
		Assert.Equal("30/30", Play.On<Text>("AmmoText").text);
		// Each E press fires one round, so 30 presses take the counter from 30/30 to 0/30.
		for (int i = 0; i < 30; i++)
			Host.Key(KeyCode.E);
		Host.Wait(Host.Step);
		Assert.Equal("0/30", Play.On<Text>("AmmoText").text);
		bool shown = false, hidden = false;
		// Over 30 frames the reload alert must be seen both active and inactive, which shows it
		// blinks.
		for (int i = 0; i < 30; i++)
		{
			Host.Wait(Host.Step);
			shown |= Play.Active("AlertText");
			hidden |= !Play.Active("AlertText");
		}
		Assert.True(shown && hidden);
		Host.Key(KeyCode.R);
		Host.Wait(Host.Step);
		Assert.Equal("30/30", Play.On<Text>("AmmoText").text);
		Assert.False(Play.Active("AlertText"));
		// A finger at (1100, 100) passing through Began, Stationary and Ended, with a second
		// finger resting, costs two rounds: 30/30 becomes 28/30.
		Play.TouchBeside(1100, 100, TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended);
		Host.Wait(Host.Step);
		Assert.Equal("28/30", Play.On<Text>("AmmoText").text);
	}

	[Fact]
	public void MissionFiveSwapsTheDoubleBarrelAndTheLoadedRocketLauncher()
	{
		Play.Mission(5);
		Host.Wait(1f);
		// Alpha2 shows the rocket launcher, already loaded, and Alpha1 brings the gun back. After
		// 1.1 s a touch at (100, 100) switches to the launcher again.
		Host.Key(KeyCode.Alpha2);
		Assert.True(Play.Active("RocketLauncher"));
		Assert.False(Play.Active("Gun"));
		Assert.True(Play.On<Controller>("RocketLauncher").isRocketLoaded);
		Host.Key(KeyCode.Alpha1);
		Assert.False(Play.Active("RocketLauncher"));
		Assert.True(Play.Active("Gun"));
		Host.Wait(1.1f);
		Host.Touch(100, 100);
		Assert.True(Play.Active("RocketLauncher"));
	}

	[Fact]
	public void RocketSoldiersWalkToTheirPointAndAttack()
	{
		Play.Mission(2);
		Host.Wait(3.1f);
		// The rocket soldier spawned by 3.1 s is kept by reference to be checked 8 s later.
		GameObject rocketSoldier = Newest("RocketSoldier(Clone)");
		Host.Wait(8f);
		Vector3[] points = { new Vector3(-2, 0, 5), new Vector3(2, 0, 5) };
		Assert.Contains(points, p => Vector3.Distance(rocketSoldier.transform.position, p) <= 0.1f);
		// Once at its point the soldier's rigidbody has constraints set, and it is attacking or a
		// flame exists.
		Assert.NotEqual(RigidbodyConstraints.None, rocketSoldier.rigidbody.constraints);
		Assert.True(rocketSoldier.animation.IsPlaying("attack") || Play.Count("Flame(Clone)") > 0);
	}

	[Fact]
	public void TheEnemyRocketHomesInHitsForFiveAndTheNextOneFires()
	{
		Play.Mission(4);
		PlayerHealth health = Play.On<PlayerHealth>("Capsule");
		Host.Wait(Host.Step);
		GameObject rocket = GameObject.Find("Rocket(Clone)");
		Assert.NotNull(rocket);
		// The health lost on the frame the first rocket disappears must be between 5 and 6.
		Assert.InRange(Play.RocketHit(() => health.hitPoints), 5f, 6f);
		Assert.True(Play.Active("Explosion(Clone)"));
		Host.Wait(Host.Step);
		// One frame after the hit a different rocket exists. The old one, destroyed, compares
		// equal to null, so the inequality holds.
		Assert.True(GameObject.Find("Rocket(Clone)") != rocket && Play.Active("Rocket(Clone)"));
	}

	[Fact]
	public void TheEnemyHelicopterComesItsSoldiersSpawnAndJumpOutAndItLeaves()
	{
		Play.Mission(1);
		Host.Wait(4.5f);
		Play.ShootGunners();
		EnemyHeli heli = Play.On<EnemyHeli>("EnemyHeli");
		// At 10.8 s the helicopter script is off, and at 11.3 s it is on and moving at about 10
		// units a second.
		Host.Wait(6.3f);
		Assert.False(heli.enabled);
		Host.Wait(0.5f);
		Assert.True(heli.enabled);
		int soldiers = Play.Count("EnemySoldier(Clone)");
		Assert.InRange(Play.Speed(heli.transform), 9.9f, 10.01f);
		Host.Wait(5.1f);
		Assert.True(Play.Active("HeliSoldierSpawner"));
		Assert.Equal(soldiers + 4, Play.Count("EnemySoldier(Clone)"));
		// By 16.4 s the spawner is active and four more soldiers exist, but HeliSoldier1's AI is
		// still off until the helicopter reaches (10, 3, 10).
		Assert.False(Play.On<HeliEnemySoldierAI>("HeliSoldier1").enabled);
		Host.Wait(6f);
		Assert.True(Vector3.Distance(heli.transform.position, new Vector3(10, 3, 10)) < 1f);
		Assert.True(Play.On<HeliEnemySoldierAI>("HeliSoldier1").enabled);
		// The exit is moved far away so that the helicopter is still travelling when its return
		// speed is measured. 1 s later it has climbed above 5.
		GameObject.Find("HeliExit").transform.position = new Vector3(-100, 30, 100);
		Host.Wait(4.2f);
		Assert.True(Play.On<EnemyHeliReturn>("EnemyHeli").enabled);
		Assert.InRange(Play.Speed(heli.transform), 9.9f, 10.01f);
		Host.Wait(1f);
		Assert.True(heli.transform.position.y > 5f);
	}

	[Fact]
	public void TheTooManyOfThemRadioLinePlaysWhenTheHelicopterReachesTheTrigger()
	{
		Play.Mission(3);
		// The radio line must not play by 10 s but must play by 15 s.
		Host.Wait(10f);
		Assert.False(Play.Heard("too many of them"));
		Host.Wait(5f);
		Assert.True(Play.Heard("too many of them"));
	}

	[Fact]
	public void BoatsComeInOnTheirCycleAndSailToTheirPointsAndSpawnedBoatsTakeFreeTargets()
	{
		Play.Mission(1);
		Host.Wait(Host.Step);
		// The hovercraft is inactive on the first frame, active by 3.1 s, and within 2 of (-12, 0,
		// -8) after 10 more seconds.
		Assert.False(Play.Active("PrefabHoverCraft1"));
		Host.Wait(3.1f);
		Assert.True(Play.Active("PrefabHoverCraft1"));
		Host.Wait(10f);
		Assert.True(Vector3.Distance(GameObject.Find("PrefabHoverCraft1").transform.position, new Vector3(-12, 0, -8)) <= 2f);
		// Destroying the boat deactivates it at once, and it comes back within 6.1 s.
		Play.On<PatrolBoatAI>("PrefabHoverCraft1").DestroyBoat();
		Assert.False(Play.Active("PrefabHoverCraft1"));
		Host.Wait(6.1f);
		Assert.True(Play.Active("PrefabHoverCraft1"));
		// Two spawned boats must lie in the z band 18 to 42 with x above 18 and more than 5 apart,
		// which shows they took different targets.
		Vector3[] boats = Engine.Objects.Where(o => o.name == "PatrolBoat1(Clone)").Select(o => o.transform.position).ToArray();
		Assert.Equal(2, boats.Length);
		Assert.True(boats.All(b => b.z <= 40f + 2f && b.z >= 20f - 2f && b.x > 18f) && Vector3.Distance(boats[0], boats[1]) > 5f);
		// A second destruction keeps the boat inactive for at least 1 s.
		Play.On<PatrolBoatAI>("PrefabHoverCraft1").DestroyBoat();
		Host.Wait(1f);
		Assert.False(Play.Active("PrefabHoverCraft1"));
	}

	[Fact]
	public void BoatGunnersShootAndDie()
	{
		Play.Mission(1);
		// By 3.5 s boat gunners have fired: the shot sound was logged and bullets exist.
		Host.Wait(3.5f);
		Assert.True(Play.Heard("enemy fire"));
		Assert.True(Play.Count("Bullet(Clone)") > 0);
		Play.Shoot("BoatGunner1");
		Host.Wait(0.5f);
		Assert.False(Play.Active("BoatGunner1"));
		Assert.Equal(1, Play.Game.GetKills());
	}

	[Fact]
	public void SoundOffInSettingsSilencesTheMission()
	{
		Play.Start();
		Host.Wait(5.2f);
		Host.Tap("Settings");
		Host.Tap("Sound");
		Host.Tap("Back");
		Host.Tap("Play");
		Host.Tap("Mission1");
		// The count of sound lines is taken when the mission is tapped and must not grow over the
		// next 15 s.
		int heard = Engine.log.Count(l => l.StartsWith("sound: "));
		Host.Wait(15f);
		Assert.Equal(heard, Engine.log.Count(l => l.StartsWith("sound: ")));
		Assert.False(Play.Active("Sounds"));
		Assert.False(Play.Active("HeliSound"));
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, 4);
		// Scene 6 is mission 4, as Play.Mission loads level + 2. There the camera's listener is
		// disabled when sound is off.
		Engine.Load(6);
		Host.Wait(Host.Step);
		Assert.False(Play.On<AudioListener>("Main Camera").enabled);
	}

	[Fact]
	public void TheDecksMeshesAreCombinedPerMaterial()
	{
		Play.Mission(1);
		Host.Wait(Host.Step);
		// Exactly two combined meshes exist, one per material: the grey one has 8 vertices and the
		// lines one has 4.
		MeshFilter[] combined = Engine.Objects.Where(o => o.name == "Combined mesh").Select(o => o.GetComponent<MeshFilter>()).ToArray();
		Assert.Equal(2, combined.Length);
		MeshFilter grey = combined.First(f => f.renderer.material.name == "deck grey");
		Assert.Equal(4, combined.First(f => f.renderer.material.name == "deck lines").mesh.vertices.Length);
		Assert.Equal(8, grey.mesh.vertices.Length);
		// Vertices are compared through ToString. The grey mesh's last vertex is (3, 0, 1).
		Assert.Equal(new Vector3(3, 0, 1).ToString(), grey.mesh.vertices[7].ToString());
		Assert.False(Play.On<MeshRenderer>("DeckPart1").enabled);
	}

	[Fact]
	public void TheHintArrowBobsTheSmokeGoesTheShadowKeepsItsParentsTurnAndTestingScriptOpensTheMainPanel()
	{
		Play.Mission(1);
		// The main panel is switched off so the test can show that the testing script turns it
		// back on within two frames.
		Play.Game.panelMain.SetActive(false);
		Transform shadow = GameObject.Find("Shadow").transform;
		// The shadow's local rotation is set to look up. Two frames later its world rotation must
		// again equal its parent's.
		shadow.localRotation = Quaternion.LookRotation(Vector3.up);
		Host.Wait(Host.Step * 2);
		Assert.True(Play.On<PlayerWeapons>("Gun").switchGun);
		Assert.True(Play.Active("PanelMain"));
		Assert.Equal(shadow.parent.rotation.eulerAngles.ToString(), shadow.rotation.eulerAngles.ToString());
		float y = GameObject.Find("HintArrow").transform.position.y;
		Host.Wait(0.5f);
		Assert.NotEqual(y, GameObject.Find("HintArrow").transform.position.y);
		Assert.InRange(GameObject.Find("HintArrow").transform.position.y, 2f, 4f);
		// About 3.9 s into the mission the smoke is active, and 0.2 s later it is gone.
		Host.Wait(3.4f);
		Assert.True(Play.Active("Smoke"));
		Host.Wait(0.2f);
		Assert.False(Play.Active("Smoke"));
	}
}
