/*
 * Tests of the menu scene: buying dragons with saved coins, keeping the chosen dragon across
 * reloads, sign-in failure logging, sound players after a scene loads again, the back-key quit
 * dialog and the camera glide. Most tests begin with Menu, then act through SendMessage on the
 * Shop object or the managers' static instances, checking labels, scene objects and saved prefs.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The menu's jobs, and the camera glide.</summary>
public class MenuTests
{
	/// <summary>
	/// Wipes all prefs before seeding the coin count, so no purchase or choice from another test
	/// carries over; one frame step runs the scene before anything is checked.
	/// </summary>
	static void Menu(int coins)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("coin", coins);
		Scenes.Menu();
		Engine.Step(Play.Frame);
	}

	static void Click(string method) { GameObject.Find("Shop").SendMessage(method); }

	[Fact]
	public void BuyingADragonTakesItsPriceOnceAndTooFewCoinsOpenTheMoreCoinPanel()
	{
		Menu(3000);
		Assert.Null(GameObject.Find("Owned3"));
		Click("Dragon3");
		// 3000 coins less the 500 left means dragon 3 cost 2500.
		Assert.Equal(500, CoinManager.cm.CurrentCoin());
		Assert.Equal("500", Play.Label("Coin"));
		Assert.Equal("GET", Play.Label("Price3"));
		Assert.NotNull(GameObject.Find("Owned3"));
		Assert.Equal(1, PlayerPrefs.GetInt("3dragon"));

		// Clicking an owned dragon again charges nothing and opens no panel.
		Click("Dragon3");
		Assert.Equal(500, PlayerPrefs.GetInt("coin"));
		Assert.Null(GameObject.Find("MoreCoinPanel(Clone)"));

		// Dragon 4's label says 2500, more than the 500 left, so the coins stay and the more-coin
		// panel opens.
		Click("Dragon4");
		Assert.Equal(500, PlayerPrefs.GetInt("coin"));
		Assert.Equal("2500", Play.Label("Price4"));
		Assert.NotNull(GameObject.Find("MoreCoinPanel(Clone)"));

		// Reloading shows the purchase was saved, not only drawn.
		Scenes.Menu();
		Engine.Step(Play.Frame);
		Assert.Equal("GET", Play.Label("Price3"));
	}

	[Fact]
	public void TheChosenDragonIsKeptAndMarkedInTheNextMenu()
	{
		Menu(0);
		Assert.NotNull(GameObject.Find("Selected1"));
		// The choice is saved as 4, and the next menu maps it back to the fourth dragon setting.
		DragonSettingManager.instance.LastDragonSetting(4);
		Assert.Equal(4, PlayerPrefs.GetInt("lastdragon"));
		Scenes.Menu();
		Engine.Step(Play.Frame);
		Assert.Equal(DragonSettingManager.DragonSetting.dragon_hracintho_4, DragonSettingManager.instance.ds);
		Assert.Null(GameObject.Find("Selected1"));
		Assert.NotNull(GameObject.Find("Selected4"));
	}

	[Fact]
	public void WithNoSignInServiceGameCenterReportsFailure()
	{
		string log = Play.Logged(() =>
		{
			Menu(0);
			DragonStoneGameCenter.dsgc.ReportScore(700, "board");
		});
		Assert.Contains("Authentication failed", log);
		Assert.Contains("Failed to report score", log);
	}

	[Fact]
	public void ASceneLoadedAgainLeavesOneOfEachSoundPlayerAndTheEffectsStillPlay()
	{
		Menu(0);
		SoundManager effects = SoundManager.sm;
		SoundManagerBack music = SoundManagerBack.sm;
		music.PlayBoss();
		// A second copy of each player is added; after a frame one of each is left, the first
		// effects player is still the instance, and the first music player is the one destroyed.
		Type[] players = { typeof(SoundManager), typeof(SoundManager2), typeof(SoundManager3), typeof(SoundManagerBack) };
		foreach (Type t in players)
		{
			GameObject copy = new GameObject(t.Name);
			copy.AddComponent<AudioSource>();
			copy.AddComponent(t);
		}
		Engine.Step(Play.Frame);
		foreach (Type t in players) Assert.Single(UnityEngine.Object.FindObjectsOfType(t));
		Assert.Same(effects, SoundManager.sm);
		SoundManager.sm.PlayExplosion_Small();
		Assert.Equal("explosion_small", SoundManager.sm.audio.lastOneShot.name);
		Assert.True(music == null);
	}

	[Fact]
	public void TheBackKeyAsksBeforeQuitting()
	{
		Menu(0);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step(Play.Frame);
		Assert.Equal(new[] { "Exit", "Exit App?", "Yes", "Not Now" }, EtceteraAndroid.shownAlert);
		EtceteraAndroidManager.ButtonClicked("Not Now");
		Assert.False(Engine.quit);
		Engine.KeyUp(KeyCode.Escape);
		Engine.Step(Play.Frame);
		EtceteraAndroidManager.ButtonClicked("Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheCameraGlidesToTheCentreThenFollowsTheFirstSegment()
	{
		Engine.Reset();
		new GameObject("CameraCenter").transform.position = new Vector3(30, 40, 0);
		GameObject body1 = new GameObject("body1");
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		DieiTween glide = cam.AddComponent<DieiTween>();
		Engine.Run(1);
		// At one second the camera is halfway from the origin to (30, 40).
		Assert.Equal(15f, cam.transform.position.x, 0);
		Assert.Equal(20f, cam.transform.position.y, 0);
		Assert.Null(cam.transform.parent);
		// By 2.1 seconds it has arrived, is parented to body1, and the glide has switched itself
		// off.
		Engine.Run(1.1f);
		Assert.Equal(new Vector3(30, 40, 0), cam.transform.position);
		Assert.Same(body1.transform, cam.transform.parent);
		Assert.False(glide.enabled);
	}
}
