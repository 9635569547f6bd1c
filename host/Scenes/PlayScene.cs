using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scenes 3 "Level1" and 4 "Level2", the play levels (one builder; SpawnPoint and PlayerPosition
/// tell them apart). The HUD camera "ControllerCam" sits 1000 below the world looking along +z with
/// its buttons and texts 10 in front, so its taps never reach the world and the world camera never
/// sees the HUD. Scripts update in the order they are made, so the HUD comes first: its
/// WeaponChangeScript sets the frame's attack, reload and switch flags before the player, the
/// weapons and the zombies read them.
/// The player stands at z = -2 looking along +z (scene 3 moves him to PlayerPosition, the origin,
/// after 1 s) with a breathing sway of half a degree; under his camera hang the shop's 24 weapons
/// (each with its hands, muzzle, laser source and beam), all hidden until the loadout shows the
/// owned one. Spawn point 0 is 8 ahead of the origin and points 1-28 ring it at 20 (28 straight
/// ahead); zombies are 4 high, so the eye-level ray meets them, and stop 2.5 from the player.
/// </summary>
static class PlayScene
{
	static readonly string[] zombieStates = { "walk01", "walk02", "walk03", "walk04", "walk05", "walk06", "run",
		"attack01", "attack02", "attack03", "die01", "die02", "getHit02" };
	static readonly string[] weaponStates = { "Firing", "Reload", "weaponchange", "Breathing", "EmptyAnim", "EmptyGunAnim" };

	public static void Build()
	{
		// ---- HUD camera: buttons, texts, pause screen, loading bar ----
		Camera hudCamera = Make.Camera("ControllerCam", null, 0, -1000, 0);
		hudCamera.depth = 1;
		GameObject hud = hudCamera.gameObject;
		Transform h = hud.transform;
		hud.AddComponent<AudioSource>();
		Clips(hud.AddComponent<PlayAreaSound>()); // before the menu, whose clicks hide what it aims at
		WeaponChangeScript controls = hud.AddComponent<WeaponChangeScript>();
		ReloadProgressBar menu = hud.AddComponent<ReloadProgressBar>();
		hud.AddComponent<PlayAreaSoundManage>();
		controls.attachbtn = menu.attachbtn = Make.Button("Attack", h, 7.5f, -3.5f, 10);
		controls.reloadBtn = menu.reloadBtn = Make.Button("Reload", h, 7.5f, -1.5f, 10);
		controls.weaponchangebtn = menu.weaponchangebtn = Make.Button("WeaponChange", h, 7.5f, 0.5f, 10);
		menu.Pausebtn = Make.Button("Pause", h, -8.5f, 4.5f, 10);
		TextMesh scoreText = HudText("ScoreText", h, -6), coinText = HudText("CoinText", h, -3), ammoText = HudText("AmmoText", h, 6);
		GameObject healthBar = Picture("HealthBar", h, 0, 4.5f, 10);
		GameObject bloodScreen = Picture("BloodScreen", h, 0, 0, 15, 20);
		bloodScreen.SetActive(false);
		menu.hiddenMask = Picture("HiddenMask", h, 0, 0, 14, 20);
		menu.RadarSys = Picture("Radar", h, -7.5f, -3, 10);
		Picture("RadarTarget", menu.RadarSys.transform, 0, 0, -0.1f).AddComponent<TargetBlinking>();
		menu.LoadingBar = Picture("LoadingBar", h, 0, -3, 8);
		menu.LoadingBar.transform.localScale = menu.XFactor = new Vector3(4, 0.2f, 1);
		menu.Skull = Picture("Skull", h, -2.5f, -2.2f, 8);
		menu.progressText = Make.Text("LoadingText", h, "", 0, -2.2f, 8);
		// Pause screen (in front of the game buttons), hidden until a pause.
		menu.ResumeScreen = Make.Obj("ResumeScreen", h, 0, 0, 9);
		Transform pause = menu.ResumeScreen.transform;
		menu.ResumeScreen.AddComponent<DisableRadar>().Radar = menu.RadarSys;
		string[] resumeButtons = { "ResumePlay", "ResumeReplay", "ResumeHome", "ResumeSound" };
		for (int i = 0; i < resumeButtons.Length; i++)
			Make.Button(resumeButtons[i], pause, -3 + 2 * i, 0, 0);
		menu.Soundbtn = pause.Find("ResumeSound").gameObject;
		PlayAreaSoundMatChange soundMat = menu.Soundbtn.AddComponent<PlayAreaSoundMatChange>();
		soundMat.MusicOnMat = Make.Mat("MusicOn");
		soundMat.MusicOffMat = Make.Mat("MusicOff");
		Make.Text("GamePaused", pause, "GAME PAUSED", 0, 2, 0).gameObject.AddComponent<GamePauseLableBlink>().ResumeScreen = menu.ResumeScreen;
		menu.ResumeScreen.SetActive(false);

		// ---- twin sticks (positions in viewport units) ----
		GameObject sticks = Make.Obj("SimpleMobileControls");
		MobileJoystick joystick = sticks.AddComponent<MobileJoystick>();
		joystick.movementbg = Picture("MovementBG", sticks.transform);
		joystick.movementjoystick = Picture("MovementStick", sticks.transform);
		joystick.rotationbg = Picture("RotationBG", sticks.transform);
		joystick.rotationjoystick = Picture("RotationStick", sticks.transform);
		joystick.rotationjoystick.AddComponent<RotateJoy>();

		// ---- the player ----
		GameObject player = Make.Obj("Player", null, 0, 0, -2);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		PlayerMovementByKey movement = player.AddComponent<PlayerMovementByKey>();
		movement.speed = 5;
		movement.gravity = 1;
		PlayerHealth health = Clips(player.AddComponent<PlayerHealth>());
		health.PlayerHealthBar = healthBar;
		health.PlayerBloodScreen = bloodScreen;
		health.HiddenMask = menu.hiddenMask;
		health.XFactor = new Vector3(0, 0.3f, 1);
		ScoreScript score = Clips(player.AddComponent<ScoreScript>());
		score.ScoreText = scoreText;
		score.CoinText = coinText;
		Clips(player.AddComponent<BulletManagement>()).AmmoText = Make.Text("BulletText", player.transform, "", 0, 0.5f, 0);
		player.AddComponent<PlayerBreathing>().force = 0.2f;

		Camera camera = Make.Camera("Main Camera", player.transform, 0, 1.6f, 0, "MainCamera");
		Transform c = camera.transform;
		controls.PlayerToSendMessage = camera.gameObject;
		camera.gameObject.AddComponent<TouchRotat>();
		camera.gameObject.AddComponent<RotateWithMouse>().cameraTm = c;
		Firing firing = Clips(camera.gameObject.AddComponent<Firing>());
		firing.Player = player;
		firing.hitDust = Picture("HitDust", c);
		firing.PistolDamageParticle = Picture("PistolDamageParticle", c);
		firing.hitDust.SetActive(false);
		firing.PistolDamageParticle.SetActive(false);
		Picture("CrossHair", c, 0, 0, 2).AddComponent<crossHair>().CrossHair = c.Find("CrossHair").gameObject;

		// The laser line drawn on each shot from the active weapon's LaserSource to a point ahead.
		GameObject laser = Make.Obj("Laser", c);
		Linerend line = laser.AddComponent<Linerend>();
		line.LineR = laser.AddComponent<LineRenderer>();
		line.LineR.enabled = false;
		line.Dest = Make.Obj("LaserTarget", c, 0, 0, 100);
		line.LaserMat = Mats("Laser1000", "Laser700", "Laser600", "Laser500");

		// The loadout: the shop's 24 weapons, all hidden until WeaponInventoryAndSwitch picks the owned ones.
		GameObject loadout = Make.Obj("Weapons", c, 0.3f, -0.3f, 0.6f);
		WeaponInventoryAndSwitch inventory = loadout.AddComponent<WeaponInventoryAndSwitch>();
		controls.RefWeapChange = loadout;
		for (int i = 0; i < ShopScene.Names.Length; i++)
		{
			GameObject weapon = Picture(ShopScene.Names[i], loadout.transform);
			weapon.tag = ShopScene.Tags[i];
			weapon.AddComponent<AudioSource>();
			Make.Anim(weapon, weaponStates);
			WeaponBullets bullets = Clips(weapon.AddComponent<WeaponBullets>());
			bullets.CurrentWeaponBulletSet = ammoText;
			bullets.LaserGO = laser;
			bullets.AutoReloadGO = controls.reloadBtn;
			bullets.MuzzleGO = Picture("Muzzle", weapon.transform, 0, 0, 0.5f);
			bullets.MuzzleGO.SetActive(false);
			weapon.AddComponent<temp2>().ControllerScript = hud;
			GameObject hands = Make.Obj("Hands", weapon.transform);
			Make.Anim(hands, weaponStates);
			hands.AddComponent<temp3>();
			hands.AddComponent<animationTesting>();
			weapon.AddComponent<GunShake>();
			weapon.AddComponent<GunReload>().controller = hud;
			weapon.AddComponent<MuzzuleEffect>().MuzzleGameObject = bullets.MuzzleGO;
			weapon.AddComponent<WeaponMeterial>().WeaponMaterialSet = Mats("Pistol", "MachineGun", "Revolver");
			Make.Obj("LaserSource", weapon.transform, 0, 0, 0.5f).tag = weapon.tag;
			GameObject beam = Make.Obj("LaserBeam", weapon.transform, 0, 0, 0.5f);
			beam.AddComponent<LaserEffect>().DrawLine = beam.AddComponent<LineRenderer>();
			beam.SetActive(false);
			LaserActivation activation = weapon.AddComponent<LaserActivation>();
			activation.Muzzle = bullets.MuzzleGO;
			activation.Laser = beam;
			weapon.SetActive(false);
			inventory.WeaponList.Add(weapon);
		}

		// ---- zombies, spawn points, objectives ----
		GameObject spawner = Make.Obj("ZombieSpawnPoints");
		SpawnPoint spawn = spawner.AddComponent<SpawnPoint>();
		spawn.SpawnPointSet = new GameObject[29];
		for (int i = 0; i < 29; i++)
		{
			float a = i * 360f / 28 * Mathf.Deg2Rad, r = i == 0 ? 8 : 20;
			spawn.SpawnPointSet[i] = Make.Obj("SpawnPoint" + i, spawner.transform, r * Mathf.Sin(a), 0, r * Mathf.Cos(a));
		}
		GameObject zombies = Make.Obj("Zombies");
		spawn.ZombiesSet = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			GameObject zombie = Make.Obj("00" + (i % 6 + 1) + "Zombie", zombies.transform);
			zombie.tag = "Zomby";
			zombie.transform.localScale = new Vector3(1, 4, 1);
			zombie.AddComponent<AudioSource>();
			Make.Anim(zombie, zombieStates);
			NavMeshAgent agent = zombie.AddComponent<NavMeshAgent>();
			agent.stoppingDistance = 2.5f;
			zombie.AddComponent<CapsuleCollider>();
			zombie.AddComponent<ZombieAI>().Agent = agent;
			zombie.AddComponent<ZombieAnimation>().Distance = 9999; // far away until its first check
			ZombyDamegeR damage = zombie.AddComponent<ZombyDamegeR>();
			damage.ZombiesHealth = 10;
			damage.ZombieSpot = Picture("ZombieSpot", zombie.transform, 0, 0.6f, 0);
			damage.ZombiesTracker = spawner;
			Clips(zombie.AddComponent<ZombiesSound>());
			zombie.SetActive(false);
			spawn.ZombiesSet[i] = zombie;
		}
		GameObject objectives = Make.Obj("Objectives");
		spawn.objectives = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject objective = Picture("Objective" + (i + 1), objectives.transform);
			objective.AddComponent<BoxCollider>().isTrigger = true;
			ObjectiveEffect effect = objective.AddComponent<ObjectiveEffect>();
			effect.rotationSpeed = 90;
			effect.RespawnPosGO = spawner;
			effect.ObjectiveSpot = Picture("ObjectiveSpot", objective.transform, 0, 1, 0);
			objective.SetActive(false);
			spawn.objectives[i] = objective;
		}

		// ---- pickups: two groups of a coin and a coin cube, each brought back by its HealthPrefab ----
		GameObject[] groups = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject group = groups[i] = Make.Obj(i == 0 ? "Pickups" : "Pickups2", null, 4 - 8 * i, 0, 0);
			HealthPrefab prefab = group.AddComponent<HealthPrefab>();
			CoinRotate coin = Pickup("Coin", group.transform, 0).AddComponent<CoinRotate>();
			coin.Player = player;
			coin.rotationSpeed = 90;
			(prefab.CoinCube = coin.gameObject).AddComponent<GotCoins>();
			CubeRotate cube = Pickup("HealthCube", group.transform, 3).AddComponent<CubeRotate>();
			cube.Player = player;
			cube.rotationSpeed = 90;
			(prefab.CoinCube2 = cube.gameObject).AddComponent<GotHealth>();
		}

		// ---- effect pools: the prefabs are hidden templates ----
		GameObject blood = Make.Obj("BloodPool");
		blood.AddComponent<TheGamePoolManager>().TheObjectPrefabs.Add(Template("BloodSplash.01"));
		firing.bloodParticleGP = blood;
		blood.AddComponent<TestThePool>();
		GameObject dust = Make.Obj("DustPool");
		dust.AddComponent<DustPoolManager>().TheObjectPrefabs.Add(Template("Dust"));
		firing.dustParticleGP = dust;
		dust.AddComponent<DustPoolTesting>();

		// ---- level props ----
		Make.Button("Wall", null, 0, 0, 30).transform.localScale = new Vector3(60, 40, 1);
		Picture("Door", null, 0, 0, -14).AddComponent<OpenDoor>(); // finds the player by its tag
		GameObject fence = Make.Button("Fence", null, -15, 0, -15);
		fence.AddComponent<ColliderOff>().MinDiatance = 100;
		Make.Obj("PlayerPosition").AddComponent<PlayerPosition>();
		GameObject ads = Make.Obj("Ads");
		ads.AddComponent<AndroidAdmob>();
		ads.AddComponent<LevelManager>();
		GameObject light = Make.Obj("Dlight");

		// Debug key L: reloads scene 3 keeping these; it sits on the kept HUD camera so its ResumePlay comes.
		SceneTemp temp = hud.AddComponent<SceneTemp>();
		temp.Coin = groups[0];
		temp.Coin2 = groups[1];
		temp.ControllerCam = hud;
		temp.Objectives = objectives;
		temp.Dlight = light;
		temp.Player = player;
		temp.SimpleMobileControls = sticks;
		temp.ZombieSpawnPoints = spawner;
		temp.ZombiesSet = zombies;
	}

	/// <summary>Fills every AudioClip field of the script with a placeholder clip named as the field.</summary>
	static T Clips<T>(T script)
	{
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, Make.Clip(field.Name));
		return script;
	}

	static Material[] Mats(params string[] names) { return names.Select(Make.Mat).ToArray(); }

	/// <summary>A blank picture; size scales it as a screen-wide panel.</summary>
	static GameObject Picture(string name, Transform parent, float x = 0, float y = 0, float z = 0, float size = 1)
	{
		GameObject go = Make.Picture(name, parent, x, y, z);
		if (size != 1)
			go.transform.localScale = new Vector3(size, size * 0.6f, 1);
		return go;
	}

	static TextMesh HudText(string name, Transform hud, float x)
	{
		TextMesh text = Make.Text(name, hud, "", x, 4.5f, 10);
		text.fontSize = 50;
		text.gameObject.AddComponent<TextMeshPatcherForAllScreens>();
		return text;
	}

	/// <summary>A pickup on the ground: a trigger box the player's controller walks into.</summary>
	static GameObject Pickup(string name, Transform group, float z)
	{
		GameObject go = Picture(name, group, 0, 0, z);
		go.AddComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>A hidden prefab template for a pool.</summary>
	static GameObject Template(string name)
	{
		GameObject go = Picture(name, null, 0, -50, 0);
		go.SetActive(false);
		return go;
	}
}
