/*
 * Runs the sandbox, scene 7, to check its effect pools, the encrypted prefs round trip and its
 * debug keys, then tests the pool and tamper-check rules one at a time. Sandbox opens a run,
 * closes the start alert and loads the scene before the test's own commands. The encrypted tests
 * instead use Play.RunWith with a prefs file of their own, so a second run reads what the first
 * one wrote. Count looks only at root objects, split by their active flag, so a pool's stored
 * copies and the ones it has handed out are counted apart.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene 7, the sandbox: effect pools, the encrypted prefs check and the debug keys, then the rules
/// of the pools and of the encrypted check.
/// </summary>
public class SandboxTests
{
	/// <summary>Live root objects of that name, active or stored (inactive).</summary>
	static int Count(string name, bool active)
	{
		return Engine.Objects.Count(o => o.name == name && o.transform.parent == null && o.activeSelf == active);
	}

	/// <summary>A fresh run: the start alert closed (it holds InputX), scene 7 loaded and started, then the commands.</summary>
	static string Sandbox(params string[] commands)
	{
		// The 0.1 s wait lets the scene start before the test's commands run.
		return Play.Run(new[] { "wait 2", "click PRIDALINStartAlert_No_Btn", "load 7", "wait 0.1" }.Concat(commands).ToArray());
	}

	/// <summary>A new prefs file in the temp folder, as Play.Run makes one.</summary>
	static string PrefsFile() { return Path.Combine(Path.GetTempPath(), "sandbox-" + Guid.NewGuid().ToString("N") + ".prefs"); }

	static bool Exists(string name)
	{
		return Engine.Objects.Any(o => o.name == name);
	}

	[Fact]
	public void PoolsHandOutObjectsAndEffectsEndThemselves()
	{
		string log = Sandbox("key A", "key A", "key A", "key B");
		Assert.Contains("Counter1", log);
		Assert.Contains("Counter6", log); // DustPool01 steps on from slot 5 while its slot is active
		Assert.Contains("Counter7", log);
		Assert.DoesNotContain("Counter8", log);
		Assert.DoesNotContain("Exception", log);
		// Three A presses leave three orbs out, and B takes one debris out of fourteen.
		Assert.Equal(3, Count("Orb(Clone)", true));
		Assert.Equal(1, Count("Debris", true));
		Assert.Equal(13, Count("Debris", false));
		Assert.NotNull(GameObject.Find("FxBurst"));
		// After three seconds the burst objects have destroyed themselves. FxFade still exists but
		// is inactive, since Find skips inactive objects, and FxKeep stays active.
		Play.Go("wait 3");
		Assert.False(Exists("FxBurst") || Exists("FxRoot"));
		Assert.True(Exists("FxFade") && GameObject.Find("FxFade") == null);
		Assert.NotNull(GameObject.Find("FxKeep"));

		Engine.Objects.First(o => o.name == "Dust7").SetActive(true); // every slot active: A stops at the last one
		// With every slot taken, two more A presses neither pass Counter7 nor throw.
		log = Play.Go("key A", "key A");
		Assert.DoesNotContain("Counter8", log);
		Assert.DoesNotContain("Exception", log);
	}

	[Fact]
	public void AWriteRunSavesTheValuesAndARunWithTheSamePrefsPrintsThem()
	{
		string prefs = PrefsFile();
		// The first run has nothing to print yet and writes the values; the second, with the same
		// file, reads them back.
		Assert.DoesNotContain("String :", Play.RunWith(prefs, "load 7"));
		string log = Play.RunWith(prefs, "load 7");
		Assert.Contains("String : In the end", log);
		Assert.Contains("Int : 534", log);
		Assert.Contains("Float : 14.678", log);
	}

	[Fact]
	public void DebugKeysDoWhatTheirScriptsSay()
	{
		string log = Sandbox("key Alpha2", "key Alpha2", "key Alpha1", "key G", "key N", "wait 0.1", "key B");
		// Each of these lines is logged by one of the debug keys pressed above.
		foreach (string line in new[] { "Added", "Gameobject  Cube1", "fds0", "->Test1XTest2X", "WeaponNo1", "==>1", "Random No ",
			"No of Gun 1", "gun==>Gun0*", "pl" })
			Assert.Contains(line, log);
		// Find also misses inactive objects, so this holds whether Gun0 was destroyed or only
		// hidden.
		Assert.Null(GameObject.Find("Gun0"));
		Assert.Equal(1, PlayerPrefs.GetInt("1"));
		Assert.True(GameObject.Find("AnimTest").GetComponent<Animation>().IsPlaying("020"));
		// Each scene key is pressed from a fresh load of scene 7.
		foreach (var (key, scene) in new[] { ("D", "Scene 2 #2WeaponSelection loaded"), ("T", "Scene 5 GameOver loaded"),
			("Y", "Scene 4 Level2 loaded"), ("V", "Scene 1 Home loaded") })
			Assert.Contains(scene, Play.Go("load 7", "key " + key));
	}

	[Fact]
	public void TheRayGunBeamShowsWhileUIsHeldOverAHitAndGoesOutWhenTheMouseRayMisses()
	{
		// The tap puts the mouse over the wall, so holding U draws the beam to the ray's hit.
		Sandbox("tap 400 240");
		LineRenderer beam = GameObject.Find("RayGun").GetComponent<LineRenderer>();
		Input.SetKey(KeyCode.U, true);
		Play.Go("wait 0.1");
		Assert.True(beam.enabled);
		Play.Go("tap 8000 240"); // far right of the screen: past the wall's edge
		Assert.False(beam.enabled);
	}

	[Fact]
	public void GOPool_PopsByPrefabNameAndTakesBack_UnknownNamesGiveNullOrAnError()
	{
		Sandbox();
		// Pop takes a prefab name and returns an active object of that name.
		GameObject spark = GOPool.Instance.Pop("Spark");
		Assert.Equal("Spark", spark.name);
		Assert.True(spark.activeSelf);
		Assert.Equal("Smoke", GOPool.Instance.Pop("Smoke").name);
		GOPool.Instance.Push(spark);
		Assert.False(spark.activeSelf);
		// A pushed object is stored inactive, and the next Pop of its name returns that same
		// instance.
		Assert.Same(spark, GOPool.Instance.Pop("Spark"));

		// An unknown name pops null, while pushing an object with an unknown name only logs an
		// error and leaves the object active.
		Assert.Null(GOPool.Instance.Pop("Nothing"));
		string error = null;
		// Engine.Output is redirected so the test can catch the last line written.
		Engine.Output = line => error = line;
		GameObject stray = new GameObject("Nothing");
		GOPool.Instance.Push(stray);
		Assert.Equal("Error: Trying to push a game object into the GOPool when no collection exists for the type Nothing.", error);
		Assert.True(stray.activeSelf);
	}

	[Fact]
	public void PoolObject_TrimsToMaxStoreAtEachPoll()
	{
		Sandbox();
		// At start 14 debris are stored, and the first poll within a second trims them to 10.
		Assert.Equal(14, Count("Debris", false));
		Play.Go("wait 1");
		Assert.Equal(10, Count("Debris", false));
	}

	[Fact]
	public void ObjectPoolng_ActivatesAtMostFive()
	{
		// Seven A presses still activate only five orbs and leave none stored.
		Sandbox(Enumerable.Repeat("key A", 7).ToArray());
		Assert.Equal(5, Count("Orb(Clone)", true));
		Assert.Equal(0, Count("Orb(Clone)", false));
	}

	[Fact]
	public void EncryptedCheck_ReportsAChangedStoredValueAsTampered()
	{
		string prefs = PrefsFile();
		Play.RunWith(prefs, "load 7");
		// The encrypted int is found as-is in the prefs file, and its first character is swapped
		// between A and B, so only that stored value changes.
		string stored = PlayerPrefs.GetString("IntKey");
		string file = File.ReadAllText(prefs);
		Assert.Contains(stored, file);
		File.WriteAllText(prefs, file.Replace(stored, (stored[0] == 'A' ? "B" : "A") + stored.Substring(1)));

		// Only the int is reported as tampered; the string and the float still read back.
		string log = Play.RunWith(prefs, "load 7");
		Assert.Contains("String : In the end", log);
		Assert.Contains("Int Tampered", log);
		Assert.Contains("Float : 14.678", log);
	}
}
