/*
 * Tests the splash and main-menu behaviour: level changes by index after a wait, objects that
 * survive scene loads, the Play button, logo sound timing, outgoing links and the TopGames toggle.
 * Loads are read from Application.loadedLevel and loadedLevelName. Each delay is checked by
 * running just short of it and just past it.
 */
using UnityEngine;
using Xunit;

public class SplashTests : World
{
	[Fact]
	public void WaitAndChangeLevelLoadsItsIndexAfterItsTime()
	{
		// With changeOnStart, index 1 loads between 1.9 and 2.1 seconds, and that scene is
		// MainMenu.
		Make<WaitAndChangeLevel>("Wait", w => { w.levelnumber = 1; w.changeOnStart = true; w.loadAfterTime = 2f; });
		Host.Run(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ChangeLevelOnClickLoadsAfterTheSameWait()
	{
		var wait = Make<WaitAndChangeLevel>("Wait", w => { w.levelnumber = 1; w.loadAfterTime = 1f; });
		// Without changeOnStart nothing loads, even well after loadAfterTime.
		Host.Run(2);
		Assert.Equal(0, Application.loadedLevel);
		wait.SendMessage("ChangeLevelOnClick");
		// ChangeLevelOnClick then waits the same loadAfterTime of 1 second before loading.
		Host.Run(1.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TheSplashObjectsOutliveASceneLoad()
	{
		Application.reachability = NetworkReachability.NotReachable;
		Component[] kept = { Make<CCAppController>("App"), Sounds(), Particles(), Make<CompletionParticle>("Completion"),
			Make<AdMob>("AdMob"), Make<GetLink>("GetLink"), Make<DontDestroyOnLoad>("Kept") };
		var other = new GameObject("Other");
		// One frame runs so that start-up on each kept component happens before the load.
		Host.Frame();
		Load("MainMenu");
		Assert.All(kept, c => Assert.True(c.gameObject));
		// The plain object is destroyed by the load, while every component in kept survives it.
		Assert.False(other);
		Assert.Null(GameObject.Find("Other"));
	}
}

public class MainMenuTests : World
{
	public MainMenuTests()
	{
		Sounds();
		Particles();
		Load("MainMenu");
	}

	[Fact]
	public void PlayCelebratesThenLoadsTheCarTwoSecondsLater()
	{
		ProjectManager.PlaySound(SoundName.mainmenu, true);
		// Play gives the button sound and celebration at once, and the menu music keeps playing
		// until CarGame loads about 2 seconds later.
		Make<MainMenuButtons>("Play").Play();
		Assert.True(Playing(SoundName.buttonpress));
		Assert.True(Spawned(Particle_name.Ending_celebrations));
		Host.Run(1.9f);
		Assert.True(Playing(SoundName.mainmenu));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.False(Playing(SoundName.mainmenu));
		Assert.Equal("CarGame", Application.loadedLevelName);
	}

	[Fact]
	public void TheLogoSoundsAfterTwoSecondsThenEveryTen()
	{
		Make<MainMenuButtons>("Menu");
		Host.Run(1.9f);
		Assert.False(Playing(SoundName.logo));
		Host.Run(0.2f);
		// The logo first sounds between 1.9 and 2.1 seconds.
		Assert.True(Playing(SoundName.logo));
		ProjectManager.StopSound(SoundName.logo);
		Host.Run(9.8f);
		Assert.False(Playing(SoundName.logo));
		// After being stopped, it sounds again between 9.8 and 10.2 seconds later.
		Host.Run(0.2f);
		Assert.True(Playing(SoundName.logo));
	}

	[Fact]
	public void PrivacyPolicyAndStoreOpenTheirUrls()
	{
		Application.identifier = "com.example.game";
		var menu = Make<MainMenuButtons>("Menu");
		menu.PrivacyPolicy();
		menu.SendMessage("GoingToStore");
		Assert.Equal(2, Host.openedURLs.Count);
		Assert.StartsWith("https://", Host.openedURLs[0]);
		// The store link is built from Application.identifier, and the privacy policy opens an
		// https address.
		Assert.Equal("market://details?id=com.example.game", Host.openedURLs[1]);
	}

	[Fact]
	public void TopGamesHidesOnlyAboveIndexOne()
	{
		var top = new GameObject("TopGames");
		Make<ActiveThisInScene>("Active", a => a.TopGames = top);
		Host.Run(0.1f);
		Assert.True(top.activeSelf);
		// TopGames goes under a DontDestroyOnLoad object so it lives through the load. A second
		// ActiveThisInScene is moved there too, so it runs in the new scene.
		top.transform.SetParent(Make<DontDestroyOnLoad>("Kept").transform);
		Make<ActiveThisInScene>("Active", a => a.TopGames = top).gameObject.transform.SetParent(top.transform.parent);
		Load("SceneSelection");
		Host.Frame();
		// In SceneSelection, ActiveThisInScene hides TopGames; in MainMenu it left it shown.
		Assert.False(top.activeSelf);
	}
}
