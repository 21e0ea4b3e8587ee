/*
 * Xunit tests that load missions through the Play and Host helpers and then check spawn slots,
 * enemy counts, kill targets, unlock progress, damage, scene loading, radio sound and mesh
 * combining. Each test starts a mission, acts on scene objects or PlayerPrefs, and waits with
 * Host.Wait before asserting, so the waits must outlast the game's own delays.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void StandingSlotsAreLockedFreedAndSlotZeroIsGivenWhenNoneIsVacant()
	{
		Play.Mission(1);
		EnemySoldierInstantiate spawner = Play.Menu.GetComponent<EnemySoldierInstantiate>();
		// The three draws are not freed in between, so they must take distinct slots; sorting
		// makes the check independent of the random order.
		int[] taken = { spawner.GetRandomStandingLocationNumber(), spawner.GetRandomStandingLocationNumber(), spawner.GetRandomStandingLocationNumber() };
		Assert.Equal(new int[] { 0, 1, 2 }, taken.OrderBy(n => n).ToArray());
		// With all three slots locked, a fourth draw still returns slot 0.
		Assert.Equal(0, spawner.GetRandomStandingLocationNumber());
		// Freeing slot 1 leaves it as the only vacant slot, so the next draw must return 1.
		spawner.SetLocationVacant(1);
		Assert.Equal(1, spawner.GetRandomStandingLocationNumber());
		// Location number 1 resolves to the object named Stand2.
		Assert.Equal(GameObject.Find("Stand2").transform.position, spawner.GetRandomStandingLocationOnDeck(1));
		Host.Wait(3.1f);
		Assert.Equal(0, Play.Count("EnemySoldier(Clone)"));
		Assert.False(spawner.respawnedAllowed);
	}

	[Fact]
	public void RocketSoldiersStayAtTheirMaximumAndADeathMakesRoomForAnother()
	{
		Play.Mission(2);
		Host.Wait(12f);
		EnemyInstantiateLevel2 spawner = Play.Menu.GetComponent<EnemyInstantiateLevel2>();
		Assert.Equal(2, Play.Count("RocketSoldier(Clone)"));
		Assert.Equal(2, spawner.currentlyRocketSoldiersOnDeck);
		GameObject.Find("RocketSoldier(Clone)").GetComponent<EnemyAI2>().DamageHealth(100);
		Host.Wait(Host.Step);
		Assert.Equal(1, spawner.currentlyRocketSoldiersOnDeck);
		Host.Wait(3.1f);
		Assert.Equal(2, spawner.currentlyRocketSoldiersOnDeck);
		Assert.Equal(2, Play.Count("RocketSoldier(Clone)"));
	}

	[Fact]
	public void AHeliSoldiersMuzzleFlameOutlastsItsFrame()
	{
		Play.Mission(1);
		// Disabling the soldier spawner and enabling HeliSoldier1's AI leaves that one soldier to
		// fire.
		Play.Menu.GetComponent<EnemySoldierInstantiate>().enabled = false;
		Play.On<HeliEnemySoldierAI>("HeliSoldier1").enabled = true;
		Assert.True(Play.Flamed("HeliSoldier1", 10f));
	}

	[Fact]
	public void BoatSpawnersLockTargetsRaiseTheTotalToTheMaximumAndRespawnAFreedBoat()
	{
		Play.Mission(1);
		EnemyBoatInstantiate boats = Play.Menu.GetComponent<EnemyBoatInstantiate>();
		// Targets lock the same way as standing slots: three distinct picks, then the fourth falls
		// back to targetPosition[0].
		Transform[] taken = { boats.GetRandomVacantTargetLocation(), boats.GetRandomVacantTargetLocation(), boats.GetRandomVacantTargetLocation() };
		Assert.Equal(3, taken.Distinct().Count());
		Assert.Equal(boats.targetPosition[0], boats.GetRandomVacantTargetLocation());
		Host.Wait(10f);
		Assert.Equal(2, boats.totalBoatsToSpawn);
		Assert.Equal(2, Play.Count("PatrolBoat(Clone)"));

		EnemyBoatInstantiate1 boats1 = Play.Menu.GetComponent<EnemyBoatInstantiate1>();
		Assert.Equal(2, Play.Count("PatrolBoat1(Clone)"));
		// After one boat is destroyed, the count drops within 1.1 seconds and respawning is
		// allowed.
		GameObject.Find("PatrolBoat1(Clone)").GetComponent<PatrolBoatAI1>().DestroyBoat();
		Host.Wait(1.1f);
		Assert.Equal(1, Play.Count("PatrolBoat1(Clone)"));
		Assert.True(boats1.respawnedAllowed);
		Host.Wait(3.1f);
		Assert.Equal(2, Play.Count("PatrolBoat1(Clone)"));
		// Ten more seconds leave the count at two, so respawning does not push it past the
		// maximum.
		Host.Wait(10f);
		Assert.Equal(2, Play.Count("PatrolBoat1(Clone)"));
	}

	[Fact]
	public void TotalKillsFollowTheMissionAndAreZeroOutsideOneToSix()
	{
		Play.Mission(1);
		// The array is indexed by level. For example, level 3 expects 14, and entries 0 and 7 are
		// unused.
		int[] targets = { 0, 10, 12, 14, 16, 18, 20, 0 };
		for (int level = GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU; level <= 7; level++)
		{
			PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, level);
			// The range check comes before indexing, so a start level outside 1 to 6 never reads
			// targets.
			Assert.Equal(level >= 1 && level <= 6 ? targets[level] : 0, Play.Game.GetTotalKills());
		}
	}

	[Fact]
	public void CompletingUnlocksOnlyFromTheFurthestMissionAndNotPastSix()
	{
		// Each case holds the mission played, the stored unlocked count and the expected result.
		// For example, {5,5,6} raises the count from the furthest mission, while {6,6,6} stays
		// capped at six.
		int[][] cases = { new int[] { 3, 5, 5 }, new int[] { 6, 6, 6 }, new int[] { 5, 5, 6 } };
		foreach (int[] c in cases)
		{
			Play.Mission(c[0]);
			PlayerPrefs.SetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, c[1]);
			Play.Game.ShowMissionCompleteDialogBox();
			Host.Wait(3.1f);
			Assert.Equal(c[2], PlayerPrefs.GetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS));
		}
	}

	[Fact]
	public void KillsCompleteTheMissionAtTheTargetAndNotBefore()
	{
		Play.Mission(1);
		EnemyKillsStat stat = Play.Menu.GetComponent<EnemyKillsStat>();
		// Nine kills fall one short of mission 1's target of 10, so the panel must stay hidden.
		for (int i = 0; i < 9; i++)
			stat.AddCurrentKills();
		Host.Wait(3.2f);
		Assert.False(Play.Active("PanelComplete"));
		stat.AddCurrentKills();
		Host.Wait(3.2f);
		Assert.True(Play.Active("PanelComplete"));
	}

	[Fact]
	public void RocketsAndShotsHurtFPSPlayerUpToMissionThreeAndPlayerHealthFromFour()
	{
		Play.Mission(3);
		Assert.Null(GameObject.Find("Capsule").GetComponent<PlayerHealth>());
		FPSPlayer player = Play.On<FPSPlayer>("Capsule");
		// On mission 3 the capsule carries FPSPlayer, and one rocket hit must cost between 5 and 6
		// hit points.
		Assert.InRange(Play.RocketHit(() => player.hitPoints), 5f, 6f);

		Play.Mission(4);
		Assert.Null(GameObject.Find("Capsule").GetComponent<FPSPlayer>());
		Host.Wait(9f);
		Assert.True(Play.On<PlayerHealth>("Capsule").hitPoints < 100);
	}

	[Fact]
	public void TheLoadingSceneLoadsNothingForAnUnknownLevel()
	{
		Play.Start();
		// Level 7 has no mission, so scene 2 stays loaded and its loading text stays inactive.
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, 7);
		Engine.Load(2);
		Host.Wait(1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Play.Active("TextLoading"));
	}

	[Fact]
	public void RadioLinesPlayOnlyWithSoundOn()
	{
		Play.Mission(1);
		Play.Menu.GetComponent<RadioSounds>().PlaySoundGoodShot();
		Assert.True(Play.Heard("good shot"));
		Play.Start();
		// Sound is switched off before scene 3 loads, so RadioSounds starts with it off.
		PlayerPrefs.SetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.OFF);
		PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, 1);
		Engine.Load(3);
		Play.Menu.GetComponent<RadioSounds>().PlaySoundGoodShot();
		Assert.False(Play.Heard("good shot"));
	}

	[Fact]
	public void OneMaterialIsCombinedOntoTheParentItself()
	{
		Play.Mission(1);
		Play.On<MeshRenderer>("DeckPart3").material = Play.On<MeshRenderer>("DeckPart1").material;
		Host.Wait(Host.Step);
		Assert.False(Play.Active("Combined mesh"));
		// Eighteen indices form six triangles, and a maximum index of 11 shows they reach the last
		// of the 12 vertices.
		Assert.Equal(12, Play.On<MeshFilter>("Deck").mesh.vertices.Length);
		Assert.Equal(18, Play.On<MeshFilter>("Deck").mesh.triangles.Length);
		Assert.Equal(11, Play.On<MeshFilter>("Deck").mesh.triangles.Max());
		Assert.True(Play.On<MeshRenderer>("Deck").enabled);
	}
}
