/*
 * Tests the step scripts of a treatment scene through the Treatment base. The steps covered are
 * layer and packet taps, the baby reveal, dust that fades under laser hits, a counting text,
 * tapped animations, a dragged bottle, items swiped out of a scroll list, and animation triggers.
 * At places a component at given x and y so that Tap, Press, MoveTo and Release at that point
 * reach it. Most steps end the same way: they show the next packet, hide the current one and often
 * spawn the Task_Complition particles.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class StepTests : Treatment
{
	[Fact]
	public void TappingTheLayerShowsTheSecondLayerAndTheNextPacket()
	{
		GameObject layer1 = new GameObject("Layer1"), layer2 = Hidden("Layer2"), layer3 = new GameObject("Layer3");
		GameObject current = new GameObject("Current"), next = Hidden("Next");
		At<Second_layer_Script_f>("Layer", 0, 0, s => { s.Layer1 = layer1; s.Layer2 = layer2; s.Layer3 = layer3; s.lastPacket = true; s.nextPacket = next; s.currentPacket = current; });
		Tap(Vector3.zero);
		// One tap shows the second layer and the next packet and plays the puch sound. It hides
		// the first and third layers and the current packet.
		Assert.True(layer2.activeSelf && next.activeSelf && Playing(SoundName.puch));
		Assert.False(layer1.activeSelf || layer3.activeSelf || current.activeSelf);
	}

	[Fact]
	public void TappingMovesToTheNextPacketAndOnTheLastKeepsIt()
	{
		GameObject next = Hidden("Next"), indication = Hidden("Indication"), other = new GameObject("OtherMom"), skin = new GameObject("Skin");
		GameObject current = Art("Current"), child = Obj("Child", current.transform);
		current.GetComponent<SpriteRenderer>().enabled = true;
		var step = At<NextPacket_Script_f>("Step", 0, 0, n => { n.nextPacket = next; n.Indication = indication; n.otherMomPacket = other; n.skinLayer = skin; n.currentPacket = current; n.LastPacket = true; });
		Tap(Vector3.zero);
		// With LastPacket set, the current packet stays active, but its sprite and child are
		// hidden. The other mother's packet and the skin layer are hidden too.
		Assert.True(next.activeSelf && indication.activeSelf && current.activeSelf);
		Assert.False(other.activeSelf || skin.activeSelf || Shown(current) || child.activeSelf);
		step.LastPacket = false;
		Tap(Vector3.zero);
		// Once LastPacket is cleared, a tap deactivates the current packet itself.
		Assert.False(current.activeSelf);
	}

	/// <summary>
	/// Reads Baby_Script_f's private static number by reflection. An even value means the boy is
	/// shown.
	/// </summary>
	static int Drawn() => (int)typeof(Baby_Script_f).GetField("number", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

	[Fact]
	public void TheFirstTapOnTheMomRevealsABoyOrAGirl()
	{
		GameObject current = new GameObject("Current"), next = Hidden("Next"), layer = Hidden("Stitches");
		// The two mothers sit at x = -2 and x = 2, so each tap reaches only its own script.
		foreach (var (mom, x) in new[] { ("bluemom", -2), ("pinkmom", 2) })
		{
			GameObject boy = Art("Boy"), girl = Art("Girl");
			At<Baby_Script_f>("Mom", x, 0, b => { b.msg = mom; b.boy = boy; b.girl = girl; b.nextPacket = next; b.currentPacket = current; b.stitches_layer = layer; });
			Tap(new Vector3(x, 0, 0));
			bool isBoy = Drawn() % 2 == 0;
			// Only the drawn child is shown and animating, e.g. number 4 shows the boy and number
			// 5 the girl.
			Assert.Equal(isBoy, Shown(boy) && Animating(boy));
			Assert.Equal(!isBoy, Shown(girl) && Animating(girl));
			Assert.True(Playing(SoundName.baby_crying) && Playing(isBoy ? SoundName.its_a_boy : SoundName.its_a_girl));
			ProjectManager.MFX.StopAll();
			Host.Run(2.5f);
			// Within 2.5 seconds the script shows the next packet and stitches layer and hides the
			// current packet.
			Assert.True(next.activeSelf && layer.activeSelf && !current.activeSelf && !Playing(SoundName.baby_crying));
			Tap(new Vector3(x, 0, 0));
			// A second tap on the same mother does not make the baby cry again.
			Assert.False(Playing(SoundName.baby_crying));
		}
		GameObject asfBoy = Hidden("Boy"), asfGirl = Hidden("Girl");
		At<Baby_Script_f>("Asf", 0, 3, b => { b.AsfScene = true; b.boy = asfBoy; b.girl = asfGirl; });
		Host.Frame();
		// In the AsfScene variant there is no tap. After one frame the shown child follows the
		// parity of number.
		Assert.Equal(Drawn() % 2 == 0, asfBoy.activeSelf);
		Assert.Equal(Drawn() % 2 != 0, asfGirl.activeSelf);
	}

	/// <summary>
	/// Builds a fading target: a sprite at the given alpha, a collider and rigidbody so collisions
	/// reach it, the fade direction and "Laser" as the collider name it reacts to.
	/// </summary>
	static Transparency0_1 Dust(Transparency from, float alpha, string name, Component parent = null, System.Action<Transparency0_1> setup = null) =>
		Make<Transparency0_1>(name, t =>
		{
			t.gameObject.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
			t.gameObject.AddComponent<BoxCollider2D>();
			t.gameObject.AddComponent<Rigidbody2D>();
			t.transparencyFrom = from; t.checkCollision = true; t.checkCollisionWith = "Laser";
			setup?.Invoke(t);
		}, parent);

	[Fact]
	public void HitsFadeInOrWipeAwayTheDust()
	{
		var inbox = Make<Inbox>("Target");
		var bar = new GameObject("Bar");
		bar.transform.localScale = new Vector3(1, 0, 1);
		new GameObject("OnIndicators");
		Transparency0_1 fade = Dust(Transparency.zeroToOne, 0, "Fade", null, t =>
		{
			t.hasBarController = true; t.barController = bar; t.sendMessageOnCompletion = true; t.target = inbox.gameObject; t.message = "Ping";
		});
		Dust(Transparency.oneToZero, 1, "Wall");
		Host.Frame();
		// A hit from anything not named "Laser" leaves the alpha at 0.
		Hit(fade, "Other");
		Assert.Equal(0, fade.GetComponent<SpriteRenderer>().color.a);
		Hit(fade, "Laser");
		Host.Frame();
		Assert.Null(GameObject.Find("OnIndicators"));
		// One laser hit adds 0.2 to both the alpha and the bar's y scale, and destroys the
		// OnIndicators object.
		Assert.Equal(0.2f, fade.GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(0.2f, bar.transform.localScale.y, 3);
		// Four more hits make five in all, and 5 × 0.2 reaches full alpha. The collider and
		// rigidbody are then removed.
		for (int i = 0; i < 4; i++) Hit(fade, "Laser");
		Host.Frame();
		Assert.Null(fade.GetComponent<BoxCollider2D>());
		Assert.Null(fade.GetComponent<Rigidbody2D>());
		Assert.Equal(0, inbox.pings);
		Host.Run(0.5f);
		// The completion message arrives half a second after the last hit, not at once.
		Assert.Equal(1, inbox.pings);
		var icon = Make<ActivateNextIcon>("Icon", a => a.NextIcon = Hidden("NextIcon"));
		var container = new GameObject("Laser_Dust");
		Transparency0_1[] dust = { Dust(Transparency.oneToZero, 1, "Dust", container.transform, t => { t.sendMessageOnCompletion = true; t.target = inbox.gameObject; t.message = "Ping"; }),
			Dust(Transparency.oneToZero, 1, "Dust", container.transform) };
		dust[1].transform.position = new Vector3(3, 0, 0);
		Host.Frame();
		for (int i = 0; i < 6; i++) Hit(dust[0], "Laser");
		Host.Run(0.4f);
		// Six hits finish the first piece. It still exists at 0.4 seconds and is destroyed by 0.5
		// seconds, sending its ping then.
		Assert.True(dust[0] && inbox.pings == 1);
		Host.Run(0.1f);
		Assert.False(dust[0]);
		Assert.Equal(2, inbox.pings);
		Host.Frame();
		Assert.False(container);
		// One frame later the Laser_Dust container is gone and the registered icon's NextIcon is
		// shown.
		Assert.True(icon.NextIcon.activeSelf);
	}

	[Fact]
	public void TheTextCountsUpThenMovesOn()
	{
		ProjectManager.PlaySound(SoundName.marker);
		GameObject current = new GameObject("Current"), next = Hidden("Next");
		var text = Make<Text>("Ecg");
		Make<TextController>("Counter", c => { c.Ecgtext = text; c.start = 0; c.limit = 3; c.delayForChangingText = 1; c.nextPacket = next; c.currentPacket = current; c.name = SoundName.marker; });
		// The starting value is written at creation, before any frame.
		Assert.Equal("0", text.text);
		Host.Run(1);
		Assert.Equal("1", text.text);
		Host.Run(1.9f);
		// The text rises by one every delayForChangingText second. At 2.9 seconds it reads "2" and
		// the next packet is still hidden.
		Assert.Equal("2", text.text);
		Assert.False(next.activeSelf);
		Host.Run(0.2f);
		// By 3.1 seconds the limit of 3 is reached. The next packet is shown, the particles spawn,
		// the current packet is hidden and the marker sound stops.
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		Assert.False(current.activeSelf || Playing(SoundName.marker));
		var menu = Make<Text>("Menu");
		Make<TextController>("MenuCounter", c => { c.Ecgtext = menu; c.start = 50; c.limit = 52; c.delayForChangingText = 1; c.mainMenuText = true; });
		Host.Run(2.4f);
		Assert.Equal("51", menu.text);
		Host.Run(0.2f);
		// With mainMenuText the counter does not move on: it reads "51" at 2.4 seconds and is back
		// at "50" by 2.6 seconds.
		Assert.Equal("50", menu.text);
	}

	[Fact]
	public void TapsStartAnimationsAndTheScissorBringsTheNextPacket()
	{
		GameObject indicator = new GameObject("Indicator"), image = Hidden("Ultrasound"), next = Hidden("Next");
		image.AddComponent<iTweenMoveHelper>().enabled = false;
		var anim = At<PlayAnimation>("Anim", -2, 0, p => { p.gameObject.AddComponent<Animator>().enabled = false; p.indicator = indicator; });
		At<PlayAnimation>("Probe", 2, 0, p => { p.ultraSoundMouse = true; p.ultrasoundImage = image; });
		var scissor = At<PlayAnimation>("Scissor", 0, 2, p => { p.scissor = true; p.gameObject.AddComponent<Animator>().enabled = false; });
		Tap(new Vector3(0, 2, 0));
		// A tap on the scissor leaves its Animator disabled.
		Assert.False(scissor.GetComponent<Animator>().enabled);
		Tap(new Vector3(-2, 0, 0));
		// A tap on the plain animation enables its Animator and hides its indicator.
		Assert.True(anim.GetComponent<Animator>().enabled);
		Assert.False(indicator.activeSelf);
		Tap(new Vector3(2, 0, 0));
		// A tap on the probe shows the ultrasound image.
		Assert.True(image.activeSelf);
		scissor.ultrasoundImage = image;
		scissor.nextPacket = next;
		scissor.SendMessage("MoveChord");
		// MoveChord enables the image's iTweenMoveHelper and shows the next packet about 1.5
		// seconds later (hidden at 1.48, shown at 1.52).
		Assert.True(image.GetComponent<iTweenMoveHelper>().enabled);
		Host.Run(1.48f);
		Assert.False(next.activeSelf);
		Host.Run(0.04f);
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		next.SetActive(false);
		scissor.babyBoy = true;
		scissor.SendMessage("MoveChord");
		// With babyBoy set, MoveChord shows the next packet straight away.
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void TheBottleIsGrabbedAboveTheFingerAndMessagesItsTarget()
	{
		Inbox target = At<Inbox>("Target", 3, 3, t => { }), updown = Make<Inbox>("UpDown");
		var bottle = At<bottleDraging>("Bottle", 0, -2, b =>
		{
			b.moveAway = 1; b.detectCollisionWithThisObject = target.gameObject; b.messageNameOnCollision = "Ping";
			b.particle = b.gameObject.AddComponent<ParticleSystem>(); b.particleSound = b.gameObject.AddComponent<AudioSource>();
			b.SendMessageOnMouseDown = b.SendMessageOnMouseUp = true; b.targetMouseUpDown = updown.gameObject; b.messageNameUp = b.messageNameDown = "Ping";
		});
		Host.Frame();
		// After one frame the bottle registers as ProjectManager.drag.
		Assert.Same(bottle, ProjectManager.drag);
		Press(new Vector3(0, -2, 0));
		Assert.True(bottle.particle.isPlaying && bottle.particleSound.isPlaying);
		// A press on the bottle starts its particle and sound and sends messageNameDown once.
		Assert.Equal(1, updown.pings);
		MoveTo(new Vector3(-2, -3, 0));
		// While dragged, the bottle stays moveAway above the finger: the finger at (-2, -3) puts
		// it at (-2, -2).
		Near(new Vector3(-2, -2, 0), bottle.transform.position);
		Release();
		Assert.Equal(2, updown.pings);
		Assert.False(bottle.particle.isPlaying);
		// Release sends the up message, stops the particle and returns the bottle to where it
		// started.
		Assert.Equal(new Vector3(0, -2, 0), bottle.transform.position);
		Press(new Vector3(0, -2, 0));
		MoveTo(new Vector3(3, 2, 0));
		MoveTo(new Vector3(3, 2.1f, 0));
		Release();
		// Dragged so that it sits over the target at (3, 3), the bottle sends
		// messageNameOnCollision to it on release.
		Assert.Equal(1, target.pings);
		Assert.Equal(3, updown.pings);
		ProjectManager.EnableDisableDrag(bottle.gameObject, false);
		// Disabling drag turns off both the script and its BoxCollider2D.
		Assert.False(bottle.enabled || bottle.GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void ASwipedItemIsPlacedInTheBoxOrFallsAway()
	{
		GameObject prefab = Prefab("Necklace", typeof(SpriteRenderer));
		// The dropped copy is made from this prefab with this tag, and an accepted drop removes
		// the target's old child.
		prefab.tag = "neclas";
		var target = new GameObject("Neck");
		var old = Obj("Old", target.transform);
		var scroll = Make<ScrollRect>("Scroll");
		var item = Make<Drag_Item>("Item", d =>
		{
			d.srct = scroll; d.preFabInst = prefab; d.down = true; d.scl = Vector3.one; d.obj = target; d.pos = new Vector3(0, 0.5f, 0);
			d.xG = -1; d.xL = 1; d.yG = -1; d.yL = 1; d.particl = d.gameObject.AddComponent<ParticleSystem>(); d.i_layer = 7;
		});
		foreach (bool inBox in new[] { true, false })
		{
			Press(new Vector3(0, 3, 0));
			item.OnPointerDown(new PointerEventData());
			MoveTo(new Vector3(0, 2, 0));
			// Moving from y 3 to y 2 is not yet far enough to make a copy.
			Assert.Null(item.move);
			MoveTo(new Vector3(0, -1, 0));
			GameObject moved = item.move;
			Near(new Vector3(0, -1, 0), moved.transform.position);
			// At y -1 a copy follows the finger, and the scroll list is disabled while it is
			// dragged.
			Assert.False(scroll.enabled);
			MoveTo(inBox ? new Vector3(0.5f, 0, 0) : new Vector3(3, 0, 0));
			Release();
			// The scroll list is enabled again whether the drop is accepted or not.
			Assert.True(scroll.enabled);
			if (inBox)
			{
				Assert.False(old);
				Assert.Same(target.transform, moved.transform.parent);
				// A drop at (0.5, 0) lies inside xG to xL and yG to yL. The copy becomes the
				// target's child at pos, with sortingOrder i_layer, and the particle plays.
				Assert.Equal(new Vector3(0, 0.5f, 0), moved.transform.localPosition);
				Assert.Equal(7, moved.GetComponent<SpriteRenderer>().sortingOrder);
				Assert.True(item.particl.isPlaying);
			}
			else
			{
				Assert.True(moved.GetComponent<Rigidbody>().useGravity);
				Host.Run(1);
				// A drop at (3, 0) gets a Rigidbody with gravity and is destroyed within a second.
				Assert.False(moved);
			}
		}
		item.down = false;
		item.scl = new Vector3(2, 2, 1);
		// Each direction flag is set by reflection. For "up", the moves go to (0, 1.5), then (3,
		// 3), then (0, 3).
		foreach (var (dir, x, y) in new[] { ("right", 2, 0), ("left", -2, 0), ("up", 0, 3) })
		{
			Set(item, dir, true);
			Press(Vector3.zero);
			item.OnPointerDown(new PointerEventData());
			MoveTo(new Vector3(x / 2f, y / 2f, 0));
			MoveTo(new Vector3(x + y, y + x, 0));
			// Neither half the distance nor a move off the chosen axis makes a copy.
			Assert.Null(item.move);
			MoveTo(new Vector3(x, y, 0));
			// A full move along the chosen axis makes a copy scaled to scl.
			Assert.Equal(item.scl, item.move.transform.localScale);
			Release();
		}
	}

	[Fact]
	public void ClipEventsAdvanceTheNextIconASecondLater()
	{
		var icon = Make<ActivateNextIcon>("Icon", a => a.NextIcon = Hidden("NextIcon"));
		var shower = Make<StartStopAnimation>("Shower");
		shower.SendMessage("ActivateNextIcon");
		Host.Run(0.98f);
		// The clip event reaches the registered icon, whose NextIcon appears between 0.98 and 1.02
		// seconds.
		Assert.False(icon.NextIcon.activeSelf);
		Host.Run(0.04f);
		Assert.True(icon.NextIcon.activeSelf);
		shower.SendMessage("ActivateNextIcon2");
		Host.Run(1.02f);
		// ActivateNextIcon2 destroys the object that received it within about a second.
		Assert.False(shower);
	}

	[Fact]
	public void AnimationTriggersStartStopOnTimeOrOnCollision()
	{
		var auto = Make<StartStopAnimation>("Auto", s =>
		{
			s.gameObject.AddComponent<Animator>();
			s.startParameterName = "Go"; s.stopParameterName = "Halt"; s.autoStopAnim = true; s.stopAutoAnimAfterTime = 2;
		});
		Host.Frame();
		// The start trigger fires on the first frame, and the stop trigger follows
		// stopAutoAnimAfterTime, 2 seconds, later.
		Assert.Equal(new[] { "Go" }, auto.GetComponent<Animator>().triggers);
		Host.Run(2);
		Assert.Equal(new[] { "Go", "Halt" }, auto.GetComponent<Animator>().triggers);
		foreach (string flag in new[] { "OnCollisionStartAnimation", "OnCollisionStopAnimation" })
		{
			var hit = Make<StartStopAnimation>("Shower", s =>
			{
				s.gameObject.AddComponent<Animator>();
				s.gameObject.AddComponent<BoxCollider>();
				s.startParameterName = "Go"; s.stopParameterName = "Halt";
				// The collision settings are set by reflection before the component's first frame.
				Set(s, "nameCheckForCollision", "ShowerCollider");
				Set(s, flag, true);
			});
			foreach (string name in new[] { "Other", "ShowerCollider" })
			{
				var other = new GameObject(name);
				other.AddComponent<BoxCollider>();
				other.AddComponent<Rigidbody>();
				Host.Frame();
				// Each collider is removed after one frame so the next one makes a fresh contact.
				Object.Destroy(other);
				Host.Frame();
			}
			// Only the collider named nameCheckForCollision fires, and it fires just the trigger
			// picked by the flag.
			Assert.Equal(new[] { flag.Contains("Start") ? "Go" : "Halt" }, hit.GetComponent<Animator>().triggers);
			// Removed so the next pass's colliders touch only the new object.
			Object.Destroy(hit.gameObject);
		}
	}
}
