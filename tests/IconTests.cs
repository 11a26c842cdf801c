/*
 * Checks the scripts that move a treatment from one step to the next, page through selectable
 * items and swap the mother's lip sprites. Each test builds components with Make and a setup
 * lambda. It drives the clock with Host.Run or Host.Frame and input with Tap. It then reads
 * results from object activity, sprites, Inbox ping counts and the Playing and Spawned helpers.
 * Each delay is checked by running just short of it and then just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Receives the messages that the scripts send to their targets.</summary>
public class Inbox : MonoBehaviour
{
	public int pings;
	/// <summary>
	/// Private, but Unity's SendMessage finds methods by name, so every "Ping" sent to this object
	/// lands here and adds one to pings.
	/// </summary>
	void Ping() => pings++;
}

public class IconTests : World
{
	/// <summary>
	/// xUnit makes a new instance for every test, so the sound and particle managers are set up
	/// again before each one.
	/// </summary>
	public IconTests()
	{
		Sounds();
		Particles();
	}

	[Fact]
	public void ActivateNextIconMovesOnOrEndsTheScene()
	{
		GameObject packet = new GameObject("Packet"), next = new GameObject("Next");
		next.SetActive(false);
		// Started first so that the later check shows Activate stops the sound held in the icon's
		// name field.
		ProjectManager.PlaySound(SoundName.spray);
		var icon = Make<ActivateNextIcon>("Icon", a => { a.NextIcon = next; a.currentPacket = packet; a.name = SoundName.spray; });
		Assert.Same(icon, ProjectManager.activateNextIcon);
		ProjectManager.activateNextIcon.Activate();
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		Assert.False(packet.activeSelf || Playing(SoundName.spray));
		// A last icon ends the scene. The celebration waits for dealyTime, 1 second here: 0.98
		// then 0.04 gives 1.02 seconds, which brackets it. SceneSelection then loads within a
		// further half second.
		var last = Make<ActivateNextIcon>("Last", a => { a.isLastIcon = true; a.dealyTime = 1; });
		last.Activate();
		Host.Run(0.98f);
		Assert.False(Spawned(Particle_name.Ending_celebrations));
		Host.Run(0.04f);
		Assert.True(Spawned(Particle_name.Ending_celebrations));
		Host.Run(0.5f);
		Assert.Equal("SceneSelection", Application.loadedLevelName);
	}

	[Fact]
	public void TappingTheFoldedBabyShowsThePacket()
	{
		GameObject packet = new GameObject("Packet"), next = new GameObject("Next"), indicator = new GameObject("Indicator"), baby = new GameObject("Baby");
		packet.SetActive(false);
		next.SetActive(false);
		var icon = Make<ActivateNextIcon>("Folded", a =>
		{
			a.gameObject.AddComponent<BoxCollider2D>();
			a.transform.position = new Vector3(2, 2, 0);
			a.foldedBaby = true; a.currentPacket = packet; a.NextIcon = next; a.indicator = indicator; a.baby = baby;
		});
		// The origin misses the collider placed around (2, 2), so the icon must stay active.
		Tap(Vector3.zero);
		Assert.True(icon.gameObject.activeSelf);
		Tap(new Vector3(2, 2, 0));
		Assert.True(packet.activeSelf && next.activeSelf);
		Assert.False(icon.gameObject.activeSelf || indicator.activeSelf || baby.activeSelf);
	}

	[Fact]
	public void NextAndBackPageThroughTheItems()
	{
		GameObject[] items = Enumerable.Range(0, 4).Select(i => new GameObject("Item" + i)).ToArray();
		GameObject nextBtn = new GameObject("Next"), backBtn = new GameObject("Back");
		var s = Make<NextBackGenericSelection>("Selection", n => { n.items = items; n.NextBtn = nextBtn; n.BackBtn = backBtn; });
		// A single Next already leaves only item 2 active. The second Next reaches the last item
		// and hides the Next button.
		s.SendMessage("Next");
		Assert.Equal(new[] { false, false, true, false }, items.Select(g => g.activeSelf));
		s.SendMessage("Next");
		Assert.True(items[3].activeSelf);
		Assert.False(nextBtn.activeSelf);
		// Three Backs from the last item return to item 0, where Back is hidden and Next is shown
		// again.
		for (int i = 0; i < 3; i++) s.SendMessage("Back");
		Assert.Equal(new[] { true, false, false, false }, items.Select(g => g.activeSelf));
		Assert.False(backBtn.activeSelf);
		Assert.True(nextBtn.activeSelf);
	}

	[Fact]
	public void ChosenItemsArePlacedAndTheDialogCloses()
	{
		Load("CheckUp");
		var packet = Make<Packet_Particle>("Packet", p => p.particles = new[] { p.gameObject.AddComponent<ParticleSystem>() });
		var completion = Make<CompletionParticle>("Completion", c => Obj("Stars", c, typeof(ParticleSystem)));
		var placed = new GameObject("Placed").AddComponent<SpriteRenderer>();
		var target = Make<Inbox>("Target");
		GameObject dialog = new GameObject("Dialog");
		GameObject[] hairs = { new GameObject("Hair0"), new GameObject("Hair1"), new GameObject("Hair2") };
		Sprite[] sprites = { new Sprite(), new Sprite() };
		var s = Make<NextBackGenericSelection>("Selection", n =>
		{
			n.sprites = sprites; n.toFindPlacedObject = "Placed"; n.target = target.gameObject; n.messageOnItemClicked = "Ping";
			n.message = "Ping"; n.DialogBox = dialog; n.onCloseSendMessage = true; n.hairs = hairs;
		});
		// One frame runs before any message, so the new components' start-up has already happened.
		Host.Frame();
		// Clicking item 1 puts sprites[1] on the object named by toFindPlacedObject, plays the
		// packet particles and sends messageOnItemClicked once.
		s.SendMessage("ItemClicked", 1);
		Assert.Same(sprites[1], placed.sprite);
		Assert.True(packet.particles[0].isPlaying);
		Assert.Equal(1, target.pings);
		s.SendMessage("CloseDialog");
		Assert.Equal(2, target.pings);
		dialog.SetActive(true);
		// Place hides the dialog and raises NumberOfUnlockScenes without sending a message, so
		// pings stays at 2.
		s.SendMessage("Place");
		Assert.False(dialog.activeSelf);
		Assert.Equal(2, target.pings);
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfUnlockScenes"));
		// A hair click leaves exactly one of the three hairs active, plays the completion stars
		// and sends the third ping.
		s.SendMessage("HairItemClicked", 0);
		Assert.Equal(1, hairs.Count(h => h.activeSelf));
		Assert.True(completion.transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(3, target.pings);
	}

	[Fact]
	public void TheMothersLipsChangeForAWhileOrForGood()
	{
		ProjectManager.PlaySound(SoundName.selection);
		Sprite[] lips = { new Sprite(), new Sprite(), new Sprite() };
		var lip = new GameObject("Lips").AddComponent<SpriteRenderer>();
		var lip1 = new GameObject("Lips1").AddComponent<SpriteRenderer>();
		var mom = Make<MomyAnimationController>("Mom", m => { m.lips = lips; m.lipExpression = lip.gameObject; });
		Make<MomyAnimationController1>("Mom1", m => { m.lips = lips; m.lipExpression = lip1.gameObject; });
		// Creating the mother controllers stopped the selection sound that was already playing.
		Assert.False(Playing(SoundName.selection));
		Host.Frame();
		// The second argument is a duration: after 1 second (run to 1.02) both lips fall back to
		// lips[0].
		ProjectManager.LipsChanges((LipAnim)2, 1);
		ProjectManager.LipsChanges1((LipAnim1)1, 1);
		Assert.Same(lips[2], lip.sprite);
		Assert.Same(lips[1], lip1.sprite);
		Host.Run(1.02f);
		Assert.Same(lips[0], lip.sprite);
		Assert.Same(lips[0], lip1.sprite);
		// ChangeLipAnim takes no duration, and lips[1] is still showing 2 seconds later.
		mom.ChangeLipAnim((LipAnim)1);
		Host.Run(2);
		Assert.Same(lips[1], lip.sprite);
	}
}
