/*
 * Drives the tap mini-game's components through the shared World helpers and asserts on the static
 * CCAppController and DProjectManager fields they all read and write. Each test builds objects
 * with Make or Hidden, advances time with Host.Frame or Host.Run, and gives input with Tap or
 * Host.keys, so an assertion holds only after the frame that lets the components react. The tests
 * follow one round: the MiniGame gate picks a game and a target, buckets pop tappable things under
 * a timer, taps score, the bomb ends the round, the result screen saves the best score, and a
 * pause menu sits over it all.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Counts the Generate messages a bucket gets.</summary>
public class Bucket : MonoBehaviour
{
	/// <summary>
	/// Incremented by the Generate message, so a test can sum how many pops the spawner asked for.
	/// </summary>
	public int generated;
	void Generate() => generated++;
}

public class TapGameTests : World
{
	/// <summary>
	/// Score and round flags are static and outlive each test object, so every test starts with
	/// zero score, no flag raised and no replay pending.
	/// </summary>
	public TapGameTests()
	{
		CCAppController.Cscore = CCAppController.Chighscore = 0;
		CCAppController.Ctimeover = CCAppController.Cbombing = CCAppController.backScreen = CCAppController.gameOver = false;
		DProjectManager.isReplay = false;
	}

	/// <summary>
	/// Builds a MiniGame for the given scene with a 300 target; the replay flag decides whether it
	/// opens the replay dialog instead of the game. The replay path is expected to enable the
	/// disabled Image on the object named "1".
	/// </summary>
	MiniGame Gate(string scene, bool replay)
	{
		DProjectManager.loadSceneName = scene;
		DProjectManager.isReplay = replay;
		new GameObject("1").AddComponent<Image>().enabled = false;
		return Make<MiniGame>("Gate", m =>
		{
			m.lastScene = "BabyCleaning"; m.setTargetScore = true; m.targetScore = 300;
			m.miniGame = Hidden("Tap"); m.miniGameTapOddOne = Hidden("Odd"); m.gamePlayDialog = new GameObject("Play"); m.gameReplayDialog = Hidden("Replay");
			m.replayText = new GameObject("Text"); m.replayTextTimes = Hidden("Times"); m.score300 = Hidden("300"); m.playGame = new GameObject("PlayButton");
		});
	}

	[Fact]
	public void TheGateSetsTheTargetAndStartsTheRightGame()
	{
		Load("CMainScene");
		CCAppController.Cscore = 40;
		CCAppController.Ctimeover = true;
		// The score of 40 and the raised timeover left from an earlier round must both be cleared
		// by the gate's first frame.
		MiniGame gate = Gate("BabyCleaning", false);
		Host.Frame();
		Assert.Same(gate, DProjectManager.miniGame);
		Assert.Equal(0, CCAppController.Cscore);
		Assert.False(CCAppController.Ctimeover);
		// With setTargetScore set, the gate publishes its 300 target, shows the 300 marker and
		// hides the play button.
		Assert.Equal(300, DProjectManager.requiredScore);
		Assert.True(gate.score300.activeSelf);
		Assert.False(gate.playGame.activeSelf);
		// BabyCleaning starts the Tap game and hides both the odd-one game and the play dialog;
		// Surgery, below, starts the odd-one game instead.
		gate.StartMiniGame();
		Assert.True(gate.miniGame.activeSelf);
		Assert.False(gate.miniGameTapOddOne.activeSelf || gate.gamePlayDialog.activeSelf);
		gate = Gate("Surgery", false);
		Host.Frame();
		gate.StartMiniGame();
		Assert.True(gate.miniGameTapOddOne.activeSelf);
		gate.SceneSelection();
		Host.Frame();
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void AFailedRoundOffersAReplayForAVideo()
	{
		Load("CMainScene");
		// With one replay text left, the replay path shows the times text, and watching the video
		// counts it down to zero.
		MiniGame.replayTextCount = 1;
		MiniGame gate = Gate("BabyCleaning", true);
		Host.Frame();
		// The gate consumes the replay flag, so a later gate would not reopen the dialog.
		Assert.False(DProjectManager.isReplay);
		Assert.True(gate.gameReplayDialog.activeSelf && gate.replayTextTimes.activeSelf);
		Assert.False(gate.miniGame.activeSelf || gate.replayText.activeSelf);
		Assert.True(GameObject.Find("1").GetComponent<Image>().enabled);
		// Watching the video stores 1 under the scene's PlayerPrefs key and reloads lastScene.
		gate.VideoWatched();
		Host.Frame();
		Assert.Equal(0, MiniGame.replayTextCount);
		Assert.Equal(1, PlayerPrefs.GetInt("BabyCleaning"));
		Assert.Equal("BabyCleaning", Application.loadedLevelName);
	}

	/// <summary>
	/// The bucket is its own parent, has an Animator for its triggers, and has four children,
	/// Thing0 to Thing3, each carrying CAnimationReset.
	/// </summary>
	static CGeneratingObjects Generator(string name, Component parent = null) => Make<CGeneratingObjects>(name, g =>
	{
		g.parent = g.gameObject;
		g.gameObject.AddComponent<Animator>();
		g.objects = Enumerable.Range(0, 4).Select(i => Obj("Thing" + i, g, typeof(CAnimationReset))).ToArray();
	}, parent);

	[Fact]
	public void BucketsPopThingsUntilTimeIsOver()
	{
		// Nine buckets share one spawner; ten seconds should give between 10 and 50 pops spread
		// over at least four buckets.
		Bucket[] buckets = Enumerable.Range(0, 9).Select(i => Make<Bucket>("Bucket")).ToArray();
		Make<CActivateObjects>("Spawner", s => s.buckets = buckets.Select(b => b.gameObject).ToArray());
		Host.Run(10);
		int count = buckets.Sum(b => b.generated);
		Assert.InRange(count, 10, 50);
		Assert.True(buckets.Count(b => b.generated > 0) > 3);
		// After time is over, 1.1 s lets any pop already under way arrive; after that the total
		// must not grow for three more seconds.
		CCAppController.Ctimeover = true;
		Host.Run(1.1f);
		count = buckets.Sum(b => b.generated);
		Host.Run(3);
		Assert.Equal(count, buckets.Sum(b => b.generated));
		CGeneratingObjects bucket = Generator("Bucket");
		CCAppController.Ctimeover = false;
		for (int i = 0; i < 7; i++)
		{
			bucket.SendMessage("Generate");
			GameObject shown = bucket.objects.Single(o => o.activeSelf);
			// Each Generate shows exactly one child, and index 3 is expected only on the seventh
			// round (i == 6).
			Assert.Equal(i == 6, shown == bucket.objects[3]);
			// A second Generate while a child is out changes nothing; Reset on the child hides it
			// and clears alreadyGenerate so the next round can pop.
			bucket.SendMessage("Generate");
			Assert.Same(shown, bucket.objects.Single(o => o.activeSelf));
			shown.SendMessage("Reset");
			Assert.False(shown.activeSelf || bucket.alreadyGenerate);
		}
		// Down reaches the bucket's Animator as a trigger of the same name.
		bucket.SendMessage("Down");
		Assert.Equal("Down", bucket.GetComponent<Animator>().triggers.Last());
	}

	/// <summary>
	/// A tappable CHitting of the given type at x under the bucket, with the collider, audio and
	/// sprite it uses and the Popup prefab in every pop-up slot.
	/// </summary>
	CHitting Hittable(int type, float x, CGeneratingObjects bucket) => Make<CHitting>("Hit" + type, h =>
	{
		h.characterType = type; h.parent = bucket.gameObject; h.transform.position = new Vector3(x, 0, 0);
		h.gameObject.AddComponent<BoxCollider2D>(); h.gameObject.AddComponent<AudioSource>(); h.gameObject.AddComponent<SpriteRenderer>();
		h.charscore = h.coinscore = h.time = h.bomb = Prefab("Popup");
	}, bucket);

	[Fact]
	public void TapsScoreOnceAnAppearanceAndTheBombEndsTheRound()
	{
		Load("CMainScene");
		var timer = Make<CTimer>("Timmer", t => { t.timer = 10; t.timeOver = Hidden("Over"); t.testFont = new GUIStyle(); });
		CGeneratingObjects bucket = Generator("Bucket");
		CHitting character = Hittable(1, -3, bucket), clock = Hittable(2, -1, bucket), coin = Hittable(3, 1, bucket), bomb = Hittable(4, 3, bucket);
		// Two taps on the type-1 character give 5, so it scores once per appearance; the hit also
		// plays its sound, fires the bucket's Scale trigger and spawns a pop-up.
		Tap(new Vector3(-3, 0, 0));
		Tap(new Vector3(-3, 0, 0));
		Assert.Equal(5, CCAppController.Cscore);
		Assert.True(character.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(new[] { "Scale" }, bucket.GetComponent<Animator>().triggers);
		Assert.NotNull(GameObject.Find("Popup(Clone)"));
		// Turning the object off and on starts a new appearance, so it can be tapped again.
		character.gameObject.SetActive(false);
		character.gameObject.SetActive(true);
		Tap(new Vector3(-3, 0, 0));
		Tap(new Vector3(1, 0, 0));
		// Character again (5 + 5 = 10) then the type-3 coin: 30 means a coin is worth 20.
		Assert.Equal(30, CCAppController.Cscore);
		float left = timer.timer;
		Tap(new Vector3(-1, 0, 0));
		// The type-2 clock adds 2 seconds; the expected value is also 0.04 lower and is compared
		// to two decimal places.
		Assert.Equal(left + 2 - 0.04f, timer.timer, 2);
		// Each flag alone must block scoring; the coin is reshown each time so only the flag can
		// explain the missing 20, and all flags are lowered before the next one.
		foreach (System.Action block in new System.Action[] { () => CCAppController.Ctimeover = true, () => CCAppController.Cbombing = true, () => CCAppController.backScreen = true })
		{
			block();
			coin.gameObject.SetActive(false);
			coin.gameObject.SetActive(true);
			Tap(new Vector3(1, 0, 0));
			Assert.Equal(30, CCAppController.Cscore);
			CCAppController.Ctimeover = CCAppController.Cbombing = CCAppController.backScreen = false;
		}
		var shake = Make<CmultiRez>("Shake", m => m.gameObject.AddComponent<Animator>());
		Host.Frame();
		// CmultiRez sets the camera aspect to 9:16 (0.5625) on its first frame.
		Assert.Equal(0.5625f, UnityEngine.Camera.main.aspect);
		// The type-4 bomb wipes the score, queues a replay and destroys itself, which makes the
		// bomb reference test false.
		Tap(new Vector3(3, 0, 0));
		Assert.Equal(0, CCAppController.Cscore);
		Assert.True(DProjectManager.isReplay);
		Assert.False(bomb);
	}

	[Fact]
	public void PopUpsAndTheBombAnimationEndThemselvesAndTheRound()
	{
		var timer = Make<CTimer>("Timmer", t => { t.timer = 10; t.timeOver = Hidden("Over"); t.testFont = new GUIStyle(); });
		var popUp = Make<CDestroyscoreanim>("PopUp");
		var blast = Make<CBombDestroy>("Blast");
		var shake = Make<CmultiRez>("Shake", m => m.gameObject.AddComponent<Animator>());
		CCAppController.Cbombing = true;
		Host.Frame();
		// The raised bombing flag makes the shake object fire Jerk on the next frame.
		Assert.Contains("Jerk", shake.GetComponent<Animator>().triggers);
		popUp.SendMessage("Destroy");
		blast.SendMessage("Dest");
		Host.Frame();
		Assert.False(popUp || blast);
		// The blast ending raises timeover, and the timer then deactivates itself.
		Assert.True(CCAppController.Ctimeover);
		Assert.False(timer.gameObject.activeSelf);
	}

	[Fact]
	public void TheTimerCountsDownInTwoDigitsAndEndsTheRound()
	{
		Scaled();
		GameObject over = Hidden("Over");
		// Scaled doubles positions and sizes here, so timerPosition (10, 20) is drawn at (20, 40).
		var timer = Make<CTimer>("Timmer", t => { t.timer = 8f; t.timeOver = over; t.testFont = new GUIStyle(); t.timerPosition = new Vector2(10, 20); });
		Host.Run(0.2f);
		// 8 - 0.2 = 7.8 reads "07": whole seconds with the fraction dropped, padded to two digits.
		Assert.Equal((new Rect(20, 40, 0, 0), "07", 70), Host.labels.Single());
		// At 7.9 s the round is still running; at 8.1 s timeover is raised, Over is shown and the
		// timer hidden.
		Host.Run(7.7f);
		Assert.False(CCAppController.Ctimeover);
		Host.Run(0.2f);
		Assert.True(CCAppController.Ctimeover && over.activeSelf);
		Assert.False(timer.gameObject.activeSelf);
	}

	[Fact]
	public void ScoresAreLoadedAndDrawnScaled()
	{
		Scaled();
		// The first CGamePlayCount creates the CHighScore key; the second, made after the key is
		// set to 120, loads it into Chighscore.
		Make<CGamePlayCount>("Count");
		Host.Frame();
		Assert.True(PlayerPrefs.HasKey("CHighScore"));
		PlayerPrefs.SetInt("CHighScore", 120);
		Make<CGamePlayCount>("Count");
		CCAppController.Cscore = 35;
		Make<CHighScore>("Score", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 20; s.ScorePos = new Vector2(5, 6); });
		Make<CFinalScore>("Final", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 21; s.ScorePos = new Vector2(7, 8); });
		Make<CFinalHighScore>("Best", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 22; s.ScorePos = new Vector2(9, 10); });
		Host.Frame();
		Assert.Equal(120, CCAppController.Chighscore);
		// Each position and font size is doubled: (5, 6) and 20 become (10, 12) and 40. The
		// current score is drawn twice and the best once.
		Assert.Equal(new[] { (new Rect(10, 12, 0, 0), "Score : 35", 40), (new Rect(14, 16, 0, 0), "35", 42), (new Rect(18, 20, 0, 0), "120", 44) }, Host.labels);
	}

	[Fact]
	public void TheResultScreenSavesTheBestThenReplaysOrMovesOn()
	{
		Load("CMainScene");
		// A score of 100 against 300 required: the result screen stores 100 as best, queues a
		// replay, clears the score and reloads CMainScene.
		DProjectManager.requiredScore = 300;
		DProjectManager.loadSceneName = "CheckUp";
		CCAppController.Cscore = 100;
		Make<CRestart>("Restart");
		Host.Frame();
		Assert.Equal(100, PlayerPrefs.GetInt("CHighScore"));
		Assert.True(DProjectManager.isReplay);
		Assert.Equal(0, CCAppController.Cscore);
		Assert.Equal("CMainScene", Application.loadedLevelName);
		// Meeting the target loads loadSceneName within 0.04 s.
		CCAppController.Cscore = 300;
		Make<CRestart>("Restart");
		Host.Run(0.04f);
		Assert.Equal("CheckUp", Application.loadedLevelName);
		// Surgery is loaded even with a score of 0.
		DProjectManager.loadSceneName = "Surgery";
		CCAppController.Cscore = 0;
		Make<CRestart>("Restart");
		Host.Frame();
		Assert.Equal("Surgery", Application.loadedLevelName);
		// For other scenes, a tap on the result screen's layer-1 collider loads build index 4 and
		// raises the best to 300.
		DProjectManager.loadSceneName = "Other";
		CCAppController.Cscore = 300;
		Make<CRestart>("Restart", r => { r.gameObject.AddComponent<BoxCollider2D>(); r.layer = 1; });
		Tap(Vector3.zero);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(300, PlayerPrefs.GetInt("CHighScore"));
	}

	[Fact]
	public void PlayHidesTheStartPanelOnATapOnItsLayer()
	{
		var panel = new GameObject("Panel");
		GameObject shown = Hidden("Sound");
		// CPlay sits under the panel and reacts only to taps on a collider in its lay mask, layer
		// 3.
		var play = Make<CPlay>("Play", p => { p.gameObject.AddComponent<BoxCollider2D>(); p.arr = new[] { shown }; p.lay = 1 << 3; }, panel.transform);
		Tap(Vector3.zero);
		Assert.True(panel.activeSelf);
		// On layer 3 the same tap goes through: the parent panel hides and the objects in arr
		// show.
		play.gameObject.layer = 3;
		Tap(Vector3.zero);
		Assert.False(panel.activeSelf);
		Assert.True(shown.activeSelf);
	}

	[Fact]
	public void EscapePausesAndTheButtonsResumeOrGoBack()
	{
		Load("CMainScene");
		CCAppController.Fscore = 4;
		var off = Hidden("Pause");
		// With current set to 1, MultiRes clears Fscore, keeps the screen awake and sets a 16:9
		// camera as soon as it is made.
		Make<MultiRes>("Res", r => { r.current = 1; r.off = off; });
		Assert.Equal(0, CCAppController.Fscore);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(16 / 9f, UnityEngine.Camera.main.aspect, 4);
		Make<MultiRes>("Res", r => r.off = off);
		// Escape shows the pause object, raises backScreen, freezes time and loads MainMenu.
		Host.keys.Add(KeyCode.Escape);
		Host.Frame();
		Host.keys.Clear();
		Assert.True(off.activeSelf && CCAppController.backScreen);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("CMainScene");
		Time.timeScale = 0;
		CCAppController.backScreen = true;
		var panel = new GameObject("Panel");
		// ToPlay at the origin resumes: backScreen lowered, panel hidden, time scale back to 1.
		Make<ToPlay>("Resume", t => { t.gameObject.AddComponent<BoxCollider2D>(); t.parent = panel; });
		Make<BackOrNot>("Back", b => { b.gameObject.AddComponent<BoxCollider2D>(); b.transform.position = new Vector3(3, 0, 0); });
		Tap(Vector3.zero);
		Assert.False(CCAppController.backScreen || panel.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Time.timeScale = 0;
		CCAppController.backScreen = true;
		// BackOrNot at x = 3 also unfreezes time and lowers backScreen, then loads build index 2.
		Tap(new Vector3(3, 0, 0));
		Assert.False(CCAppController.backScreen);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Application.loadedLevel);
	}
}
