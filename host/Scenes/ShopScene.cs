using UnityEngine;

/// <summary>
/// Scene 2 "#2WeaponSelection", the weapon shop: the camera with WeaponSelect and its click sounds,
/// 24 showcase weapons (one shown at a time), the detail panel with WeaponDetail and its lock box,
/// the purchase box "inventory", BoxSwitch, the buttons, the loading bar and the More button.
/// The camera sits at the origin looking along +z; everything on screen stands 10 in front of it.
/// </summary>
static class ShopScene
{
	/// <summary>The game's weapons in shop order: the price tag follows the kind (kind i has price i).</summary>
	public static readonly string[] Names = new string[24];
	public static readonly string[] Tags = new string[24];
	static readonly string[] kinds = { "4SmallGun", "3ShotGun", "2MachineGun", "1AssaultRifle" };
	static readonly string[] prices = { "500Coins", "600Coins", "700Coins", "1000Coins" };

	static ShopScene()
	{
		for (int i = 0; i < 24; i++)
		{
			Names[i] = kinds[i % 4] + (i / 4 + 1).ToString("00");
			Tags[i] = prices[i % 4];
		}
	}

	public static void Build()
	{
		Camera camera = Make.Camera("Main Camera", tag: "MainCamera");
		// The click sound goes first: WeaponSelect hides the inventory box and locks LetsKill on the
		// tap, after which the sound's own ray would miss them.
		camera.gameObject.AddComponent<AudioSource>();
		camera.gameObject.AddComponent<WeaponSelectionSounds>().ClickSound = Make.Clip("Click");
		WeaponSelect shop = camera.gameObject.AddComponent<WeaponSelect>();

		// Showcase: all built inactive; WeaponSelect.Start shows the first.
		Transform showcase = Make.Obj("Showcase", null, -3, 1, 10).transform;
		shop.WeaponShowcase = new GameObject[24];
		for (int i = 0; i < 24; i++)
		{
			GameObject weapon = Make.Picture(Names[i], showcase);
			weapon.tag = Tags[i];
			weapon.AddComponent<WeaponRotate>().rotationSpeed = 30;
			weapon.SetActive(false);
			shop.WeaponShowcase[i] = weapon;
		}

		// Detail panel: texts filled by WeaponDetail; the lock box (no collider) over the purchase box.
		GameObject panel = Make.Obj("WeaponDetail", null, 4, 2, 10);
		WeaponDetail detail = panel.AddComponent<WeaponDetail>();
		detail.NoOfAmmo = Make.Text("NoOfAmmo", panel.transform, "", 0, 2);
		detail.DamageFactor = Make.Text("DamageFactor", panel.transform, "", 0, 1);
		detail.Coins = Make.Text("Coins", panel.transform, "", 0, 0);
		detail.CurrentWeapStatus = Make.Text("CurrentWeapStatus", panel.transform, "", 0, -1);
		detail.CollectedCoins = Make.Text("CollectedCoins", null, "", 6, 4.5f, 10);
		detail.LockBox = Make.Picture("LockBox", null, 3, -2.5f, 9.5f);
		GameObject inventory = Make.Button("inventory", null, 3, -2.5f, 10);
		inventory.SetActive(false);

		BoxSwitch boxes = Make.Obj("BoxSwitch").AddComponent<BoxSwitch>();
		boxes.LockBox = detail.LockBox;
		boxes.InventoryBox = inventory;

		// Buttons (WeaponSelect and WeaponSelectionSounds match them by name) and the loading bar,
		// which WeaponSelect grows from x scale 0 to 0.75 while scene 3 loads.
		shop.InventoryBox = inventory;
		shop.WeapDetail = panel;
		shop.StartMission = Make.Button("LetsKill", null, 7, -4, 10);
		shop.NextButton = Make.Button("Next", null, 7, 0, 10);
		shop.PreButton = Make.Button("Prevoius", null, -7, 0, 10);
		shop.Back = Make.Button("Back", null, -8, 4.5f, 10);
		shop.progressText = Make.Text("LoadingText", null, "", 0, -3.5f, 10);
		shop.LoadingBar = Make.Picture("LoadingBar", null, 0, -4.5f, 10);
		shop.LoadingBar.transform.localScale = new Vector3(0, 0.2f, 1);
		shop.XFactor2 = new Vector3(0, 0.2f, 1);

		Make.Obj("MoreManager").AddComponent<WeaponMoreManager>().More = Make.Button("More", null, 8, 4.5f, 10).GetComponent<Renderer>();
		Make.Obj("DisableAdd").AddComponent<DisableAdd>();
	}
}
