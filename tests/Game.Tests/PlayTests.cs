/*
 * Drives play levels 3 and 4 through scripted commands and checks the loadout, firing and reload,
 * hits, zombie waves, health, coins, controls, pause, and the weapon and wave rules. Each test
 * starts with Level, which opens a run with Play.Run, closes the start alert, and writes the
 * WeaponSaved and CoinEarned prefs before it loads the level. Later steps go through Play.Go. The
 * asserts read either the returned log or live objects, which the small helpers find by name in
 * Engine.Objects. Several tests set static game state (ZombiesKilled, NewZombieSpawn,
 * CurrentWEaponTag) directly to reach a case without playing up to it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The play levels (scenes 3 and 4), then the rules they rest on.
/// </summary>
public class PlayTests
{
	/// <summary>A player who closed the start alert and holds the shop's saves enters a play level.</summary>
	static string Level(string weapons = "4SmallGun01#", int level = 3, int coins = 0)
	{
		Play.Run("wait 2", "click PRIDALINStartAlert_No_Btn");
		// The prefs are written after the alert is closed and before the load command, so the
		// level starts from these saves.
		PlayerPrefs.SetString("WeaponSaved", weapons);
		PlayerPrefs.SetInt("CoinEarned", coins);
		// The half-second wait lets the level start before the caller looks at it, and the load's
		// log is returned for tests that check start-up output.
		return Play.Go("load " + level, "wait 0.5");
	}

	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test at the lookup;
	/// among duplicates, the first in Engine.Objects wins.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Objects.First(g => g.name == name); }
	static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	static string Text(string name) { return Get<TextMesh>(name).text; }
	/// <summary>
	/// Zombies are addressed by their index in the spawner's ZombiesSet; Zombie(0) is the one the
	/// default view hits in the firing tests below.
	/// </summary>
	static GameObject Zombie(int i) { return Get<SpawnPoint>("ZombieSpawnPoints").ZombiesSet[i]; }
	/// <summary>
	/// A zombie counts as dead once its capsule collider is off, and that is what these tests read
	/// rather than a health value.
	/// </summary>
	static bool Dead(int i) { return !Zombie(i).GetComponent<CapsuleCollider>().enabled; }
	static GameObject Player { get { return Obj("Player"); } }
	static PlayerHealth Health { get { return Player.GetComponent<PlayerHealth>(); } }
	/// <summary>
	/// Names of the active children of any object named Weapons, which is the gun in hand.
	/// </summary>
	static string[] Armed { get { return Engine.Objects.Where(g => g.transform.parent != null && g.transform.parent.name == "Weapons" && g.activeSelf).Select(g => g.name).ToArray(); } }
	static int Count(string name, bool active) { return Engine.Objects.Count(g => g.name == name && g.activeSelf == active); }
	/// <summary>
	/// Maps the 0..360 Euler x to -180..180, so a small upward tilt reads negative: 359 becomes
	/// (539 % 360) - 180 = -1.
	/// </summary>
	static float Pitch(GameObject go) { return (go.transform.localEulerAngles.x + 180) % 360 - 180; }
	/// <summary>
	/// Each Space press fires one shot, and the log of all the shots is returned.
	/// </summary>
	static string Shots(int count) { return Play.Go(Enumerable.Repeat("key Space", count).ToArray()); }
	static string Tap(string name)
	{
		// Projects the object's world position through ControllerCam to screen pixels so the tap
		// lands on it; the coordinates are truncated to whole pixels.
		Vector3 at = Get<Camera>("ControllerCam").WorldToScreenPoint(Obj(name).transform.position);
		return Play.Go("tap " + (int)at.x + " " + (int)at.y);
	}
	/// <summary>A swipe on the right half turns the view about 38 degrees right, off the zombies' line to the wall.</summary>
	const string TurnToWall = "swipe 420 240 800 240 0.5";

	[Fact]
	public void SavedWeaponsAreTheLoadoutAndSwitchInTurn()
	{
		// The full menu path with nothing saved: the inventory click buys the first showcase
		// weapon, so the loadout holds only 4SmallGun01.
		string shop = Play.Run("wait 2", "click PRIDALINStartAlert_No_Btn", "click Start", "wait 2", "click inventory", "click LetsKill", "wait 1.5");
		Assert.Contains("Scene 3 Level1 loaded", shop);
		Assert.Equal(new[] { "4SmallGun01" }, Armed);

		Level("4SmallGun01#3ShotGun01#");
		// With two saved weapons, the last one in the string is the one in hand at start.
		Assert.Equal(new[] { "3ShotGun01" }, Armed);
		// The weapon tag is the shop price of the gun in hand: 600 for the shotgun, 500 for the
		// small gun.
		Assert.Equal("600Coins", WeaponInventoryAndSwitch.CurrentWEaponTag);
		Assert.Contains("Sound: WeaponChangeSound", Play.Go("click WeaponChange", "wait 0.5"));
		Assert.Equal(new[] { "4SmallGun01" }, Armed);
		Assert.Equal("500Coins", WeaponInventoryAndSwitch.CurrentWEaponTag);
		// Q does what the WeaponChange button does; with two weapons it goes back to the other
		// one.
		Play.Go("key Q", "wait 0.5");
		Assert.Equal(new[] { "3ShotGun01" }, Armed);
	}

	[Fact]
	public void EachShotTakesARoundAndReloadRefills()
	{
		Level();
		GameObject gun = Obj("4SmallGun01");
		string shot = Play.Go("click Attack");
		Assert.Contains("Sound: AttackSound", shot);
		Assert.Contains("Sound: RevolverFire", shot);
		Assert.Contains("Animation: 4SmallGun01 Firing", shot);
		// The small gun's magazine holds 6 (see the theory below), so one shot leaves 5.
		Assert.Equal("5", Text("AmmoText"));
		Assert.True(gun.GetComponent<Animation>().IsPlaying("Firing"));
		Assert.True(Get<LineRenderer>("Laser").enabled);
		Assert.True(Pitch(gun) < -0.5f); // the recoil kicks it up
		Play.Go("wait 1");
		// After a second the recoil has eased back to level, to two decimal places.
		Assert.Equal(0, Pitch(gun), 2);
		string reload = Play.Go("click Reload", "wait 0.7");
		Assert.Contains("Sound: WeaponReloadSound", reload);
		Assert.Contains("Sound: ReloadRevolver", reload);
		Assert.True(gun.GetComponent<Animation>().IsPlaying("Reload"));
		Assert.Equal("6", Text("AmmoText"));
		Assert.DoesNotContain("receiver", shot + reload);
	}

	[Fact]
	public void AZombieHitBleedsAndScoresAnyOtherHitRaisesDust()
	{
		Level();
		Play.Go("click Attack");
		// One hit on a zombie adds 10 to the score.
		Assert.Equal("Score: 10", Text("ScoreText"));
		Assert.True(Zombie(0).GetComponent<Animation>().IsPlaying("getHit02"));
		GameObject blood = Engine.Objects.Single(g => g.name == "BloodSplash.01" && g.activeSelf);
		// The blood splash is placed on the hit point, and that point lies half a unit in front of
		// the zombie on z.
		Assert.True(Vector3.Distance(blood.transform.position, Firing.NewHitPoint) < 0.01f);
		Assert.Equal(Zombie(0).transform.position.z - 0.5f, Firing.NewHitPoint.z, 2);
		Assert.Contains("picture BloodSplash.01 ", Play.Go("show"));
		Assert.DoesNotContain("picture BloodSplash.01 ", Play.Go("wait 1.4", "show")); // back in its pool

		// After the turn, a shot hits no zombie: the score stays at 10, and a dust effect appears
		// at the wall's hit point, at z 29.5.
		Play.Go(TurnToWall, "click Attack");
		Assert.Equal("Score: 10", Text("ScoreText"));
		GameObject dust = Engine.Objects.Single(g => g.name == "Dust" && g.activeSelf);
		Assert.Equal(29.5f, dust.transform.position.z, 2);
	}

	[Fact]
	public void ZombiesComeInWavesWalkUpAndAttack()
	{
		Level();
		// At start, only zombies 0, 2 and 4 of the twelve are active.
		Assert.Equal(new[] { 0, 2, 4 }, Enumerable.Range(0, 12).Where(i => Zombie(i).activeSelf));
		Assert.Equal(new Vector3(0, 0, 20), Zombie(2).transform.position);
		float before = Health.health;
		Assert.Equal(10, before); // as it starts: no zombie has reached the player yet
		// Five seconds are enough for the first zombie to walk within 2.6 units of the player and
		// strike.
		string attack = Play.Go("wait 5");
		Assert.True(Vector3.Distance(Zombie(0).transform.position, Player.transform.position) < 2.6f);
		Assert.Contains("Sound: ZombieAttackSound", attack);
		Assert.Contains("Sound: ZombieAttackedSound", attack);
		Assert.True(Health.health < before);
	}

	[Fact]
	public void AHitFlashesAndGrowsTheBarAPickupHealsAndDeathEndsTheGame()
	{
		Level();
		float health = Health.health;
		// Steps in 20 ms waits, up to 250 of them (5 s), until the first blow lands, so the frame
		// just after the hit is the one inspected.
		for (int i = 0; i < 250 && Health.health == health; i++)
			Play.Go("wait 0.02");
		// A zombie blow takes exactly 1 health.
		Assert.Equal(health - 1, Health.health);
		Assert.True(Obj("BloodScreen").activeSelf);
		Play.Go("wait 0.6");
		Assert.False(Obj("BloodScreen").activeSelf);
		// The bar's x scale is the share of the 50 maximum that is lost: at 9 health it is 1 -
		// 9/50 = 0.82.
		Assert.Equal(1 - Health.health / 50, Obj("HealthBar").transform.localScale.x, 3);

		GameObject objective = Obj("Objective1");
		// Moving the pickup onto the player triggers it without walking there.
		objective.transform.position = Player.transform.position;
		health = Health.health;
		Assert.Contains("Sound: PlayerHealthSound", Play.Go("wait 0.1"));
		Assert.False(objective.activeSelf);
		// The pickup heals 10, and it is active again about a second later.
		Assert.Equal(health + 10, Health.health);
		Play.Go("wait 1.1");
		Assert.True(objective.activeSelf);

		// With no more defence, the zombies wear the health down within 30 seconds and game over
		// loads; the one hit scored earlier shows as 10.
		string end = Play.Go("click Attack", "wait 30");
		Assert.Contains("Scene 5 GameOver loaded", end);
		Assert.Contains("10", Text("FinalScore"));
	}

	[Fact]
	public void SavedCoinsShowAndACoinPickupAddsTen()
	{
		Level(coins: 100);
		Assert.Equal("100", Text("CoinText"));
		// The pause lets the level settle, then holding D for 0.7 s carries the player into the
		// coin.
		string pickup = Play.Go("wait 0.5", "hold D 0.7");
		Assert.Contains("Sound: CoinSound", pickup);
		Assert.Equal("110", Text("CoinText"));
		// The coin stays active after it is picked up.
		Assert.True(Obj("Coin").activeSelf);
	}

	[Fact]
	public void KeysMoveTouchAndMouseTurnSticksGiveOffsets()
	{
		Level();
		Assert.Equal(new Vector3(800, 480, 0), Obj("CrossHair").transform.localPosition); // screen width, height
		Play.Go("wait 0.6", "hold W 1");
		// A one-second hold of W moves the player between 4 and 6 units on z.
		Assert.InRange(Player.transform.position.z, 4, 6);
		Transform view = Obj("Main Camera").transform;
		// Vertical swipes pitch the main camera: from y 100 to 460 it leaves 340.1 (that is,
		// -19.9), and the longer swipe down leaves 24.9, both read to one decimal.
		Play.Go("swipe 600 100 600 460 0.5");
		Assert.Equal(340.1f, view.localEulerAngles.x, 1);
		Play.Go("swipe 600 460 600 0 1");
		Assert.Equal(24.9f, view.localEulerAngles.x, 1);
		float yaw = view.localEulerAngles.y;
		// A mouse drag on the left half also changes the view's yaw.
		Play.Go("drag 100 240 300 240 0.5");
		Assert.NotEqual(yaw, view.localEulerAngles.y);
		Vector3 stick = Obj("MovementStick").transform.position - Obj("MovementBG").transform.position;
		Assert.Equal(0.1f, stick.magnitude, 3); // a quarter screen's drag, held to the stick's reach
	}

	[Fact]
	public void PauseStopsTimeResumePlayReplayAndHome()
	{
		Level();
		// Escape pauses the game: time stops, the resume screen shows, and the radar and pause
		// button are hidden.
		Play.Go("key Escape");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("ResumeScreen").activeSelf);
		Assert.True(Get<Renderer>("GamePaused").enabled);
		Assert.False(Obj("Radar").activeSelf);
		Assert.False(Obj("Pause").activeSelf);
		Assert.Contains("Sound: Click", Play.Go("click ResumePlay"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Obj("Radar").activeSelf);
		Assert.False(Obj("ResumeScreen").activeSelf);

		// ResumeSound mutes all audio through AudioListener.volume and swaps its material to
		// MusicOff.
		Play.Go("click Pause", "wait 0.2", "click ResumeSound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("MusicOff", Get<Renderer>("ResumeSound").sharedMaterial.name);
		// Replay from level 3 first shows the loading bar at 23%; scene 4 has loaded a tenth of a
		// second later.
		Play.Go("click ResumeReplay");
		Assert.Equal("Loading: 23%", Text("LoadingText"));
		Assert.True(Obj("LoadingBar").activeSelf);
		Assert.Contains("Scene 4 Level2 loaded", Play.Go("wait 0.1"));
		// Home is reached from a second pause, inside the replayed level.
		string home = Play.Go("wait 0.5", "key Escape", "click ResumeHome", "wait 0.5");
		Assert.Contains("Scene 1 Home loaded", home);
	}

	[Fact]
	public void LevelPropsDoWhatTheirCommentsSay()
	{
		// With two saved weapons the rifle, saved last, is in hand at start, and the switch later
		// has the small gun to go to.
		string start = Level("4SmallGun01#1AssaultRifle01#");
		Assert.Contains("AdMob: banner shown", start);
		Assert.Contains("Ads: interstitial shown", start);
		// The laser material is named after the gun's price: 1000 for the rifle, 500 after the
		// switch to the small gun.
		Assert.Equal("Laser1000", Get<LineRenderer>("Laser").sharedMaterial.name);
		Assert.Equal(20, Get<TextMesh>("ScoreText").fontSize);
		Assert.InRange(Obj("Coin").transform.localPosition.y, 0.25f, 0.35f);
		// The player starts at z -2; within the next 0.75 s the radar target blinks on and off and
		// the player is moved to the origin.
		Assert.Equal(new Vector3(0, 0, -2), Player.transform.position);
		Play.Go("wait 0.25");
		Assert.True(Get<Renderer>("RadarTarget").enabled);
		Play.Go("wait 0.5");
		Assert.False(Get<Renderer>("RadarTarget").enabled);
		Assert.Equal(Vector3.zero, Player.transform.position);
		Assert.False(Get<Collider>("Fence").enabled);
		Transform door = Obj("Door").transform;
		Assert.Equal(0, door.eulerAngles.y);
		// A shot activates a LaserBeam object somewhere in the hierarchy.
		Play.Go("click Attack");
		Assert.Contains(Engine.Objects, g => g.name == "LaserBeam" && g.activeInHierarchy);
		Assert.Contains("Revolver", Play.Go("click WeaponChange", "wait 0.6"));
		Assert.Equal("Laser500", Get<LineRenderer>("Laser").sharedMaterial.name);
		Assert.Equal("Revolver", Get<Renderer>("1AssaultRifle01").sharedMaterial.name); // the gun in hand at the switch
		// The door is still at 0 degrees after the first backward hold and turns to 30 only after
		// the second.
		Play.Go("hold S 0.6", "wait 0.5");
		Assert.Equal(0, door.eulerAngles.y);
		Play.Go("hold S 0.6", "wait 0.5");
		Assert.Equal(30, door.eulerAngles.y, 1);

		// Level 4 starts at z -2 as well but, unlike level 3, keeps the player there after 0.6 s
		// more.
		Level(level: 4);
		Play.Go("wait 0.6");
		Assert.Equal(new Vector3(0, 0, -2), Player.transform.position);
	}

	[Theory]
	[InlineData("4SmallGun01", 6, 5)]
	[InlineData("3ShotGun01", 12, 4)]
	[InlineData("2MachineGun01", 20, 3)]
	[InlineData("1AssaultRifle01", 30, 2)]
	public void MagazineAndDamageFollowTheWeaponTagAndAnEmptyGunReloadsItself(string weapon, int magazine, int hitsToKill)
	{
		// Magazine size and the hits a kill needs follow the weapon, from 6 and 5 for the small
		// gun to 30 and 2 for the rifle.
		Level(weapon + "#");
		Assert.Equal(magazine.ToString(), Text("AmmoText"));
		// One hit short of the kill leaves zombie 0 alive, and the next one kills it.
		Shots(hitsToKill - 1);
		Assert.False(Dead(0));
		Shots(1);
		Assert.True(Dead(0));
		// The rest of the magazine is fired off, for the shotgun 12 - 4 = 8 more shots; at zero
		// CanFire is false, and within 0.8 s the gun refills without a reload click.
		Shots(magazine - hitsToKill);
		Assert.Equal("0", Text("AmmoText"));
		Assert.False(WeaponBullets.CanFire);
		Play.Go("wait 0.8");
		Assert.Equal(magazine.ToString(), Text("AmmoText"));
	}

	[Fact]
	public void AnotherWeaponTagScoresButDoesNoDamage()
	{
		Level();
		// A tag that matches no price still scores 10 but sets off no hit reaction.
		WeaponInventoryAndSwitch.CurrentWEaponTag = "Untagged";
		Play.Go("click Attack");
		Assert.Equal("Score: 10", Text("ScoreText"));
		Assert.False(Zombie(0).GetComponent<Animation>().IsPlaying("getHit02"));
	}

	[Fact]
	public void WavesComeAtExactKillCountsAndTheCountWrapsFrom62To52()
	{
		Level();
		// For each kill count the wave flag is raised and one frame is run. Only at 4 does the
		// flag stay up; every other count consumes it.
		foreach (int kills in new[] { 3, 4, 7, 12, 18, 25, 33, 42, 52 })
		{
			ZombyDamegeR.ZombiesKilled = kills;
			SpawnPoint.NewZombieSpawn = true;
			Play.Go("wait 0.02");
			Assert.Equal(kills == 4, SpawnPoint.NewZombieSpawn);
		}
		// After those waves the last zombie, index 11, is active.
		Assert.True(Zombie(11).activeSelf);

		Level("1AssaultRifle01#");
		// From 61 kills, two rifle shots kill one zombie. Three seconds later the kill counts,
		// which would make 62, and the count wraps back to 52.
		ZombyDamegeR.ZombiesKilled = 61;
		Shots(2);
		Play.Go("wait 3.1");
		Assert.Equal(52, ZombyDamegeR.ZombiesKilled);
		// After the wrap the wave flag is down and 10 of the 12 zombies are active.
		Assert.False(SpawnPoint.NewZombieSpawn);
		Assert.Equal(10, Enumerable.Range(0, 12).Count(i => Zombie(i).activeSelf));
	}

	[Fact]
	public void AKilledZombieDiesCountsAfterThreeSecondsAndComesBackFiveTougher()
	{
		Level("1AssaultRifle01#");
		// Two rifle shots kill zombie 0: its collider goes off and die01 plays at once.
		string death = Shots(2);
		Assert.True(Dead(0));
		Assert.True(Zombie(0).GetComponent<Animation>().IsPlaying("die01"));
		Assert.Contains("Sound: ZombieDeathSound", death);
		// The kill counts only after three seconds: the count is still 0 at 2.5 s, 1 at 3 s, and
		// by then the zombie is inactive.
		Play.Go("wait 2.5");
		Assert.Equal(0, ZombyDamegeR.ZombiesKilled);
		Play.Go("wait 0.5");
		Assert.Equal(1, ZombyDamegeR.ZombiesKilled);
		Assert.False(Zombie(0).activeSelf);
		// Setting the count to 12 brings zombie 0 back at SpawnPoint12 with ZombiesHealth 15.
		ZombyDamegeR.ZombiesKilled = 12;
		Play.Go("wait 0.02");
		Assert.True(Zombie(0).activeSelf);
		Assert.Equal(Obj("SpawnPoint12").transform.position, Zombie(0).transform.position);
		Assert.Equal(15, Zombie(0).GetComponent<ZombyDamegeR>().ZombiesHealth);
		Health.health = 50; // the whole wave walks up and strikes
		// Waits up to 10 s in 20 ms steps for zombie 0 to come within 2.6 units.
		for (int i = 0; i < 500 && Vector3.Distance(Zombie(0).transform.position, Player.transform.position) > 2.6f; i++)
			Play.Go("wait 0.02");
		Assert.True(Vector3.Distance(Zombie(0).transform.position, Player.transform.position) < 2.6f);
		// 12 * 360 / 28 gives a yaw of about 154.3 degrees.
		Obj("Main Camera").transform.eulerAngles = new Vector3(0, 12 * 360f / 28, 0); // face spawn point 12
		// With 15 health the rifle now needs three hits: after two the zombie only flinches.
		Shots(2);
		Assert.True(Zombie(0).GetComponent<Animation>().IsPlaying("getHit02"));
		Assert.False(Dead(0));
		Shots(1);
		Assert.True(Dead(0));
	}

	[Fact]
	public void HealthStopsAt50AndAHitThatTakesItToZeroEndsTheGame()
	{
		Level();
		// 45 + 10 is capped at 50.
		Health.health = 45;
		Player.SendMessage("HealthRecieved", 10);
		Assert.Equal(50, Health.health);
		// A blow that takes health from 1 to 0 loads game over on the next frame.
		Health.health = 1;
		Player.SendMessage("PlayerDamegeRecieved", 1);
		Assert.Contains("Scene 5 GameOver loaded", Play.Go("wait 0.02"));
	}

	[Fact]
	public void PauseBlocksTheHudAndResumeRestoresIt()
	{
		Level();
		// While the game is paused, Attack is not clickable, taps on the attack and reload spots
		// do nothing, and the ammo stays at 6.
		Play.Go("key Escape");
		Assert.Contains("no clickable Attack", Play.Go("click Attack"));
		Assert.DoesNotContain("AttackSound", Tap("Attack") + Tap("Reload"));
		Assert.Equal("6", Text("AmmoText"));
		// A second Escape resumes the game, and the first shot then brings the count to 5.
		Play.Go("key Escape");
		Assert.Contains("AttackSound", Play.Go("click Attack"));
		Assert.Equal("5", Text("AmmoText"));
	}

	[Fact]
	public void TheDustPoolGrowsOnDemandAndEveryDustComesBack()
	{
		Level("1AssaultRifle01#");
		// Six shots in a second take the five pooled dusts and one made on demand; all come back.
		Play.Go(TurnToWall, "wait 2");
		Shots(6);
		Assert.Equal(6, Count("Dust", true));
		Play.Go("wait 2.5");
		// After 2.5 s every dust is back in storage.
		Assert.Equal(0, Count("Dust", true));
		Shots(6);
		Assert.Equal(6, Count("Dust", true));
		// After the second volley there are seven dust objects in all: six active and one stored.
		Assert.Equal(1, Count("Dust", false));
	}
}
