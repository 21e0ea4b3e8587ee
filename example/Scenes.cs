// The engine's part of the example: builds each scene in code with only the objects, components
// and references that the scripts look up. Art is blank placeholders (named clips, sounds,
// textures, sprites and materials).
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a method that creates its objects, wires their fields and then returns. The engine
/// calls it when that scene loads.
/// </summary>
public static class Scenes
{
	// Build order: 0 splash, 1 MainMenu, 2 LoadingLevel, 3-8 MissionLevel1..6.
	public static void Register()
	{
		// The registration order sets the build indices, so Splash must come first for Boot's
		// Load(0) to start there.
		Engine.Register("Splash", Splash);
		Engine.Register(GameConstants.LEVEL_NAME_MAIN_MENU, MainMenuScene);
		Engine.Register("LoadingLevel", LoadingLevel);
		for (int level = 1; level <= GameConstants.TOTAL_MISSION_LEVELS; level++)
		{
			// A for loop has one variable shared by every pass, so each lambda needs its own copy.
			// Without the copy, every mission scene would call Mission(7).
			int mission = level;
			Engine.Register("MissionLevel" + mission, () => Mission(mission));
		}
	}

	/// <summary>
	/// Make sets the position after parenting, so x, y and z are world coordinates, not offsets
	/// from the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	// Points name1, name2, ... along x at depth z.
	static Transform[] Points(string name, float z, params float[] xs)
	{
		// Names are numbered from 1. For example, Points("Stand", 2, -4, 0, 4) makes Stand1 at
		// (-4, 0, 2), Stand2 at (0, 0, 2) and Stand3 at (4, 0, 2), none of them parented.
		Transform[] points = new Transform[xs.Length];
		for (int i = 0; i < xs.Length; i++)
			points[i] = Make(name + (i + 1), null, xs[i], 0, z).transform;
		return points;
	}

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Named makes an empty asset whose name alone identifies it, and that name is what Show prints
	/// for a sprite.
	/// </summary>
	static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// Inactive returns the same object, so it can wrap a Make call.
	/// </summary>
	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// With a null onClick the button gets no listener, which is how the locked mission buttons are
	/// built.
	/// </summary>
	static Button MakeButton(string name, GameObject parent, Action onClick)
	{
		Button button = Add<Button>(Make(name, parent));
		if (onClick != null)
			button.onClick.AddListener(onClick);
		return button;
	}

	static Text MakeText(string name, GameObject parent, string text = "")
	{
		Text t = Add<Text>(Make(name, parent));
		t.text = text;
		return t;
	}

	static AudioSource Sound(GameObject go, string clip = null)
	{
		AudioSource source = Add<AudioSource>(go);
		// A null clip leaves the source without a clip.
		source.clip = clip == null ? null : Named<AudioClip>(clip);
		return source;
	}

	static void Camera()
	{
		// Every scene starts with this camera at (0, 1, -22), tagged MainCamera and carrying the
		// AudioListener.
		Add<AudioListener>(Make("Main Camera", null, 0, 1, -22, "MainCamera"));
	}

	static GUISkin Skin()
	{
		GUISkin skin = Named<GUISkin>("Skin");
		// The skin gets three empty custom styles.
		skin.customStyles = new GUIStyle[] { new GUIStyle(), new GUIStyle(), new GUIStyle() };
		return skin;
	}

	static Animation Clips(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = Add<Animation>(go);
		foreach (AnimationClip clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}

	static Collider Body(GameObject go, float radius, bool trigger = false)
	{
		// Body gives an object a collider of the given radius, and the trigger flag makes it a
		// trigger instead of a solid body.
		Collider c = Add<Collider>(go);
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static void Splash()
	{
		Camera();
		Add<splashscreen>(Make("Splash")).splashTexture = Named<Texture>("splash");
	}

	static void MainMenuScene()
	{
		Camera();
		Add<Ads>(Make("Ads"));
		GameObject menu = Make("Menu");
		// GameSettings, MainMenu and UnlockLevels share the one Menu object. The panels and sounds
		// below are wired into their fields.
		GameSettings settings = Add<GameSettings>(menu);
		MainMenu mainMenu = Add<MainMenu>(menu);
		UnlockLevels unlock = Add<UnlockLevels>(menu);
		settings.audioSourceMenuMusic = Sound(Make("MenuMusic", menu), "menu music");
		settings.audioSourceClickSound = Sound(Make("ClickSound", menu), "click");
		settings.oNSprite = Named<Sprite>("on");
		settings.oFFSprite = Named<Sprite>("off");

		// The chained assignment stores the panel in MainMenu and also keeps it in a local for
		// building its buttons.
		GameObject main = mainMenu.panelMainMenu = Make("PanelMainMenu", menu);
		MakeButton("Play", main, mainMenu.Play);
		MakeButton("Settings", main, mainMenu.Settings);
		MakeButton("More", main, mainMenu.More);
		MakeButton("Share", main, mainMenu.Share);

		GameObject missions = mainMenu.panelMissions = Make("PanelMissions", menu);
		MakeButton("Back", missions, mainMenu.ShowMainMenu);
		// Entry i of loads belongs to mission i + 1.
		Action[] loads = { mainMenu.LoadLevel1, mainMenu.LoadLevel2, mainMenu.LoadLevel3, mainMenu.LoadLevel4, mainMenu.LoadLevel5, mainMenu.LoadLevel6 };
		unlock.buttonLockedLevel = new GameObject[loads.Length];
		unlock.buttonUnlockedLevel = new GameObject[loads.Length];
		for (int i = 0; i < loads.Length; i++)
		{
			// A locked mission's button has the same name and no listener.
			unlock.buttonUnlockedLevel[i] = MakeButton("Mission" + (i + 1), missions, loads[i]).gameObject;
			// Each mission gets two buttons with the same name. Before any script runs, mission 1
			// shows its unlocked button and missions 2 to 6 show their locked ones.
			unlock.buttonLockedLevel[i] = MakeButton("Mission" + (i + 1), missions, null).gameObject;
			(i == 0 ? unlock.buttonLockedLevel[i] : unlock.buttonUnlockedLevel[i]).SetActive(false);
		}

		GameObject quit = mainMenu.panelQuit = Make("PanelQuit", menu);
		MakeButton("Yes", quit, mainMenu.YesToQuit);
		MakeButton("No", quit, mainMenu.NoToQuit);

		GameObject panelSettings = mainMenu.panelSettings = Make("PanelSettings", menu);
		settings.buttonSound = MakeButton("Sound", panelSettings, settings.ToggleSoundButton);
		settings.buttonMusic = MakeButton("Music", panelSettings, settings.ToggleMusicButton);
		// These Image components give the sound and music buttons a sprite slot, which Show
		// reports as "image Sound" and "image Music".
		Add<Image>(settings.buttonSound.gameObject);
		Add<Image>(settings.buttonMusic.gameObject);
		MakeButton("Back", panelSettings, mainMenu.ShowMainMenu);
	}

	static void LoadingLevel()
	{
		Camera();
		// The loading text and the progress slider are children of the Loading object that holds
		// LoadMissionLevel.
		LoadMissionLevel loader = Add<LoadMissionLevel>(Make("Loading"));
		loader.textLoading = MakeText("TextLoading", loader.gameObject, "Loading...").gameObject;
		loader.sliderSceneLoadingProgressBar = Add<Slider>(Make("SliderLoading", loader.gameObject)).gameObject;
	}

	// A soldier's parts: the clips its script plays, a fire point beside it, sound and a body.
	static GameObject Soldier(string name, out Transform firePoint)
	{
		GameObject go = Make(name);
		// The soldier is still at the origin here, so the fire point ends up 0.6 right of it and
		// 0.3 up.
		firePoint = Make("FirePoint", go, 0.6f, 0.3f, 0).transform;
		Sound(go);
		Body(go, 0.5f);
		return go;
	}

	static void Mission(int level)
	{
		Camera();
		GUISkin skin = Skin();
		// All soldiers in the mission share one set of four clips.
		AnimationClip run = Named<AnimationClip>("run"), idle = Named<AnimationClip>("idle"), attack = Named<AnimationClip>("attack"), die = Named<AnimationClip>("die");
		// Only the attack clip is given a length, 0.5 s.
		attack.length = 0.5f;

		// Prefabs: flame, bullet, rocket, explosion, soldier, rocket soldier, boats.
		GameObject flame = Engine.Prefab(Make("Flame"));
		GameObject bullet = Make("Bullet");
		Add<BulletFire>(bullet);
		Body(bullet, 0.02f);
		Engine.Prefab(bullet);
		// The rocket carries the tag tagRocket.
		GameObject rocket = Make("Rocket", null, 0, 0, 0, "tagRocket");
		Add<RocketFire>(rocket);
		Add<RocketScript>(rocket);
		Body(rocket, 0.3f);
		Engine.Prefab(rocket);
		GameObject explosion = Engine.Prefab(Make("Explosion"));

		Transform firePoint;
		// The same firePoint variable is reused for every soldier built below. Each call
		// overwrites it with that soldier's own point.
		GameObject soldier = Soldier("EnemySoldier", out firePoint);
		EnemyAI ai = Add<EnemyAI>(soldier);
		Clips(soldier, run, idle, attack, die);
		ai.runAnimationClip = run;
		ai.idleAnimationClip = idle;
		ai.attackAnimationClip = attack;
		ai.dieAnimationClip = die;
		ai.fireClip = Named<AudioClip>("enemy fire");
		ai.bulletFirePosition = firePoint;
		ai.flame = flame;
		ai.bullet = bullet;
		Engine.Prefab(soldier);

		GameObject rocketSoldier = Soldier("RocketSoldier", out firePoint);
		EnemyAI2 ai2 = Add<EnemyAI2>(rocketSoldier);
		// The rocket soldier gets a Rigidbody, and the plain soldier does not.
		Add<Rigidbody>(rocketSoldier);
		Clips(rocketSoldier, run, idle, attack, die);
		ai2.model = rocketSoldier.transform;
		ai2.moveAnim = run;
		ai2.idleAnim = idle;
		ai2.attackAnim = attack;
		ai2.dieAnim = die;
		ai2.flame = flame;
		ai2.posGo = firePoint;
		Engine.Prefab(rocketSoldier);

		// PatrolBoat has no components, while PatrolBoat1 carries its AI and a body.
		GameObject patrolBoat = Engine.Prefab(Make("PatrolBoat"));
		GameObject patrolBoat1 = Make("PatrolBoat1");
		Add<PatrolBoatAI1>(patrolBoat1);
		Body(patrolBoat1, 1f);
		Engine.Prefab(patrolBoat1);

		// The player: its body "Capsule", the FPS rig with the gun, and the helicopter it sits under.
		GameObject player = Make("Capsule", null, 0, 0, -20, "Player");
		Body(player, 1f);
		Add<Ironsights>(player);
		GameObject fps = Make("FPS", player, 0, 0.5f, -20, "tagMyFPS");
		Body(fps, 0.5f);
		Add<MouseLook>(fps);
		GameObject gameController = Make("GameController", fps, 0, 0.5f, -20);
		// The "gun" tag on Gun is what Host.Aim looks for.
		GameObject gun = Make("Gun", fps, 0, 0.5f, -19.7f, "gun");
		Add<PlayerWeapons>(gun);
		MyGUIController gui = Add<MyGUIController>(gun);
		gui.gunContainer = Add<GunContainer>(gun);
		gui.guiSkin = skin;
		GameObject playerHeli = Make("PlayerHeli", null, 0, 2.5f, -20);
		Body(playerHeli, 2.5f);
		Add<HeliHitByRocket>(playerHeli).explosionEffect = explosion;

		// The menu object and its UI.
		GameObject menuObject = Make("MenuObject", null, 0, 0, 0, "tagMenuObject");
		GameMenu menu = Add<GameMenu>(menuObject);
		ShowAlerts alerts = Add<ShowAlerts>(menuObject);
		RadioSounds radio = Add<RadioSounds>(menuObject);
		Add<EnemyKillsStat>(menuObject);
		// Both soldier spawners are added here. Mission 1 keeps EnemySoldierInstantiate, the other
		// missions keep EnemyInstantiateLevel2, and whichever one is not needed is disabled
		// further down.
		EnemySoldierInstantiate soldiers = Add<EnemySoldierInstantiate>(menuObject);
		EnemyInstantiateLevel2 soldiers2 = Add<EnemyInstantiateLevel2>(menuObject);
		EnemyBoatInstantiate boats = Add<EnemyBoatInstantiate>(menuObject);
		EnemyBoatInstantiate1 boats1 = Add<EnemyBoatInstantiate1>(menuObject);
		InstantiateEnemyBoats hovercrafts = Add<InstantiateEnemyBoats>(menuObject);
		// TestingScript is added only in missions 1 to 3.
		if (level <= GameConstants.MISSION_LEVEL_3)
			Add<TestingScript>(menuObject);
		radio.audioSource = Sound(menuObject);
		radio.takingFire = Named<AudioClip>("taking fire");
		radio.itsGonnaBlow = Named<AudioClip>("its gonna blow");
		radio.enemySpotted = Named<AudioClip>("enemy spotted");
		radio.tooManyOfThem = Named<AudioClip>("too many of them");
		radio.wellDone = Named<AudioClip>("well done");
		radio.enemyDown = Named<AudioClip>("enemy down");
		radio.goodShot = Named<AudioClip>("good shot");
		radio.actionIsHot = Named<AudioClip>("action is hot");

		// The canvas and all its panels hang under the menu object.
		GameObject canvas = Make("Canvas", menuObject);
		menu.panelMain = Make("PanelMain", canvas);
		menu.slider = Add<Slider>(Make("HealthSlider", menu.panelMain));
		// The health slider runs from 0 to 100.
		menu.slider.maxValue = 100;
		alerts.ammoTextCount = MakeText("AmmoText", menu.panelMain);
		alerts.alertMessage = MakeText("AlertText", menu.panelMain);
		// The pause button and Resume both call the same toggle.
		menu.pauseButton = MakeButton("Pause", menu.panelMain, menu.PausePanelToggleOnOff).gameObject;
		menu.panelPause = Make("PanelPause", canvas);
		MakeButton("Resume", menu.panelPause, menu.PausePanelToggleOnOff);
		MakeButton("Restart", menu.panelPause, menu.RestartMission);
		MakeButton("Home", menu.panelPause, menu.HomeMenuOnPause);
		menu.panelComplete = Make("PanelComplete", canvas);
		menu.textTotalKills = MakeText("TotalKills", menu.panelComplete);
		menu.textCashReward = MakeText("CashReward", menu.panelComplete);
		MakeButton("Next", menu.panelComplete, menu.NextMission);
		MakeButton("Replay", menu.panelComplete, menu.ReplayMission);
		MakeButton("Home", menu.panelComplete, menu.HomeMenuOnMissionComplete);
		menu.panelFailed = Make("PanelFailed", canvas);
		MakeButton("Retry", menu.panelFailed, menu.RetryMission);
		MakeButton("Home", menu.panelFailed, menu.HomeMenuOnMissionFailed);
		menu.panelComingSoon = Make("PanelComingSoon", canvas);
		MakeButton("Continue", menu.panelComingSoon, menu.TapToContinue);
		menu.newFPS = fps;
		menu.gameController = gameController;
		menu.guns = gun;
		menu.heliSound = Make("HeliSound");
		Sound(menu.heliSound, "heli");
		menu.enemyHeliSound = Make("EnemyHeliSound");
		Sound(menu.enemyHeliSound, "enemy heli");
		// The sea sound sits on the object tagged tagSounds, next to SoundSettings.
		GameObject sounds = Make("Sounds", null, 0, 0, 0, "tagSounds");
		Sound(sounds, "sea");
		Add<SoundSettings>(sounds);

		// What the scripts read by mission: the player's health, and the weapons of mission 5.
		if (level <= GameConstants.MISSION_LEVEL_3)
			Add<FPSPlayer>(player);
		else
		{
			// Missions 4 to 6 use PlayerHealth with a fade image. The image starts clear, and each
			// EndScene call moves it fadeSpeed × deltaTime of the way to black: at 1.5 and 1/30 s,
			// that is 5% per frame.
			PlayerHealth health = Add<PlayerHealth>(player);
			health.gameController = gameController;
			health.guns = gun;
			health.levelLoadFadeInOut = Make("Fade", canvas);
			ScreneFadeInOut fade = Add<ScreneFadeInOut>(health.levelLoadFadeInOut);
			fade.fadeImage = Add<Image>(health.levelLoadFadeInOut);
			fade.fadeImage.color = Color.clear;
		}
		if (level == GameConstants.MISSION_LEVEL_5)
		{
			// Only mission 5 can switch weapons, and its rocket launcher starts inactive.
			SwitchWeapons switchWeapons = Add<SwitchWeapons>(fps);
			switchWeapons.doubleBarrelGun = gun;
			switchWeapons.doubleBarrelController = gameController;
			switchWeapons.rocketLauncher = Inactive(Make("RocketLauncher", fps, 0, 0.5f, -19.7f, "tagRocketLauncher"));
			Add<Controller>(switchWeapons.rocketLauncher);
			switchWeapons.guiSkin = skin;
		}

		// The carrier's deck: soldiers' spawn points, their standing slots, the rocket soldiers' points.
		Make("PrefabAircraftCarrier");
		(level == GameConstants.MISSION_LEVEL_1 ? (Behaviour)soldiers2 : soldiers).enabled = false;
		// Both spawners share the soldier prefab and the locations, even the disabled one. With
		// three standing slots, EnemySoldierInstantiate spawns while 3, 2 and then 1 are vacant,
		// and at the last one it turns respawnedAllowed off.
		soldiers.enemySoldier = soldiers2.enemySoldier = soldier;
		soldiers.spawnLocations = soldiers2.spawnLocations = Points("SoldierSpawn", 8, -6, 6);
		soldiers.standingLocations = soldiers2.standingLocations = Points("Stand", 2, -4, 0, 4);
		soldiers2.rocketSoldier = rocketSoldier;
		// There are two deck points and at most two rocket soldiers.
		soldiers2.rocketSoldierLocationsOnDeck = Points("RocketPoint", 5, -2, 2);
		soldiers2.maximumRocketSoldiersOnDeck = 2;

		// The enemy rocket launcher, far off the bow.
		EnemyRocketAI rocketAI = Add<EnemyRocketAI>(Make("EnemyRocketLauncher", null, 0, 20, 500));
		rocketAI.rocket = rocket;
		rocketAI.rocketFirePosition = Make("RocketFirePoint", rocketAI.gameObject, 0, 20, 499).transform;

		// The enemy helicopter: it flies in to its landing point, its soldiers jump out, it leaves.
		GameObject heli = Make("EnemyHeli", null, 40, 15, 40);
		Body(heli, 3f);
		EnemyHeli arriving = Add<EnemyHeli>(heli);
		arriving.target = Make("HeliLanding", null, 10, 3, 10).transform;
		arriving.maxMovementSpeed = 10;
		arriving.enabled = false;
		EnemyHeliReturn departing = Add<EnemyHeliReturn>(heli);
		departing.target = Make("HeliExit", null, 100, 30, 100).transform;
		departing.verticalDistance = 10;
		departing.maxMovementSpeed = 10;
		departing.enabled = false;
		EnemyHeliInvoke invoke = Add<EnemyHeliInvoke>(heli);
		invoke.ArrivingScript = arriving;
		invoke.DepartingScript = departing;
		invoke.enemyHeliAudio = Named<AudioClip>("enemy heli");
		Transform jumpPoint = Make("JumpPoint", null, 8, 0, 8).transform;
		// Four helicopter soldiers start disabled at x 10, 10.5, 11 and 11.5. Index 0 is the
		// sitting one, and 1 to 3 are the standing ones.
		HeliEnemySoldierAI[] heliSoldiers = new HeliEnemySoldierAI[4];
		for (int i = 0; i < heliSoldiers.Length; i++)
		{
			GameObject heliSoldier = Soldier("HeliSoldier" + (i + 1), out firePoint);
			heliSoldier.transform.position = new Vector3(10 + i * 0.5f, 0, 10);
			Clips(heliSoldier, run, idle, attack, die);
			HeliEnemySoldierAI heliAI = heliSoldiers[i] = Add<HeliEnemySoldierAI>(heliSoldier);
			heliAI.runAnimationClip = run;
			heliAI.idleAnimationClip = idle;
			heliAI.attackAnimationClip = attack;
			heliAI.dieAnimationClip = die;
			// All helicopter soldiers reuse the enemy soldier's fire clip.
			heliAI.fireClip = ai.fireClip;
			heliAI.bulletFirePosition = firePoint;
			heliAI.flame = flame;
			heliAI.bullet = bullet;
			heliAI.jumpLocationSide = jumpPoint;
			heliAI.enabled = false;
		}
		invoke.heliSittingEnemyScriptOn = heliSoldiers[0];
		invoke.heliStandingEnemy1ScriptOn = heliSoldiers[1];
		invoke.heliStandingEnemy2ScriptOn = heliSoldiers[2];
		invoke.heliStandingEnemy3ScriptOn = heliSoldiers[3];
		// The object named ins sits at the landing point's x and z.
		Make("ins", null, 10, 0, 10);
		HeliEnemySoldiersInstantiate heliSpawner = Add<HeliEnemySoldiersInstantiate>(Make("HeliSoldierSpawner"));
		// All four spawner slots get the same soldier prefab.
		heliSpawner.sittingEnemy = heliSpawner.enemy1 = heliSpawner.enemy2 = heliSpawner.enemy3 = soldier;
		heliSpawner.enabled = false;
		invoke.heliEnemySoldierInstantiation = heliSpawner;
		// The spawner starts off twice over: its component is disabled and its object is inactive.
		Inactive(heliSpawner.gameObject);
		// A trigger sphere of radius 3 sits above the landing point, carrying the helicopter's
		// activate and deactivate scripts.
		GameObject heliTrigger = Make("HeliTrigger", null, 10, 8, 10);
		Body(heliTrigger, 3f, true);
		Add<EnemyHeliActivate>(heliTrigger);
		Add<EnemyHeliDeActivate>(heliTrigger);

		// The boats: four hovercrafts on a cycle, each with a gunner, and the two boat spawners.
		GameObject[] crafts = new GameObject[4];
		for (int i = 0; i < crafts.Length; i++)
		{
			// The crafts go to (x, z) = (-12, -8), (-12, 0), (12, -8) and (12, 0). Each spawns 2.5
			// times farther out in x, at ±30, and stands at ±12.
			float x = i < 2 ? -12 : 12, z = i % 2 == 0 ? -8 : 0;
			GameObject craft = crafts[i] = Make("PrefabHoverCraft" + (i + 1), null, x * 2.5f, 0, z);
			PatrolBoatAI patrol = Add<PatrolBoatAI>(craft);
			patrol.spawnLocation = Make("BoatSpawn" + (i + 1), null, x * 2.5f, 0, z).transform;
			patrol.standingLocation = Make("BoatStand" + (i + 1), null, x, 0, z).transform;
			patrol.faceTowards = player.transform;
			GameObject gunner = Soldier("BoatGunner" + (i + 1), out firePoint);
			// The gunner is parented first and then placed one unit above its craft in local
			// space.
			gunner.transform.parent = craft.transform;
			gunner.transform.localPosition = new Vector3(0, 1, 0);
			// Gunners stay on board, so they get no run clip.
			Clips(gunner, idle, attack, die);
			PatrolBoatEnemyAI gunnerAI = Add<PatrolBoatEnemyAI>(gunner);
			gunnerAI.idleAnimationClip = idle;
			gunnerAI.attackAnimationClip = attack;
			gunnerAI.dieAnimationClip = die;
			gunnerAI.fireClip = ai.fireClip;
			gunnerAI.bulletFirePosition = firePoint;
			gunnerAI.flame = flame;
			gunnerAI.bullet = bullet;
			// Only the first hovercraft starts active.
			if (i > 0)
				Inactive(craft);
		}
		hovercrafts.enemyBoat1 = crafts[0];
		hovercrafts.enemyBoat2 = crafts[1];
		hovercrafts.enemyBoat3 = crafts[2];
		hovercrafts.enemyBoat4 = crafts[3];
		boats.enemyPatrolBoat = patrolBoat;
		boats1.enemyPatrolBoat = patrolBoat1;
		// Side A spawns at x -40 and -50, 35 along z, and heads for targets at -20, -30 and -40,
		// 20 along z. Side B mirrors this in x, and only side B sets a spawn total.
		boats.spawnLocations = Points("BoatSpawnA", 35, -40, -50);
		boats.targetPosition = Points("BoatTargetA", 20, -20, -30, -40);
		boats.attackTarget = player.transform;
		boats.maximumBoatsAtOneTime = 2;
		boats1.spawnLocations = Points("BoatSpawnB", 35, 40, 50);
		boats1.targetPosition = Points("BoatTargetB", 20, 20, 30, 40);
		boats1.attackTarget = player.transform;
		boats1.maximumBoatsAtOneTime = 2;
		boats1.totalBoatsToSpawn = 3;

		// The deck's meshes, two materials; the sun and a shadow; the hint arrow; a smoke.
		GameObject deck = Make("Deck");
		// CombineChildren sits on the deck, whose parts below are its children.
		Add<CombineChildren>(deck);
		Material grey = Named<Material>("deck grey"), lines = Named<Material>("deck lines");
		for (int i = 0; i < 3; i++)
		{
			// The three parts sit at x 0, 2 and 4, and the last one uses the lines material.
			GameObject part = Make("DeckPart" + (i + 1), deck, i * 2, 0, 0);
			// Each part gets its own mesh: two triangles over the unit square, with all normals
			// pointing up.
			Mesh quad = Named<Mesh>("quad");
			quad.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(1, 0, 1) };
			quad.normals = new Vector3[] { Vector3.up, Vector3.up, Vector3.up, Vector3.up };
			quad.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
			quad.triangles = new int[] { 0, 2, 1, 1, 2, 3 };
			Add<MeshFilter>(part).mesh = quad;
			Add<MeshRenderer>(part).material = i == 2 ? lines : grey;
		}
		Make("SunDirection", null, 50, 100, 50, "tagSunDirection");
		GameObject shadowParent = Make("ShadowParent");
		// The shadow's parent faces along (1, 0, 1), halfway between x and z.
		shadowParent.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1));
		Add<ShadowLookAt>(Make("Shadow", shadowParent));
		moveHintArrowScript arrow = Add<moveHintArrowScript>(Make("HintArrow", null, 0, 3, 2));
		// The arrow centres on y = 3, with hight set to 2.
		arrow.yCenter = 3;
		arrow.hight = 2;
		Add<dest_smoke>(Make("Smoke", null, 5, 1, 5));
	}
}
