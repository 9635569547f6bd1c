/*
 * Walks the weapon shop (scene 2), level selection (6) and game over (5) through commands, and
 * checks their texts, buttons, saved prefs and scene changes. Game opens a run, closes the start
 * alert and writes the WeaponSaved and CoinEarned prefs before any scene is loaded; null or -1
 * leaves that pref unset. Most asserts read the log of a show command through Has, which matches
 * whole lines. Shown lists the showcase weapons on screen by their WeaponRotate component. The
 * tests expect a weapon whose price the coins reach to drop its lock box and show the inventory
 * button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop (scene 2), level selection (6) and game over (5), then the rules they rest on.
/// Showcase order: 4SmallGun01 (500), 3ShotGun01 (600), 2MachineGun01 (700),
/// 1AssaultRifle01 (1000), 4SmallGun02, ... 1AssaultRifle06 (index 23).
/// </summary>
public class ShopTests
{
	/// <summary>A fresh game on the home menu with the start alert closed, then the saved weapons
	/// and coins (null / -1: none saved), then the commands; returns their output.</summary>
	static string Game(string weapons, int coins, params string[] commands)
	{
		Play.Run("wait 2", "click PRIDALINStartAlert_No_Btn");
		if (weapons != null)
			PlayerPrefs.SetString("WeaponSaved", weapons);
		if (coins >= 0)
			PlayerPrefs.SetInt("CoinEarned", coins);
		return Play.Go(commands);
	}

	static bool Has(string output, string line)
	{
		// Carriage returns are stripped and the text split on newlines, so a line must match
		// exactly: "button inventory" does not match a longer line that starts with it.
		return output.Replace("\r", "").Split('\n').Contains(line);
	}

	/// <summary>The names of the showcase weapons on screen.</summary>
	static string Shown()
	{
		// The weapon names are joined with commas, so a single weapon on screen gives just its
		// name.
		return string.Join(",", Engine.Objects.Where(g => g.activeInHierarchy && g.GetComponent<WeaponRotate>() != null).Select(g => g.name));
	}

	[Fact]
	public void BrowseWeapons_OneAtATimeWrappingBothWays_TextsFollowTheTag()
	{
		// A new player can afford the first weapon at 500, so its status reads purchase now and
		// the inventory button shows.
		string start = Game(null, -1, "load 2", "wait 1", "show");
		Assert.Contains("AdMob: ads disabled", start);
		Assert.Equal("4SmallGun01", Shown());
		Assert.True(Has(start, "text Coins: COINS :500 "));
		Assert.True(Has(start, "text CurrentWeapStatus: purchase now"));
		Assert.True(Has(start, "button inventory"));

		// Next steps on one weapon. The shotgun at 600 is beyond a new player's coins, so the lock
		// box shows and the buy button is gone.
		string next = Play.Go("click Next", "wait 0.2", "show");
		Assert.Contains("Sound: Click (volume 1)", next);
		Assert.Equal("3ShotGun01", Shown());
		// The expected texts hold a literal backslash-n, as the log prints them.
		Assert.True(Has(next, "text NoOfAmmo: NUMBER\\nOF AMMO :12"));
		Assert.True(Has(next, "text DamageFactor: DAMAGE\\nFACTOR :2X"));
		Assert.True(Has(next, "text Coins: COINS :600 "));
		Assert.True(Has(next, "text CurrentWeapStatus: Not enough coins"));
		Assert.False(Has(next, "button inventory"));
		Assert.NotNull(GameObject.Find("LockBox"));

		// Two Previous clicks from index 1 wrap round to the last weapon, index 23, and one Next
		// from there wraps back to index 0.
		string back = Play.Go("click Prevoius", "click Prevoius", "wait 0.2", "show");
		Assert.Equal("1AssaultRifle06", Shown());
		Assert.True(Has(back, "text NoOfAmmo: NUMBER\\nOF AMMO :30"));
		Assert.True(Has(back, "text Coins: COINS :1000 "));
		Play.Go("click Next", "wait 0.2");
		Assert.Equal("4SmallGun01", Shown());
	}

	[Fact]
	public void NewPlayerBuysWith500Coins_NameSavedPriceTakenMissionButtonShown()
	{
		string before = Game(null, -1, "load 2", "wait 1", "show");
		Assert.False(Has(before, "button LetsKill"));
		// Buying the 500 weapon appends its name and a # to WeaponSaved and takes the coins to 0.
		string bought = Play.Go("click inventory", "wait 0.5", "show");
		Assert.Contains("Sound: Click (volume 1)", bought);
		Assert.True(Has(bought, "pref WeaponSaved = 4SmallGun01#"));
		Assert.True(Has(bought, "pref CoinEarned = 0"));
		Assert.True(Has(bought, "text CollectedCoins: 0"));
		Assert.True(Has(bought, "text CurrentWeapStatus: purchased"));
		Assert.True(Has(bought, "button LetsKill"));
		Assert.False(Has(bought, "button inventory"));
	}

	[Fact]
	public void LetsKillLocksTheButtonsAndLoadsScene3_BackLoadsHome()
	{
		// LetsKill shows the loading bar and hides all four buttons while scene 3 loads.
		string loading = Game("4SmallGun02#", 100, "load 2", "wait 1", "click LetsKill", "wait 0.4", "show");
		Assert.Contains("Sound: Click (volume 1)", loading);
		Assert.Contains("text LoadingText: Loading: ", loading);
		Assert.True(GameObject.Find("LoadingBar").transform.localScale.x > 0);
		foreach (string button in new[] { "LetsKill", "Next", "Prevoius", "Back" })
			Assert.False(Has(loading, "button " + button), button);
		Assert.Contains("Scene 3 Level1 loaded", Play.Go("wait 0.5"));

		Assert.Contains("Scene 1 Home loaded", Play.Go("load 2", "wait 1", "click Back", "wait 0.5"));
	}

	[Fact]
	public void LevelSelection_ShowsCoins_StagesLoadWithTheBar_BackLoadsHome()
	{
		// Skull and Mask appear only once a stage is clicked, while the loading bar is still under
		// half.
		string shown = Game(null, 350, "load 6", "wait 0.5", "show");
		Assert.True(Has(shown, "text CoinText: 350"));
		Assert.Null(GameObject.Find("Skull"));

		string stage2 = Play.Go("click Stage2", "show");
		Assert.Contains("Sound: Click (volume 1)", stage2);
		Assert.Contains("text LoadingText: Loading: ", stage2);
		Assert.NotNull(GameObject.Find("Skull"));
		Assert.NotNull(GameObject.Find("Mask"));
		Assert.True(GameObject.Find("LoadingBar").transform.localScale.x < 0.5f);
		foreach (string button in new[] { "Stage1", "Stage2", "Back" })
			Assert.False(Has(stage2, "button " + button), button);
		// Stage2 leads to scene 5 and Stage1 to scene 4.
		Assert.Contains("Scene 5 GameOver loaded", Play.Go("wait 0.5"));

		Assert.Contains("Scene 4 Level2 loaded", Play.Go("load 6", "wait 0.5", "click Stage1", "wait 0.5"));
		Assert.Contains("Scene 1 Home loaded", Play.Go("load 6", "wait 0.5", "click Back", "wait 0.5"));
	}

	[Fact]
	public void GameOverShowsScoreAndSavesCoins_PlayAgainHomeAndEscapeLeave()
	{
		Game(null, 999);
		// Score and coins are set as a finished level would leave them; game over shows both and
		// saves the coins as CoinEarned, replacing the 999 saved before.
		ScoreScript.StaticScore = 40;
		ScoreScript.Coins = 250;
		string shown = Play.Go("load 5", "wait 0.1", "show");
		Assert.True(Has(shown, "text FinalScore: YOUR\\nSCORE : 40"));
		Assert.True(Has(shown, "text TotalCoins: 250"));
		Assert.True(Has(shown, "pref CoinEarned = 250"));

		Assert.Contains("Scene 2 #2WeaponSelection loaded", Play.Go("click PlayAgain", "wait 0.1"));
		// Home and Escape both go to scene 0.
		Assert.Contains("Scene 0 Boot loaded", Play.Go("load 5", "wait 0.1", "click Home", "wait 0.1"));
		Assert.Contains("Scene 0 Boot loaded", Play.Go("load 5", "wait 0.1", "key Escape", "wait 0.1"));
	}

	[Fact]
	public void PriceCheckAndLockBox_FollowTheTagAndTheCoins()
	{
		int[] prices = { 500, 600, 700, 1000 };
		// One coin count for each branch of WeaponDetail.UnLockedWeapon.
		foreach (int coins in new[] { 499, 500, 650, 999, 1000 })
		{
			// Each coin count gets a fresh game: 499 affords nothing, 500 only the first weapon,
			// 650 two, 999 three and 1000 all four.
			Game("4SmallGun02#", coins, "load 2", "wait 0.5");
			for (int i = 0; i < 4; i++)
			{
				// The first weapon is checked where it stands, and each of the others after one
				// Next.
				string output = Play.Go(i == 0 ? "wait 0.1" : "click Next", "wait 0.2", "show");
				bool affordable = coins >= prices[i];
				string what = coins + " coins, price " + prices[i];
				Assert.True(Has(output, "text CollectedCoins: " + coins), what);
				Assert.True(Has(output, "text CurrentWeapStatus: " + (affordable ? "purchase now" : "Not enough coins")), what);
				Assert.True(affordable == (GameObject.Find("LockBox") == null), what);
				Assert.True(affordable == Has(output, "button inventory"), what);
			}
		}
	}

	[Fact]
	public void Purchase_TakesThePriceFromSavedCoins_ATooDearWeaponCannotBeBought_OwnedShowsPurchased()
	{
		// With 1200 coins, one step back reaches index 23 at 1000; buying it leaves 200 and
		// appends its name to WeaponSaved.
		string bought = Game("4SmallGun02#", 1200, "load 2", "wait 1", "click Prevoius", "wait 0.2", "click inventory", "wait 0.5", "show");
		Assert.Contains("weapon Tag1000Coins", bought);
		Assert.True(Has(bought, "pref CoinEarned = 200"));
		Assert.True(Has(bought, "pref WeaponSaved = 4SmallGun02#1AssaultRifle06#"));
		Assert.True(Has(bought, "text CollectedCoins: 200"));
		Assert.True(Has(bought, "text CurrentWeapStatus: purchased"));

		// Next wraps to the 500 weapon, now beyond the 200 left, so inventory is not clickable and
		// neither pref changes.
		string dear = Play.Go("click Next", "wait 0.2", "click inventory", "wait 0.5", "show");
		Assert.Equal("4SmallGun01", Shown());
		Assert.Contains("no clickable inventory", dear);
		Assert.True(Has(dear, "text CurrentWeapStatus: Not enough coins"));
		Assert.True(Has(dear, "pref CoinEarned = 200"));
		Assert.True(Has(dear, "pref WeaponSaved = 4SmallGun02#1AssaultRifle06#"));

		// Four Next clicks reach index 4, 4SmallGun02, which is already owned through the saves.
		string owned = Play.Go("click Next", "click Next", "click Next", "click Next", "wait 0.2", "show");
		Assert.Equal("4SmallGun02", Shown());
		Assert.True(Has(owned, "text CurrentWeapStatus: purchased"));
		Assert.False(Has(owned, "button inventory"));
	}

	[Fact]
	public void HighScore_KeptOnALowerScore_RaisedOnAHigherOne()
	{
		Game(null, -1);
		// A score of 90 keeps the saved 120, and 150 replaces it; the two cases print the high
		// score text in different forms.
		PlayerPrefs.SetInt("HighScore", 120);
		ScoreScript.StaticScore = 90;
		string kept = Play.Go("load 5", "wait 0.1", "show");
		Assert.True(Has(kept, "text HighScore: HIGH\\nSCORE: : 120"));
		Assert.True(Has(kept, "pref HighScore = 120"));

		ScoreScript.StaticScore = 150;
		string raised = Play.Go("load 5", "wait 0.1", "show");
		Assert.True(Has(raised, "text HighScore: HIGH\\nSCORE 150"));
		Assert.True(Has(raised, "pref HighScore = 150"));
	}
}
