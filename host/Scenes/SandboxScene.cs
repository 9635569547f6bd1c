using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene 7, the sandbox: the scripts no flow scene uses (generic pools, CFX effects, the
/// encrypted-prefs check, debug keys and scratch scripts), wired as their fields and messages need.
/// </summary>
static class SandboxScene
{
	public static void Build()
	{
		Make.Camera("Main Camera", null, 0, 1, -10, "MainCamera");
		// What RayGun (through the camera) and rayCastCollision (straight ahead) hit.
		Make.Button("Wall", null, 0, 1, 10).transform.localScale = new Vector3(100, 100, 1);

		// Prefab assets: templates active themselves (as prefab assets are) under an inactive holder,
		// so their clones start active and nothing of theirs runs or is found.
		Transform prefabs = Make.Obj("Prefabs").transform;
		prefabs.gameObject.SetActive(false);

		// Pools. GOPool keys its entries by prefab name; DebrisPool trims its 14 clones to 10 a poll a second.
		GOPool goPool = On<GOPool>("GOPool");
		goPool.PoolCollection = new List<PoolObject>();
		foreach (var (prefab, preAlloc, maxStore, delay) in new[] { ("Spark", 3, 5, 5f), ("Smoke", 3, 5, 5f), ("Debris", 14, 10, 1f) })
		{
			PoolObject pool = On<PoolObject>(prefab + "Pool", prefab == "Debris" ? null : goPool.transform);
			pool.Prefab = Make.Picture(prefab, prefabs);
			pool.PreAlloc = preAlloc;
			pool.MaxStore = maxStore;
			pool.DestroyDelay = delay;
			if (prefab != "Debris")
				goPool.PoolCollection.Add(pool);
		}
		On<ObjectPoolng>().prefab = Make.Picture("Orb", prefabs);
		// DustPool01 starts at slot 5: seven active slots and an inactive last one let key A step on twice, then stop.
		DustPool01 dust = On<DustPool01>();
		dust.dustPool = new GameObject[8];
		for (int i = 0; i < 8; i++)
			dust.dustPool[i] = Make.Picture("Dust" + i, dust.transform, i);
		dust.dustPool[7].SetActive(false);

		// Effects: a thread-fix root starts its child systems a frame late; the burst destroys itself when
		// done (then its root, left with no children, goes too); the fade only deactivates.
		foreach (var (root, fx, onlyDeactivate) in new[] { ("FxRoot", "FxBurst", false), ("FxKeep", "FxFade", true) })
		{
			GameObject parent = Make.Obj(root);
			GameObject system = Make.Obj(fx, parent.transform);
			system.AddComponent<ParticleSystem>().duration = 2;
			system.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
			parent.AddComponent<CFX_ShurikenThreadFix>();
			if (!onlyDeactivate)
				parent.AddComponent<CFX_AutodestructWhenNoChildren>();
		}
		GameObject spinner = Make.Picture("Spinner", null, 0, 0, 5);
		spinner.AddComponent<CFX2_AutoRotate>();
		On<CFX_Demo_RandomDir>();
		On<CFX_Demo_RotateCamera>("OrbitCam", null, 0, 5, -5).rotationCenter = spinner.transform;

		// The encrypted-prefs check: Fetch is ticked for a read run, once the prefs hold what a write run saved.
		On<Test>("PrefsCheck").Fetch = PlayerPrefs.HasKey("StringKey");

		// Debug keys and scratch scripts.
		Transform gunHolder = Make.Obj("Guns").transform;
		GameObject[] guns = new GameObject[6];
		for (int i = 0; i < guns.Length; i++)
			guns[i] = Make.Picture("Gun" + i, gunHolder, i);
		WeaponSwitch weaponSwitch = On<WeaponSwitch>();
		weaponSwitch.Guns = guns;
		weaponSwitch.GunList = new List<GameObject>(guns);
		weaponSwitch.PurchasedGuns = new bool[24];
		On<ListWeaponSwitch>().WeaponList = new List<GameObject>(guns);
		TempArray tempArray = On<TempArray>();
		for (int i = 0; i < 3; i++)
			tempArray.GOlist.Add(Make.Obj("Cube" + i, tempArray.transform, i));
		tempArray.FindMe = tempArray.GOlist[1];
		On<senderST>();
		On<recieverST>();
		On<Ttest2>().BTarget = spinner;
		On<ArrySplit>();
		On<RandomRange>();
		On<TEMP001>();
		On<CoinSave>();
		Make.Anim(On<AnimTest>().gameObject, "020");
		Make.Anim(On<animationTesting>().gameObject, "EmptyAnim", "Firing", "EmptyGunAnim");

		// Ray scripts: RayGun's beam follows the mouse ray while U is held; H casts ahead and places HitDust.
		GameObject rayGun = Make.Obj("RayGun", null, 0, 1, -5);
		rayGun.AddComponent<LineRenderer>();
		rayGun.AddComponent<RayGun>().lineMaterial = Make.Mat("Laser");
		rayCastCollision caster = On<rayCastCollision>("RayCaster", null, 0, 1, 0);
		caster.hitDust = Make.Picture("HitDust");
		caster.hitDust.SetActive(false);

		// Materials, sound messages, text scaling.
		Material[] weaponMaterials = { Make.Mat("Pistol"), Make.Mat("MachineGun"), Make.Mat("Revolver") };
		WeaponMat weaponMat = Make.Picture("WeaponMat").AddComponent<WeaponMat>();
		weaponMat.WeaponMaterialSet = weaponMaterials;
		weaponMat.CurrentWeapon = 2;
		Make.Picture("WeaponMeterial").AddComponent<WeaponMeterial>().WeaponMaterialSet = weaponMaterials;
		On<BroadCaster>().gameObject.AddComponent<AudioSource>();
		TextMesh patched = Make.Text("PatchedText", null, "Sandbox");
		patched.fontSize = 40;
		patched.gameObject.AddComponent<TextMeshPatcherForAllScreens>();

		// Scripts with no behaviour: they only sit here.
		On<SoundOff>();
		On<SoundStateSave>();
		On<SmallUI2>();
		On<TrackingCounter>();
		On<ZombiesBehaviour>();
		On<WeaponInventoryManagement>();
	}

	/// <summary>A new object (named after the script unless named) holding the script.</summary>
	static T On<T>(string name = null, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component
	{
		return Make.Obj(name ?? typeof(T).Name, parent, x, y, z).AddComponent<T>();
	}
}
