/*
 * Tests each step of a treatment by placing its component with At, then giving it a drop with Hit
 * or a drag with Press, MoveTo and Release. Each test then checks sprite and Animator flags, which
 * objects are active, and the Playing and Spawned records of sounds and particles. Art objects
 * start with the sprite hidden and the Animator disabled, so when Shown or Animating becomes true,
 * the step did it. Most steps finish the same way: the current packet hides, the next one shows,
 * and a Task_Complition particle spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A treatment scene's sounds and particles, with the helpers its steps need.</summary>
public abstract class Treatment : World
{
	protected Treatment()
	{
		Sounds();
		Particles();
	}

	/// <summary>An object with a hidden sprite and a stopped Animator.</summary>
	protected static GameObject Art(string name)
	{
		var go = new GameObject(name);
		go.AddComponent<SpriteRenderer>().enabled = false;
		go.AddComponent<Animator>().enabled = false;
		return go;
	}

	protected static bool Shown(GameObject go) => go.GetComponent<SpriteRenderer>().enabled;
	protected static bool Animating(GameObject go) => go.GetComponent<Animator>().enabled;

	/// <summary>A tool with a body dropped onto the object: a 2D collision, as the drag would make.</summary>
	protected static void Hit(Component target, string name = "Tool")
	{
		var tool = new GameObject(name);
		tool.transform.position = target.transform.position;
		tool.AddComponent<BoxCollider2D>();
		tool.AddComponent<Rigidbody2D>();
		Host.Frame();
		Object.Destroy(tool);
	}

	/// <summary>
	/// The collider is added before setup runs, so every step made this way can be tapped and hit
	/// at (x, y).
	/// </summary>
	protected static T At<T>(string name, float x, float y, System.Action<T> setup) where T : Component =>
		Make<T>(name, c => { c.transform.position = new Vector3(x, y, 0); c.gameObject.AddComponent<BoxCollider2D>(); setup(c); });

}

public class TreatmentTests : Treatment
{
	[Fact]
	public void ADraggedToolFollowsAboveThePointerAndGoesBack()
	{
		GameObject hint = Hidden("Hint"), particle = new GameObject("Particle");
		var tool = At<Drag_object>("Tool", 2, 0, d => { d.HintObject = hint; d.Partical = particle; });
		Host.Frame();
		// Pressing on the tool shows the hint and plays buttonpress while the particle stays
		// hidden.
		Press(new Vector3(2, 0, 0));
		Assert.True(hint.activeSelf && Playing(SoundName.buttonpress));
		Assert.False(particle.activeSelf);
		// With the pointer at (-1, -2), the tool sits at (-1, -0.5): the same x, 1.5 units above
		// the pointer.
		MoveTo(new Vector3(-1, -2, 0));
		Assert.Equal(-1, tool.transform.position.x, 3);
		Assert.Equal(-0.5f, tool.transform.position.y, 3);
		// Releasing snaps the tool back to (2, 0), shows the particle again and hides the hint.
		Release();
		Assert.Equal(new Vector3(2, 0, 0), tool.transform.position);
		Assert.True(particle.activeSelf);
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void CottonOnThePatientMedicatesThenMovesToTheNextPacket()
	{
		GameObject cotton = Art("Cotton"), medicine = Art("Medicine"), icon = new GameObject("Icon"), indication = new GameObject("Indication");
		GameObject current = new GameObject("Current"), next = Hidden("Next"), line = Hidden("Line"), particle = new GameObject("Particle");
		var step = At<Cotton_Scripts_f>("Patient", 3, 3, c =>
		{
			c.cotton = cotton; c.medicien = medicine; c.cotton_icon = icon; c.indication = indication;
			c.currentPacket = current; c.line = line; c.particle = particle;
		});
		// The particle hides while the patient is pressed and returns on release.
		Press(new Vector3(3, 3, 0));
		Assert.False(particle.activeSelf);
		Release();
		Assert.True(particle.activeSelf);
		Hit(step);
		// The drop plays both sounds, shows and animates cotton and medicine, and hides the icon
		// and the indication.
		Assert.True(Playing(SoundName.dragdrop) && Playing(SoundName.cotton));
		Assert.True(Shown(cotton) && Animating(cotton) && Shown(medicine) && Animating(medicine));
		Assert.False(icon.activeSelf || indication.activeSelf);
		// With no nextPacket the step does nothing visible, not even the particle. Once nextPacket
		// is set, the step shows next and the line, hides current and stops the cotton sound.
		step.SendMessage("ForNextPacket");
		Assert.False(Spawned(Particle_name.Task_Complition));
		step.nextPacket = next;
		step.SendMessage("ForNextPacket");
		Assert.True(next.activeSelf && line.activeSelf && Spawned(Particle_name.Task_Complition));
		Assert.False(current.activeSelf || Playing(SoundName.cotton));
	}

	[Fact]
	public void AnItemDroppedShowsItsAnimationThenTheNextPacket()
	{
		GameObject item = Art("Item"), icon = new GameObject("Icon"), hint = new GameObject("Hint"), layer = Hidden("Layer");
		GameObject current = new GameObject("Current"), next = Hidden("Next");
		var step = At<Item_Script_f>("Mom", 4, 0, i =>
		{
			i.Item = item; i.Item_Icon = icon; i.Hint_Item = hint; i.Layer = layer; i.nextPacket = next; i.currentPacket = current; i.pinkMom = true;
			// The SceneEnded component starts disabled, so the drop must be what enables it.
			i.gameObject.AddComponent<SceneEnded>().enabled = false;
		});
		Hit(step);
		Assert.True(layer.activeSelf && Shown(item) && Animating(item) && step.GetComponent<SceneEnded>().enabled);
		Assert.False(icon.activeSelf || hint.activeSelf);
		// Spray and bandage are started here so that After_Anim can be seen stopping them.
		ProjectManager.PlaySound(SoundName.spray);
		ProjectManager.PlaySound(SoundName.bandage);
		step.SendMessage("After_Anim");
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		Assert.False(current.activeSelf || Playing(SoundName.spray) || Playing(SoundName.bandage));
	}

	[Fact]
	public void TheMarkerDrawsRightwardsToItsEnd()
	{
		GameObject icon = Art("Icon"), marker = Art("Marker"), current = new GameObject("Current"), next = Hidden("Next"), line = Hidden("Line");
		icon.GetComponent<SpriteRenderer>().enabled = true;
		var m = At<Marker_Script_f>("MarkerTool", 0, 2, k =>
		{
			k.Marker_icon = icon; k.Marker = marker; k.Current_Packet = current; k.Next_Packet = next; k.line = line;
			// posX 2 is the marker's end, rightwards from its start at x = 0.
			k.indication = new GameObject("Indication"); k.posX = 2;
		});
		Hit(m);
		Assert.True(Shown(marker));
		Assert.False(Shown(icon));
		Press(new Vector3(0, 2, 0));
		// Dragging left leaves the marker at 0. Moving to (1, 3), it follows x only and starts the
		// marker sound while current stays active.
		MoveTo(new Vector3(-1, 2, 0));
		Assert.Equal(0, m.transform.position.x);
		MoveTo(new Vector3(1, 3, 0));
		Assert.Equal(1, m.transform.position.x, 3);
		Assert.True(Playing(SoundName.marker) && current.activeSelf);
		// Past the end it is held at x = 2, and the step completes at once, before release.
		MoveTo(new Vector3(5, 2, 0));
		Assert.Equal(2, m.transform.position.x);
		Assert.False(Shown(marker) || current.activeSelf);
		Assert.True(next.activeSelf && line.activeSelf && Spawned(Particle_name.Task_Complition));
		Release();
		Assert.False(Playing(SoundName.marker));
	}

	[Fact]
	public void TheCutterCutsLeftwardsToItsEnd()
	{
		GameObject icon = Art("Icon"), cutter = Art("Cutter"), current = new GameObject("Current"), next = Hidden("Next");
		GameObject markerLine = new GameObject("MarkerLine"), other = new GameObject("Other"), first = Hidden("FirstLayer");
		var c = At<Drag_Cutter_f>("CutterTool", 0, 2, k =>
		{
			k.Cutter_icon = icon; k.Cutter = cutter; k.Current_Packet = current; k.Next_Packet = next; k.Marker_line_Packet = markerLine;
			// The cutter mirrors the marker: it reaches posX -2 by dragging left, and the press
			// first reveals the first layer.
			k.otherGameObject = other; k.first_layer_Packet = first; k.indication1 = new GameObject("Indication"); k.posX = -2;
		});
		Hit(c);
		Assert.True(Shown(cutter));
		Press(new Vector3(0, 2, 0));
		Assert.True(first.activeSelf);
		// skin_cut is started here so that Release can be seen stopping it.
		ProjectManager.PlaySound(SoundName.skin_cut);
		MoveTo(new Vector3(1, 2, 0));
		Assert.Equal(0, c.transform.position.x);
		MoveTo(new Vector3(-3, 2, 0));
		Assert.Equal(-2, c.transform.position.x);
		// Completion also hides the marker line and otherGameObject.
		Assert.False(Shown(cutter) || current.activeSelf || markerLine.activeSelf || other.activeSelf);
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		Release();
		Assert.False(Playing(SoundName.skin_cut));
	}

	[Fact]
	public void TheSkinToolsPeelBothLayersInTurn()
	{
		GameObject first = Art("First"), left = Art("Left"), icon = Art("Icon"), current = new GameObject("Current"), next = Hidden("Next");
		GameObject ind8 = new GameObject("Indicator8"), ind9 = Hidden("Indicator9");
		icon.AddComponent<BoxCollider2D>();
		Skin_Seprate_Script_f tool1 = null;
		var tool = At<Skin_Seprate_Script_f>("SkinTool", -3, 0, s => s.gameObject.AddComponent<Animator>());
		tool1 = At<Skin_Seprate_Script_f>("SkinTool1", 3, 0, s => s.gameObject.AddComponent<Animator>());
		// Both tools share every reference and differ only in msg and position.
		foreach (var (s, msg) in new[] { (tool, "tool"), (tool1, "tool1") })
		{
			s.msg = msg; s.Skin_S_T = tool.gameObject; s.Skin_S_T1 = tool1.gameObject; s.Skin_S_T_icon = icon; s.first_layer = first;
			s.first_layer_left = left; s.Indicator8 = ind8; s.Indicator9 = ind9; s.Current_Packet = current; s.Next_Packet = next;
			s.gameObject.AddComponent<SpriteRenderer>().enabled = false;
		}
		// Dropping on the first tool shows it and disables the icon's collider; tapping it then
		// plays the first layer's peel and turns off its own collider.
		Hit(tool);
		Assert.True(Shown(tool.gameObject) && !ind8.activeSelf && !icon.GetComponent<BoxCollider2D>().enabled);
		Tap(new Vector3(-3, 0, 0));
		Assert.True(Animating(first) && tool.GetComponent<Animator>().enabled && Playing(SoundName.remove_layer));
		Assert.False(tool.GetComponent<BoxCollider2D>().enabled || ind9.activeSelf);
		// Indicator9 appears only after a delay, which 1.2 s covers.
		Host.Run(1.2f);
		Assert.True(ind9.activeSelf);
		// packet_tool re-enables the icon's collider and the second tool's collider, hides the
		// first tool and stops the sound.
		tool.SendMessage("packet_tool");
		Assert.True(icon.GetComponent<BoxCollider2D>().enabled && tool1.GetComponent<BoxCollider2D>().enabled);
		Assert.False(Shown(tool.gameObject) || Playing(SoundName.remove_layer));
		Hit(tool1);
		Assert.True(Shown(tool1.gameObject) && ind9.activeSelf);
		Tap(new Vector3(3, 0, 0));
		Assert.True(Animating(left));
		// packet_tool1 ends the step: current and Indicator9 hide and next shows.
		tool1.SendMessage("packet_tool1");
		Assert.False(Shown(tool1.gameObject) || current.activeSelf || ind9.activeSelf);
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void SuckingClearsTheBloodSpots()
	{
		GameObject icon = new GameObject("Icon"), suck = Hidden("Suck"), current = new GameObject("Current"), next = Hidden("Next");
		GameObject[] blood = Enumerable.Range(1, 4).Select(i => new GameObject("Blood" + i)).ToArray();
		foreach (GameObject b in blood) b.AddComponent<Animator>();
		// Four spots at x = 0, 2, 4, 6 with msg blood1 to blood4; each spot refers to all four
		// blood objects.
		Sucking_script_f[] spots = Enumerable.Range(0, 4).Select(i => At<Sucking_script_f>("Spot", 2 * i, -3, s =>
		{
			s.msg = "blood" + (i + 1); s.Suck_tool = suck; s.Suck_toolIcon = icon; s.blood1 = blood[0]; s.blood2 = blood[1]; s.blood3 = blood[2];
			s.blood4 = blood[3]; s.nextPacket = next; s.CurrentPacket = current; s.secondLayer = new GameObject("Second");
		})).ToArray();
		Tap(new Vector3(0, -3, 0));
		Assert.True(suck.activeSelf);
		Assert.False(icon.activeSelf);
		foreach (Sucking_script_f s in spots) Hit(s);
		Assert.True(Playing(SoundName.blood_sucking) && Playing(SoundName.dragdrop));
		// Each spot fires its own trigger on its own blood object: blood1 gets moveNext, blood2
		// gets moveNext1, and so on.
		Assert.Equal(new[] { "moveNext", "moveNext1", "moveNext2", "moveNext3" }, blood.Select(b => b.GetComponent<Animator>().triggers.Single()));
		// The next packet waits: it is still hidden after 1.46 s and shown 0.04 s later, with
		// current and the last spot's second layer hidden.
		Host.Run(1.46f);
		Assert.False(next.activeSelf);
		Host.Run(0.04f);
		Assert.True(next.activeSelf && !current.activeSelf && !spots[3].secondLayer.activeSelf);
	}

	[Fact]
	public void NineStitchesCloseTheCut()
	{
		GameObject icon = new GameObject("Icon"), stitches = Hidden("Stitches"), current = new GameObject("Current"), next = Hidden("Next");
		// Stitch i sits at x = 2i - 10, so stitch 1 is at -8 and stitch 9 at 8. Each has msg i,
		// and a scene object named stitches-layer i is created with it.
		Stitches_Script_f[] all = Enumerable.Range(1, 9).Select(i => At<Stitches_Script_f>("Stitch" + i, 2 * i - 10, 4, s =>
		{
			s.msg = i.ToString(); s.Stithches_icon = icon; s.Stithches = stitches; s.Current_Packet = current; s.Next_Packet = next;
			new GameObject("stitches-layer" + i);
		})).ToArray();
		// x = -4 is stitch 3; tapping it shows the stitches tool.
		Tap(new Vector3(-4, 4, 0));
		Assert.True(stitches.activeSelf);
		// i % 8 hits stitches 1 to 8 and then stitch 1 again: nine hits, only eight distinct.
		for (int i = 0; i < 9; i++) Hit(all[i % 8]);
		Host.Frame();
		// After a frame layer 8 is gone and layer 9 remains; the repeated hit does not complete
		// the cut, so next stays hidden.
		Assert.Null(GameObject.Find("stitches-layer8"));
		Assert.NotNull(GameObject.Find("stitches-layer9"));
		Assert.True(Playing(SoundName.stich) && icon.activeSelf && !next.activeSelf);
		// The ninth distinct stitch completes the step.
		Hit(all[8]);
		Assert.False(icon.activeSelf || current.activeSelf);
		Assert.True(next.activeSelf && Spawned(Particle_name.Task_Complition));
		// A later hit leaves a reshown current packet active.
		current.SetActive(true);
		Hit(all[0]);
		Assert.True(current.activeSelf);
	}
}
