// The host's part: what Unity does for the game. It sets the build list, the screen and the
// settings the game's statics expect, builds the splash and the main menu from the game's own
// classes as the scene files would, runs the frames, presses Play and prints what happens until
// the car scene is loaded.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	/// <summary>
	/// How many lines of Host.log have already gone to the console, so that Print writes each log
	/// line once.
	/// </summary>
	static int printed;

	/// <summary>
	/// Returns 0 only when the main menu is reached within 10 seconds of frames and then, after
	/// Play, the CarGame scene within 10 more; otherwise it returns 1.
	/// </summary>
	static int Main(string[] args)
	{
		string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));
		string promotion = Path.Combine(Path.GetTempPath(), "promotion.plist");
		// The copy in the temp folder has the text STUBS replaced by the stubs folder's full path,
		// and its file URI is the server URL below unless the first argument gives another.
		File.WriteAllText(promotion, File.ReadAllText(Path.Combine(stubs, "promotion.plist")).Replace("STUBS", stubs));

		// The order is the build index: Splash's levelnumber 1 names MainMenu, and after CarGame
		// loads, loadedLevel is 3.
		Host.buildList = new[] { "Splash", "MainMenu", "SceneSelection", "CarGame", "Shopping", "CarGameHospital",
			"CharacterSelection", "FirstAid", "CheckUp", "Surgery", "BabyCleaning", "CMainScene" };
		Screen.width = 480;
		Screen.height = 800;
		Application.identifier = "com.example.hospital";
		GetLink.mainServerUrl = args.Length > 0 ? args[0] : new Uri(promotion).AbsoluteUri;
		GetLink.ResolutionTypeName = ResolutionType.Portrait;
		AdMob.bannerID = "banner";
		AdMob.interstitialID = "interstitial";
		AdMob.bannerSize = BannerSize.SmartBanner;
		AdMob.bannerPosition = BannerPosition.Bottom;
		AdsIds.appId = "market://details?id=" + Application.identifier;
		// Runs inside Host.Frame after the old scene's objects are destroyed. The log is flushed
		// first so the old scene's lines print above the scene header, and only MainMenu has
		// objects to build.
		Host.sceneLoaded = scene =>
		{
			Print();
			Console.WriteLine("== scene " + Application.loadedLevel + ": " + scene);
			if (scene == "MainMenu") MainMenu();
		};

		Console.WriteLine("== scene 0: Splash");
		Splash();
		// 10 seconds at 0.02 s a frame is at most 500 frames.
		if (!RunUntil("MainMenu", 10)) return 1;
		// Four more seconds, ceil(4 / 0.02) = 200 frames, so the menu's scripts run for a while
		// before the banner is checked.
		Host.Run(4);
		Print();
		GameObject banner = GameObject.Find("PromotionBanner");
		// Find sees only active objects and the banner is built inactive, so this prints only if a
		// menu script switched it on. A null overrideSprite leaves the sizes blank.
		if (banner != null)
			Console.WriteLine("promotion banner shown: " + banner.GetComponent<MoreGamesBanner>().bottomBannerImage.overrideSprite?.texture.width + " x "
				+ banner.GetComponent<MoreGamesBanner>().bottomBannerImage.overrideSprite?.texture.height + " image from the promotion file");
		Console.WriteLine("== Play pressed");
		GameObject.Find("Play").GetComponent<MainMenuButtons>().Play();
		return RunUntil("CarGame", 10) ? 0 : 1;
	}

	static bool RunUntil(string scene, float seconds)
	{
		// t grows by frameTime whatever Time.timeScale is, so the limit is really in frames. No
		// frame runs if the scene is already loaded.
		for (float t = 0; t < seconds && Application.loadedLevelName != scene; t += Host.frameTime)
		{
			Host.Frame();
			Print();
		}
		return Application.loadedLevelName == scene;
	}

	static void Print()
	{
		foreach (string line in Host.log.Skip(printed)) Console.WriteLine(line);
		printed = Host.log.Count;
	}

	static void Splash()
	{
		Make<CCAppController>("CCAppController");
		// Each SoundName value gets a SoundClass with its own AudioSource on a child object. The
		// private Sounds list is filled by reflection before Awake runs.
		Make<SoundManager>("SoundManager", m => Set(m, "Sounds", Enum.GetValues<SoundName>()
			.Select(n => new SoundClass { id = n, soundClip = Child(n.ToString(), m).AddComponent<AudioSource>() }).ToList()));
		// Host.Asset keeps each particle object out of the scene, so it is never woken or
		// destroyed on load, only copied.
		Make<particles_script>("particles", p => Set(p, "particle", Enum.GetValues<Particle_name>()
			.Select(n => new particleclass { id = n, particles = Host.Asset(n.ToString()).AddComponent<ParticleSystem>() }).ToList()));
		Make<CompletionParticle>("CompletionParticle", c => Child("Stars", c).AddComponent<ParticleSystem>());
		Make<AdMob>("AdMob");
		Make<VungleScript>("VungleScript");
		Make<GetLink>("GetLink");
		Make<WaitAndChangeLevel>("WaitAndChangeLevel", w => { w.levelnumber = 1; w.changeOnStart = true; w.loadAfterTime = 2; });
	}

	static void MainMenu()
	{
		// The MainCamera tag makes this Camera.main, which the mouse hit tests use.
		Make<Camera>("Main Camera", c => { c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); });
		Make<GenericSoundOnOff>("Sound", s =>
		{
			s.gameObject.AddComponent<SpriteRenderer>();
			s.OnOffSprites = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
		});
		Make<MainMenuButtons>("Play");
		Make<ChartBoostGeneric>("ChartBoost", c => c.CallTypeName = ChartBoostGeneric.CallType.MainMenu);
		// Set inside the CheckLink setup, which runs before the next Make, so ActiveThisInScene
		// gets the same MoreGames object.
		GameObject topGames = null;
		Make<CheckLink>("Check Links", c =>
		{
			c.promotionBanner = Child("PromotionBanner", c);
			c.promotionBanner.SetActive(false);
			MoreGamesBanner banner = c.promotionBanner.AddComponent<MoreGamesBanner>();
			banner.bottomBannerImage = Child("Bottom", c).AddComponent<UnityEngine.UI.Image>();
			banner.dialogBannerImage = Child("Dialog", c).AddComponent<UnityEngine.UI.Image>();
			c.moreGames = topGames = Child("MoreGames", c);
			c.moreGames.SetActive(false);
			c.moreGames.AddComponent<MoreGamesForMenu>().promotionImage = Child("PromotionImage", c);
			c.moreGames.GetComponent<MoreGamesForMenu>().promotionImage.AddComponent<UnityEngine.UI.Image>();
		});
		Make<ActiveThisInScene>("ActiveThisInScene", a => a.TopGames = topGames);
	}

	/// <summary>
	/// The object stays inactive while the component is added and setup runs. So Awake and
	/// OnEnable, including those of children made in setup, run only at SetActive(true), with
	/// fields already set as a scene load would leave them.
	/// </summary>
	static T Make<T>(string name, Action<T> setup = null) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	static GameObject Child(string name, Component parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>
	/// A name with no private instance field makes GetField return null and this call throw.
	/// </summary>
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
