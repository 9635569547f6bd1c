/*
 * Drives the game through Play.Run, which starts a fresh run, and Play.Go, which continues it,
 * then checks the logged output lines and the state of live objects. Home gets past the start
 * alert, At turns an object's position into screen pixels for touch commands, and WithFeed serves
 * a fixed answer to the promotion request. The feed is reached by pointing http_proxy at it,
 * because the stub WWW reads that variable on every request. Each test builds on the output and
 * timing of earlier commands in the same run, so the order of commands within a test matters.
 */
using System;
using System.IO;
using PRIDALIN;
using PRIDALIN.Promotion;
using PromoFeed;
using UnityEngine;
using Xunit;

/// <summary>
/// Boot (scene 0) and home (scene 1), then the rules of the SDK's own code (InputX, promotion,
/// start alert) and of the promotion feed.
/// </summary>
public class BootHomeTests
{
	/// <summary>
	/// Must match the game name carried in the promo.json fixture that the feed popup test serves.
	/// </summary>
	const string Sample = "Tractor Galaxy Racer";

	/// <summary>A fresh run in the home menu with the start alert closed (it slides in for 1.5 s).</summary>
	static string Home(params string[] commands)
	{
		// A click at 0.2 s is refused while the alert slides in, so 1.6 s gets past the 1.5 s
		// slide; the extra 1.1 s lets the alert leave before the caller's commands run.
		return Play.Run("wait 1.6", "click PRIDALINStartAlert_No_Btn", "wait 1.1") + Play.Go(commands);
	}

	/// <summary>Where the named object is on screen through the camera, as "X Y".</summary>
	static string At(Camera camera, string name)
	{
		// WorldToScreenPoint gives pixels, and the int casts truncate them so the result fits a
		// touch command; for example (400.7, 240.2) gives "400 240".
		Vector3 p = camera.WorldToScreenPoint(GameObject.Find(name).transform.position);
		return (int)p.x + " " + (int)p.y;
	}

	/// <summary>Plays with the feed answering every request with the text; counts the requests.</summary>
	static string WithFeed(string answer, Func<string> play, out int requests)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, answer);
		int count = 0;
		try
		{
			// Each request the feed handles runs the callback once, so count ends as the number of
			// requests the game made.
			using (Feed feed = Feed.Start(0, file, line => count++))
			{
				// Set before play runs so that the WWW made during the run picks up this proxy and
				// reaches the local feed.
				Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + feed.Port);
				return play();
			}
		}
		finally
		{
			// Clearing the variable makes later Play.Run calls fall back to the closed loopback
			// port, so one test's feed never leaks into the next.
			Environment.SetEnvironmentVariable("http_proxy", null);
			File.Delete(file);
			// Assigned in finally, so requests holds the count even when play throws.
			requests = count;
		}
	}

	static string WithFeed(string answer, Func<string> play)
	{
		int requests;
		return WithFeed(answer, play, out requests);
	}

	[Fact]
	public void BootOpensHomeWithStartAlertThatNoCloses()
	{
		// Only 0.2 s in, the alert is still sliding, so the No button cannot be clicked yet.
		string sliding = Play.Run("wait 0.2", "click PRIDALINStartAlert_No_Btn");
		Assert.Contains("Scene 0 Boot loaded", sliding);
		Assert.Contains("Scene 1 Home loaded", sliding);
		Assert.Contains("Ads: off", sliding);
		Assert.Contains("no clickable PRIDALINStartAlert_No_Btn", sliding);

		// 0.2 + 1.3 = 1.5 s, so the alert is fully in; the Music click while it is open must give
		// no click sound and no mute.
		string up = Play.Go("wait 1.3", "show", "click Music", "show");
		Assert.Contains("text PRIDALINStartAlert_Title_Text: Pumpkin Farm Frenzy", up);
		Assert.Contains("text PRIDALINStartAlert_Message: Grow giant pumpkins.\\n Free for a limited time.\\n", up);
		Assert.Contains("text PRIDALINStartAlert_No_Btn: Later", up);
		Assert.Contains("text PRIDALINStartAlert_Yes_Btn: Get it", up);
		Assert.DoesNotContain("Sound:", up);
		Assert.DoesNotContain("volume 0", up);

		string closed = Play.Go("click PRIDALINStartAlert_No_Btn", "wait 1.1", "show");
		Assert.Contains("Ads: on", closed);
		Assert.Contains("Ads: banner shown", closed);
		Assert.DoesNotContain("PRIDALINStartAlert", closed);
		Assert.DoesNotContain("OpenURL", closed);
		Assert.Contains("button Start", closed);
	}

	[Fact]
	public void MusicMutesAndUnmutesAndLaterScenesKeepTheVolume()
	{
		string muted = Home("click Music", "wait 0.3", "show");
		Assert.Contains("Sound: Click (volume 1)", muted);
		Assert.Contains("volume 0", muted);
		Assert.Equal("MusicOff", GameObject.Find("Music").GetComponent<Renderer>().sharedMaterial.name);

		// Loading scene 6 still shows volume 0, so the mute outlasts a scene change. Unlike the
		// muting click, the click that unmutes logs no Sound line.
		Assert.Contains("volume 0", Play.Go("load 6", "show"));
		string unmuted = Play.Go("load 1", "wait 0.1", "click Music", "show");
		Assert.DoesNotContain("Sound:", unmuted);
		Assert.Contains("volume 1", unmuted);
		Assert.Equal("MusicOn", GameObject.Find("Music").GetComponent<Renderer>().sharedMaterial.name);
	}

	[Fact]
	public void SettingHidesTheMusicButtonThenShowsItAndRestsForAMoment()
	{
		// The second Setting click comes at once and is refused, so the button has a rest period;
		// after 0.3 s a third click brings Music back.
		string hidden = Home("click Setting", "click Setting", "wait 0.3", "show");
		Assert.Contains("Sound: Click (volume 1)", hidden);
		Assert.Contains("no clickable Setting", hidden);
		Assert.DoesNotContain("button Music", hidden);
		Assert.Contains("button Setting", hidden);

		Assert.Contains("button Music", Play.Go("click Setting", "wait 0.3", "show"));
	}

	[Fact]
	public void StartHidesTheMenuAndLoadsTheShopWithProgress()
	{
		string loading = Home("click Start", "wait 0.5", "show");
		Assert.Contains("Sound: Click (volume 1)", loading);
		Assert.Matches("text LoadingText: Loading: [1-9][0-9]?%", loading);
		// Only the last show block of scene 1 is searched, so buttons listed before Start was
		// clicked do not count.
		string screen = loading.Substring(loading.LastIndexOf("scene 1 Home"));
		Assert.DoesNotContain("button", screen);
		Assert.True(GameObject.Find("LoadingBar").transform.localScale.x < 0.2f);

		// One second in all after Start is enough for the shop scene to finish loading.
		Assert.Contains("Scene 2 #2WeaponSelection loaded", Play.Go("wait 0.5"));
	}

	[Fact]
	public void FeedPopupShowsTheGameTwoSecondsAfterTheAnswerOncePerRunAndNoClosesIt()
	{
		int requests;
		string output = WithFeed(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "promo.json")), () =>
		{
			// At 1.9 s the popup is absent and by 2.1 s it shows, which brackets the two-second
			// delay after the answer.
			Assert.DoesNotContain("GameName", Play.Run("wait 1.9", "show"));
			Assert.Contains("text GameName: " + Sample, Play.Go("wait 0.2", "show"));
			// Reloading home and waiting 2.5 s brings no second popup and no second request, so
			// requests stays at 1.
			return Play.Go("click NoToPopUp", "wait 0.2", "show", "load 1", "wait 2.5", "show");
		}, out requests);
		Assert.DoesNotContain("GameName", output);
		Assert.DoesNotContain("NoToPopUp", output);
		Assert.DoesNotContain("OpenURL", output);
		Assert.Equal(1, requests);
	}

	[Fact]
	public void MoreButtonShowsOnlyWithThePromotionMaterialAndHomeDisablesAds()
	{
		string home = Play.Run("wait 0.1", "show");
		Assert.Contains("button More", home);
		Assert.Contains("AdMob: ads disabled", home);
		Assert.Equal("MoreGames", GameObject.Find("More").GetComponent<Renderer>().sharedMaterial.name);

		PRIDALINPromotion.Instance.moreButtonMaterial = null;
		Assert.DoesNotContain("button More", Play.Go("load 1", "wait 0.1", "show"));
	}

	[Fact]
	public void InputXReportsNoTouchOrKeyWhileTheAlertHasInputAndForwardsThemAfter()
	{
		Play.Run("wait 1.6");
		string music = At(Camera.main, "Music");
		// The Music position is measured once at 1.6 s and reused after the scenes reload. While
		// the alert holds input, neither the touch nor Escape in scene 5 has any effect.
		string blocked = Play.Go("touch " + music, "show", "load 5", "key Escape", "wait 0.1");
		Assert.False(InputX.enabled);
		Assert.DoesNotContain("Sound:", blocked);
		Assert.Contains("volume 1", blocked);
		Assert.DoesNotContain("Scene 0", blocked);

		// After the alert closes, Escape in scene 5 goes back to boot, which leads home within 0.1
		// s, so the same touch now mutes.
		string forwarded = Play.Go("click PRIDALINStartAlert_No_Btn", "wait 1.1", "key Escape", "wait 0.1", "touch " + music, "show");
		Assert.True(InputX.enabled);
		Assert.Contains("Scene 0 Boot loaded", forwarded);
		Assert.Contains("Sound: Click (volume 1)", forwarded);
		Assert.Contains("volume 0", forwarded);
	}

	[Fact]
	public void PromotionHandsATouchOnYesToTheAlertWhichOpensItsUrlAndGivesInputBack()
	{
		Play.Run("wait 1.6");
		Assert.False(PRIDALINPromotion.Instance.IsPromotionalInputDisabled);
		// The touch is projected through the alert's own camera, because the Yes button is placed
		// for that camera rather than Camera.main.
		string yes = Play.Go("touch " + At(PRIDALINStartAlert.Instance.ThisCamera, "PRIDALINStartAlert_Yes_Btn"), "wait 1.1", "show");
		Assert.Contains("OpenURL: market://details?id=com.example.pumpkinfarmfrenzy", yes);
		Assert.Contains("Ads: on", yes);
		Assert.DoesNotContain("PRIDALINStartAlert", yes);
		Assert.True(PRIDALINPromotion.Instance.IsPromotionalInputDisabled);
		Assert.True(InputX.enabled);
	}

	[Fact]
	public void AlertSetUpSplitsAtFullStopsDefaultsShortMessagesAndSetTextWrapsByWidth()
	{
		Play.Run("wait 0.1");
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		AlertData data = new AlertData { gameName = "Moon Mole", backGroundMessage = "Dig. Dig deeper.", buttonColor = Color.green };
		alert.alertdata = data;
		alert.SetUp(data);
		Assert.Equal("Moon Mole", alert.Title.text);
		// The message is split after each full stop: "Dig. Dig deeper." becomes "Dig.\n Dig
		// deeper.\n". The No label defaults to "No" when the data gives none.
		Assert.Equal("Dig.\n Dig deeper.\n", alert.Message.text);
		Assert.Equal("No", alert.No.text);
		Assert.Equal(Color.green, alert.ButtonRenderer.sharedMaterial.color);
		Assert.Equal(Color.green, alert.transform.Find("CommonParent/Btns/PRIDALINStartAlert_Yes_Btn").GetComponent<Renderer>().sharedMaterial.color);
		data.backGroundMessage = "Hi!";
		alert.SetUp(data);
		// A message as short as "Hi!" is replaced by the built-in default text.
		Assert.Equal("FREE for Limited Time!!\nDownload Now?", alert.Message.text);

		// A character is 0.1 wide at this size: a word that passes 1.05 starts a new line.
		alert.Message.text = "aaaa bbbb cccc dddd";
		alert.SetText(alert.Message, 1.05f);
		// "aaaa bbbb " is 10 characters, or 1.0 wide; adding "cccc" would reach 1.4, so the line
		// breaks before it.
		Assert.Equal("aaaa bbbb \ncccc dddd", alert.Message.text);
	}

	[Fact]
	public void FeedAnswersThatAreShortOrIncompleteShowNothingAndALongNameScalesDown()
	{
		// The first answer is not JSON, and the second has a Name but no PackageName; neither may
		// show a popup.
		foreach (string answer in new[] { "ok", "{\"Name\":\"Half A Game\"}" })
		{
			string nothing = WithFeed(answer, () => Play.Run("wait 2.5", "show"));
			Assert.DoesNotContain("GameName", nothing);
			Assert.DoesNotContain("NoToPopUp", nothing);
		}

		string name = "The Extremely Long Named Space Tractor Game";
		string shown = WithFeed("{\"Name\":\"" + name + "\",\"PackageName\":\"com.example.longtractor\"}", () => Play.Run("wait 2.5", "show"));
		Assert.Contains("text GameName: " + name, shown);
		Vector3 scale = GameObject.Find("GameNameParent").transform.localScale;
		// The name has 43 characters, so the scale is 20 / 43, about 0.4651, checked to 4 decimal
		// places.
		Assert.Equal(20f / name.Length, scale.x, 4);
		Assert.Equal(scale.x, scale.y);

		string opened = Play.Go("click DownloadGame", "wait 0.2", "show");
		// The store URL is built from PackageName, and clicking DownloadGame also closes the
		// popup.
		Assert.Contains("OpenURL: market://details?id=com.example.longtractor", opened);
		Assert.DoesNotContain("GameName", opened);
		Assert.DoesNotContain("DownloadGame", opened);
	}
}
