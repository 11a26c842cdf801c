/*
 * Tests the odd-one-out minigame: a spawner lays out a grid of look-alike cells with one odd cell,
 * and taps on it score. The file also covers a countdown timer, the result labels and the
 * character list. Pairs builds ten prefab pairs and Spawner gives them to FSpawner's ten character
 * fields. The static CCAppController fields Ftimeover, Fscore and FnoOfGames link the spawner, the
 * clicks and the timer, so tests set or reset them themselves.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class OddOneTests : World
{
	/// <summary>
	/// Builds pairs named Common1/Odd1 through Common10/Odd10. With clickable set, each prefab also
	/// gets a collider, an audio source, an FSpriteClick whose isOdd is set only on the Odd one,
	/// and a hidden child mark at index 0.
	/// </summary>
	static GameObject[][] Pairs(bool clickable) => Enumerable.Range(1, 10).Select(i => new[] { "Common", "Odd" }.Select(kind =>
	{
		GameObject p = Prefab(kind + i);
		if (clickable)
		{
			p.AddComponent<BoxCollider2D>();
			p.AddComponent<AudioSource>();
			p.AddComponent<FSpriteClick>().isOdd = kind == "Odd";
			Obj("Mark", p.transform).SetActive(false);
		}
		return p;
	}).ToArray()).ToArray();

	static FSpawner Spawner(GameObject[][] pairs)
	{
		Make<CCAppController>("App");
		return Make<FSpawner>("spawner", s =>
		{
			s.character1 = pairs[0]; s.character2 = pairs[1]; s.character3 = pairs[2]; s.character4 = pairs[3]; s.character5 = pairs[4];
			s.character6 = pairs[5]; s.character7 = pairs[6]; s.character8 = pairs[7]; s.character9 = pairs[8]; s.character10 = pairs[9];
		});
	}

	/// <summary>
	/// Reads FSpawner's private sprites array by reflection. The Where uses Unity's bool
	/// conversion, which is false for null and destroyed objects, so only live cells remain.
	/// </summary>
	static GameObject[] Cells(FSpawner s) =>
		((GameObject[])typeof(FSpawner).GetField("sprites", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s)).Where(g => g).ToArray();

	[Fact]
	public void TheGridHasOneOddCellAndGrowsEverySecondRound()
	{
		FSpawner spawner = Spawner(Pairs(false));
		GameObject[] cells = Cells(spawner);
		Assert.Equal(4, cells.Length);
		Assert.Single(cells, c => c.name.StartsWith("Odd"));
		// Cutting each name at its first digit leaves the pair, e.g. "Odd3(Clone)" becomes
		// "3(Clone)". One distinct value therefore means every cell comes from the same pair.
		Assert.Single(cells.Select(c => c.name.Substring(c.name.IndexOfAny("0123456789".ToCharArray()))).Distinct());
		// With Ftimeover set, one frame empties the grid. The flag is cleared before the spawner
		// is used again.
		CCAppController.Ftimeover = true;
		Host.Frame();
		Assert.Empty(Cells(spawner));
		CCAppController.Ftimeover = false;
		// Each DestroyGameObjects call rebuilds the grid. Its size steps through 4, 6, 9, 12 and
		// 16 cells, holding each size for two rounds.
		foreach (int size in new[] { 4, 6, 6, 9, 9, 12, 12, 16, 16 })
		{
			spawner.DestroyGameObjects();
			Assert.Equal(size, Cells(spawner).Length);
			Host.Frame();
		}
		// All 16 cells sit at distinct positions, so none overlap.
		Assert.Equal(16, Cells(spawner).Select(c => c.transform.position).Distinct().Count());
		// Seeding makes the 40 rebuilds repeatable. A first cell containing "3(" shows pair 3
		// comes up at least once.
		Random.InitState(5);
		var pairs = Enumerable.Range(0, 40).Select(i => { spawner.DestroyGameObjects(); return Cells(spawner)[0].name; }).ToList();
		Assert.Contains(pairs, n => n.Contains("3("));
	}

	[Fact]
	public void ATapCountsAGameScoresTheOddCellAndBringsTheNextGrid()
	{
		// These counters are static and keep values from earlier tests, so they are zeroed here.
		CCAppController.Fscore = CCAppController.FnoOfGames = 0;
		FSpawner spawner = Spawner(Pairs(true));
		GameObject[] cells = Cells(spawner);
		GameObject odd = cells.Single(c => c.GetComponent<FSpriteClick>().isOdd), common = cells.First(c => c != odd);
		Tap(odd.transform.position);
		// The second tap, on a common cell of the already answered grid, changes neither counter.
		Tap(common.transform.position);
		Assert.Equal(1, CCAppController.Fscore);
		Assert.Equal(1, CCAppController.FnoOfGames);
		Assert.True(odd.transform.GetChild(0).gameObject.activeSelf && odd.GetComponent<AudioSource>().isPlaying);
		// After half a second the answered grid has been replaced, so the odd cell is destroyed.
		Host.Run(0.5f);
		Assert.False(odd);
		common = Cells(spawner).First(c => !c.GetComponent<FSpriteClick>().isOdd);
		Tap(common.transform.position);
		Assert.Equal(1, CCAppController.Fscore);
		Assert.Equal(2, CCAppController.FnoOfGames);
		CCAppController.Ftimeover = true;
		Host.Frame();
		Tap(Cells(Spawner(Pairs(true))).Single(c => c.GetComponent<FSpriteClick>().isOdd).transform.position);
		Assert.Equal(2, CCAppController.Fscore);
	}

	[Fact]
	public void TheOddOneTimerEndsTheGame()
	{
		Scaled();
		GameObject over = Hidden("Over");
		var timer = Make<FTimer>("Timer", t => { t.timer = 3.5f; t.timeOver = over; t.testFont = new GUIStyle(); t.timerPosition = new Vector2(1, 2); });
		Host.Run(0.1f);
		// Positions come out doubled: timerPosition (1, 2) is drawn at (2, 4). With 3.4 seconds
		// left, the label reads "03".
		Assert.Equal((new Rect(2, 4, 0, 0), "03", 61), Host.labels.Single());
		Host.Run(3.5f);
		// When the 3.5 seconds run out, the timer sets Ftimeover, shows timeOver and deactivates
		// its own object.
		Assert.True(CCAppController.Ftimeover && over.activeSelf);
		Assert.False(timer.gameObject.activeSelf);
	}

	[Fact]
	public void TheOddOneResultsAreSavedDrawnAndMoveOn()
	{
		Scaled();
		Make<FGamePlayCount>("Count");
		Host.Frame();
		Assert.True(PlayerPrefs.HasKey("FHighScore"));
		CCAppController.Fhighscore = 3;
		CCAppController.Fscore = 7;
		DProjectManager.loadSceneName = "CheckUp";
		Make<FRestart>("Restart", r => r.gameObject.AddComponent<BoxCollider2D>());
		Make<FHighScore>("Score", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 20; s.ScorePos = new Vector2(5, 6); });
		Make<FFinalScore>("Final", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 21; s.ScorePos = new Vector2(7, 8); });
		Make<FFinalHighScore>("Best", s => { s.bubbleStyle = new GUIStyle(); s.fontSize = 22; s.ScorePos = new Vector2(9, 10); });
		Host.Frame();
		// A score of 7 beats the high score of 3, so it is saved. Label positions and font sizes
		// are doubled, e.g. ScorePos (5, 6) with fontSize 20 becomes (10, 12) with 40.
		Assert.Equal(7, PlayerPrefs.GetInt("FHighScore"));
		Assert.Equal(new[] { (new Rect(10, 12, 0, 0), "Score : 7", 40), (new Rect(14, 16, 0, 0), "7", 42), (new Rect(18, 20, 0, 0), "7", 44) }, Host.labels);
		Host.Frame();
		// The following frame loads the scene held in DProjectManager.loadSceneName.
		Assert.Equal("CheckUp", Application.loadedLevelName);
		Make<FRestart>("Restart", r => r.gameObject.AddComponent<BoxCollider2D>());
		Tap(Vector3.zero);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void FPlayHidesTheStartPanelOnATap()
	{
		var panel = new GameObject("Panel");
		GameObject shown = Hidden("Sound");
		// The FPlay object sits under the panel. A tap on it deactivates that parent and activates
		// each object in plays.
		Make<FPlay>("Play", p => { p.gameObject.AddComponent<BoxCollider2D>(); p.plays = new[] { shown }; }, panel.transform);
		Tap(Vector3.zero);
		Assert.False(panel.activeSelf);
		Assert.True(shown.activeSelf);
	}

	[Fact]
	public void TheCharacterListKeepsTheTenPairsInOrder()
	{
		GameObject[][] pairs = Pairs(false);
		// charList is static, so it is emptied to keep entries from earlier tests out.
		FCharacterList.charList.Clear();
		Make<FCharacterList>("List", l =>
		{
			l.character1 = pairs[0]; l.character2 = pairs[1]; l.character3 = pairs[2]; l.character4 = pairs[3]; l.character5 = pairs[4];
			l.character6 = pairs[5]; l.character7 = pairs[6]; l.character8 = pairs[7]; l.character9 = pairs[8]; l.character10 = pairs[9];
		});
		Host.Frame();
		Assert.Equal(pairs, FCharacterList.charList.Cast<GameObject[]>());
	}
}
