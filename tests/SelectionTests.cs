/*
 * Tests choosing a character or level and moving between scenes. It covers the character pick,
 * showing the saved shape, scene-selection paging, loads through SceneLoader, level locks kept in
 * PlayerPrefs, and the completion and scene-end sequences. The constructor sets up the sound and
 * particle managers and clears ProjectManager.BackButton. One test shows that SceneLoader consumes
 * that flag when leaving a scene. Timed steps are checked by running just short of and just past
 * each delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : World
{
	public SelectionTests()
	{
		Sounds();
		Particles();
		ProjectManager.BackButton = false;
	}

	static GameObject[] Objects(int n) => Enumerable.Range(0, n).Select(i => new GameObject("Item" + i)).ToArray();

	[Fact]
	public void ACharacterIsChosenThenShownInFirstAid()
	{
		var pick = Make<CharacterSelection>("Pick", c => c.gameObject.AddComponent<Animator>());
		// Selecting stores the index in ProjectManager.characterIndex and spawns the celebration
		// particles at once.
		pick.Selected(2);
		Assert.Equal(2, ProjectManager.characterIndex);
		Assert.True(Spawned(Particle_name.Ending_celebrations));
		pick.StopAnim();
		// The Animator is gone by 2.9 seconds, but FirstAid only loads between 2.9 and 3.1
		// seconds.
		Host.Run(2.9f);
		Assert.Null(pick.GetComponent<Animator>());
		Assert.NotEqual("FirstAid", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("FirstAid", Application.loadedLevelName);
		GameObject[] all = Objects(3);
		// WhichCharacter shows only the entry at the stored characterIndex 2, without a frame
		// being run.
		Make<WhichCharacter>("Which", w => w.setOfCharacters = all);
		Assert.Equal(new[] { false, false, true }, all.Select(g => g.activeSelf));
	}

	[Theory]
	[InlineData("heart", 1)]
	[InlineData("square", -1)]
	public void WhichItemShowsTheSavedShape(string key, int shown)
	{
		PlayerPrefs.SetString("AsfKey", key);
		GameObject[] items = Objects(3), plates = Objects(3);
		foreach (GameObject p in plates) p.SetActive(false);
		Make<WhichItem>("Which", w => { w.items = items; w.plates = plates; });
		Host.Frame();
		// The "square" case passes -1, which matches no index, so every item and plate stays
		// hidden.
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), items.Select(g => g.activeSelf));
		Assert.Equal(Enumerable.Range(0, 3).Select(i => i == shown), plates.Select(g => g.activeSelf));
	}

	[Fact]
	public void SceneSelectionPlaysItsMusicAndPagesWithinItsThreePages()
	{
		ProjectManager.PlaySound(SoundName.mainmenu);
		ProjectManager.PlaySound(SoundName.gameplay);
		GameObject[] pages = Objects(3);
		var s = Make<SceneSelection>("Selection", p => p.sceneScroll = pages);
		// Creating SceneSelection stops both menu tracks and starts the selection sound looping.
		Assert.False(Playing(SoundName.mainmenu) || Playing(SoundName.gameplay));
		Assert.True(Playing(SoundName.selection) && ProjectManager.MFX.GetSound(SoundName.selection).loop);
		// Returns the index of the first active page, or -1 when none is active.
		int Page() => System.Array.FindIndex(pages, g => g.activeSelf);
		// At the start all three pages are active, and Left does not change that.
		s.Left();
		Assert.Equal(3, pages.Count(g => g.activeSelf));
		s.Right();
		Assert.Equal(1, Page());
		// Right stops at the last page: two more Rights from page 1 reach page 2, not beyond.
		s.Right();
		s.Right();
		Assert.Equal(2, Page());
		s.Left();
		Assert.Equal(1, Page());
		s.Left();
		Assert.Equal(0, Page());
		// Left also stops at page 0, so the next Right lands on page 1.
		s.Left();
		s.Right();
		Assert.Equal(1, Page());
	}

	[Fact]
	public void TheGateLevelsGoThroughTheMiniGameOthersLoadAfterAWait()
	{
		var ss = Make<SS>("SS");
		ss.LoadScene("Surgery");
		Host.Frame();
		Assert.Equal("CMainScene", Application.loadedLevelName);
		Assert.Equal("Surgery", DProjectManager.loadSceneName);
		ss = Make<SS>("SS");
		PlayerPrefs.SetInt("RemoveAds", 1);
		ProjectManager.PlaySound(SoundName.selection);
		ss.LoadScene("BabyCleaning");
		// The two runs, 0.18 and then 0.04 seconds, bracket a 0.2-second wait.
		Host.Run(0.18f);
		Assert.True(Playing(SoundName.selection));
		Host.Run(0.04f);
		Assert.False(Playing(SoundName.selection));
		Assert.Equal("BabyCleaning", Application.loadedLevelName);
		Make<SS>("SS").Home();
		Host.Frame();
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LeavingALevelUnlocksTheNextUnlessGoingBack()
	{
		Load("CheckUp");
		ProjectManager.BackButton = true;
		SceneLoader.LoadScene("Surgery");
		// Leaving with BackButton set clears the flag and leaves SurgeryLock unwritten, so nothing
		// is unlocked.
		Host.Frame();
		Assert.False(ProjectManager.BackButton);
		Assert.Equal("", PlayerPrefs.GetString("SurgeryLock"));
		SceneLoader.LoadScene("CheckUp");
		Host.Frame();
		SceneLoader.LoadScene("Surgery");
		Host.Frame();
		SceneLoader.SceneCompletedUpdateSelectionScene();
		// A second completion call does not count again, and NumberOfUnlockScenes stays at 1.
		SceneLoader.SceneCompletedUpdateSelectionScene();
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
		SceneLoader.LoadScene("BabyCleaning");
		Host.Frame();
		// Loading BabyCleaning writes "None" to its lock key, the value a Locker treats as
		// unlocked in the next test.
		Assert.Equal("None", PlayerPrefs.GetString("babyCleaningLock"));
		Load("SceneSelection");
		Button surgery = Make<Button>("Surgery");
		Make<Locker>("Lock", l => l.lockID = LockID.Surgery, surgery);
		Host.Frame();
		Assert.True(surgery.interactable);
		SceneLoader.LoadScene(7);
		Host.Frame();
		Assert.Equal("FirstAid", Application.loadedLevelName);
		SceneLoader.LoadSceneByName("CheckUp");
		Host.Frame();
		Assert.Equal("CheckUp", Application.loadedLevelName);
		SceneLoader.LoadScene((SceneToLoad)0);
		// Scene value 0 is not loaded and is only logged.
		Assert.True(Logged("Scene '0' couldn't be loaded"));
	}

	[Fact]
	public void ALockHoldsItsButtonUntilItsLevelIsUnlocked()
	{
		var popUp = new GameObject("PopUp");
		Button button = Make<Button>("Level"), panelButton = Make<Button>("Panel");
		var locker = Make<Locker>("Lock", l => { l.lockID = LockID.Surgery; l.unlockPopUp = popUp; }, button);
		Make<Locker>("Lock", l => { l.lockID = LockID.babyCleaning; l.unlockPanel = true; }, panelButton);
		Host.Frame();
		// Surgery's lock key holds no "None", so the plain lock disables its button. The lock with
		// unlockPanel set leaves its own button usable.
		Assert.False(button.interactable);
		Assert.True(panelButton.interactable);
		locker.CloseUnlockDialogueBox();
		Assert.False(popUp.activeSelf);
		locker.UnlockDialogueBox();
		Assert.True(popUp.activeSelf);
		PlayerPrefs.SetString("SurgeryLock", "None");
		var unlocked = Make<Locker>("Lock", l => l.lockID = LockID.Surgery, button);
		// Once SurgeryLock is "None", a new Locker enables the button and destroys itself within
		// 0.1 seconds.
		Host.Run(0.1f);
		Assert.True(button.interactable);
		Assert.False(unlocked);
	}

	[Fact]
	public void TheCompletionParticlesEndATreatment()
	{
		Load("CheckUp");
		var banner = new GameObject("Completed");
		banner.SetActive(false);
		var c = Make<CompletionParticle>("Completion", p => { Obj("Stars", p, typeof(ParticleSystem)); p.treatmentCompleted = banner; });
		Host.Frame();
		// After one frame the component registers itself as ProjectManager.complParticle.
		Assert.Same(c, ProjectManager.complParticle);
		ProjectManager.isFromGamePlay = false;
		c.PlayParticleAtPos(new Vector2(1, 2));
		Assert.Equal(new Vector3(1, 2, 0), c.transform.position);
		Assert.True(c.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Assert.True(banner.activeSelf);
		// The completion is saved under the loaded scene's name, "CheckUp", with the value 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CheckUp"));
		Host.Run(0.52f);
		Assert.True(ProjectManager.isFromGamePlay);
		// The banner is still shown at 3.48 seconds. By 3.52 seconds it is destroyed and build
		// index 2 loads, while the completion object survives the load.
		Host.Run(2.96f);
		Assert.True(banner.activeSelf);
		Host.Run(0.04f);
		Assert.False(banner);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(c);
	}

	[Fact]
	public void SceneEndedCelebratesThenReturnsToSelection()
	{
		ProjectManager.PlaySound(SoundName.cotton);
		var next = Make<iTweenMoveHelper>("GotoNextScene", h => h.position = new Vector3(0, 5, 0));
		var ended = Make<SceneEnded>("End", e => { e.name = SoundName.cotton; e.nextbuttonCall = true; e.dealyTime = 2; });
		ended.SceneEnd();
		// SceneEnd disables the iTweenMoveHelper on the GotoNextScene object straight away.
		Assert.False(next.enabled);
		Host.Run(1.98f);
		Assert.False(Spawned(Particle_name.Ending_celebrations));
		Host.Run(0.04f);
		Assert.True(Spawned(Particle_name.Ending_celebrations));
		// The celebration waits for dealyTime, 2 seconds here. By then the GotoNextScene object
		// stands at x about 4 and y 0.
		Assert.InRange(next.transform.position.x, 3.9f, 4.1f);
		Assert.Equal(0, next.transform.position.y);
		Host.Run(0.5f);
		Assert.False(Playing(SoundName.cotton));
		Assert.Equal("SceneSelection", Application.loadedLevelName);
		Load("CheckUp");
		// With CallNextSceneOnStart and no delay, SceneSelection loads within 0.6 seconds of
		// creation.
		Make<SceneEnded>("End", e => { e.CallNextSceneOnStart = true; e.dealyTime = 0; });
		Host.Run(0.6f);
		Assert.Equal("SceneSelection", Application.loadedLevelName);
	}
}
