/*
 * Checks the game's small helper components: blinking, sprite swapping, sorting layers, animator
 * triggers, timed hiding, random backgrounds, the camera aspect and ProjectManager's component
 * switches. Each test builds objects with World's Make or Obj, steps the host clock and asserts
 * what the components set. Step times bracket each change from both sides, so they state a window
 * for it rather than an exact frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : World
{
	/// <summary>
	/// Steps add up: each runs the host for its time on top of the steps before, then checks
	/// whether the behaviour is enabled.
	/// </summary>
	static void Check(Behaviour b, params (float after, bool shown)[] steps)
	{
		foreach (var (after, shown) in steps)
		{
			Host.Run(after);
			Assert.Equal(shown, b.enabled);
		}
	}

	[Fact]
	public void EyesBlinkUntilTheObjectIsHidden()
	{
		var eye = Make<Image>("Eye", e => e.gameObject.AddComponent<Eye_Blinking>());
		// The eye stays open for 0.38 s, closes within the next 0.24 s and is still shut 0.76 s
		// later.
		Check(eye, (0.38f, true), (0.24f, false), (0.76f, false));
		eye.gameObject.SetActive(false);
		// While hidden it must not blink; once shown again it stays shut for 0.98 s and opens by
		// 2.02 s.
		Check(eye, (3, false));
		eye.gameObject.SetActive(true);
		Check(eye, (0.98f, false), (1.04f, true));
	}

	[Fact]
	public void SpritesBlinkOrSwapOnTime()
	{
		var blink = Make<Image>("Blink", b => b.gameObject.AddComponent<SpriteOnOff>().onOffAfterTime = 1);
		// With onOffAfterTime 1, cumulative times are off at 0 and 1.28 s, on at 1.32 and 1.56 s,
		// and off again by 1.64 s.
		Check(blink, (0, false), (1.28f, false), (0.04f, true), (0.24f, true), (0.08f, false));
		Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite() };
		var swap = Make<ToggleSprites>("Swap", t => { t.gameObject.AddComponent<SpriteRenderer>(); t.spritesToToggle = sprites; t.toggleAfterTime = 0.7f; });
		// Twenty one-second steps with toggleAfterTime 0.7 must show all three sprites.
		var seen = Enumerable.Range(0, 20).Select(i => { Host.Run(1); return swap.GetComponent<SpriteRenderer>().sprite; }).ToList();
		Assert.Equal(3, seen.Distinct().Count());
		foreach (MonoBehaviour m in new MonoBehaviour[] { swap, Make<SpriteOnOff>("Click", s => { s.OnOffOnClick = true; s.gameObject.AddComponent<SpriteRenderer>(); }) })
		{
			// The same message must hide the renderer on both kinds of component.
			m.SendMessage("OnClickSpriteOnOff");
			Assert.False(m.GetComponent<SpriteRenderer>().enabled);
		}
		var toggle = Make<Toggle_Sprite>("Toggle", t => { t.gameObject.AddComponent<Image>(); t.gameObject.AddComponent<AudioSource>(); t.spritesToToggle = sprites.Take(2).ToArray(); });
		// The two sprites swap about once a second, and the sound plays only on the swap back to
		// sprites[0].
		Host.Run(1.02f);
		Assert.Same(sprites[1], toggle.GetComponent<Image>().sprite);
		Assert.False(toggle.GetComponent<AudioSource>().isPlaying);
		Host.Run(1);
		Assert.Same(sprites[0], toggle.GetComponent<Image>().sprite);
		Assert.True(toggle.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SpritesChangeAndFollowTheirParent()
	{
		Sprite[] set = { new Sprite(), new Sprite() };
		var change = Make<ChangeSprite>("Change", c => { c.gameObject.AddComponent<SpriteRenderer>(); c.sp = new Sprite(); c.setOfSprites = set; });
		var renderer = change.GetComponent<SpriteRenderer>();
		change.Change();
		Assert.Same(change.sp, renderer.sprite);
		// Two calls must end on set[1].
		change.ChangeNextSprite();
		change.ChangeNextSprite();
		Assert.Same(set[1], renderer.sprite);
		var child = new GameObject("Child").AddComponent<SpriteRenderer>();
		// With ifParentSpriteisFalse, the child is off while the parent's renderer is on, and on
		// once it is off.
		var parent = Make<SpriteIntelligence>("Parent", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.childs = new[] { child.gameObject }; s.ifParentSpriteisFalse = true; });
		Host.Frame();
		Assert.False(child.enabled);
		parent.GetComponent<SpriteRenderer>().enabled = false;
		Host.Frame();
		Assert.True(child.enabled);
	}

	[Fact]
	public void SortingTriggersAndTimedHidingSetTheirComponents()
	{
		var sorting = Make<SetSortingLayer>("Sort", s => { s.gameObject.AddComponent<SpriteRenderer>().sortingOrder = 2; s.layer = "Top"; s.sortingOrder = 9; });
		var r = sorting.GetComponent<Renderer>();
		// The frame before SetSorting lets the component start and record the original "Default"
		// and 2 that ReSetSorting restores.
		Host.Frame();
		sorting.SetSorting();
		Assert.Equal(("Top", 9), (r.sortingLayerName, r.sortingOrder));
		sorting.ReSetSorting();
		Assert.Equal(("Default", 2), (r.sortingLayerName, r.sortingOrder));
		Make<SetSortingLayer>("Sort2", s => { s.gameObject.AddComponent<SpriteRenderer>(); s.layer = "Top"; s.OnStartSet = true; });
		Host.Frame();
		Assert.Equal("Top", GameObject.Find("Sort2").GetComponent<Renderer>().sortingLayerName);
		var color = Make<ColorController>("Color", c => c.gameObject.AddComponent<Animator>());
		color.StartTransparency();
		color.StopTransparency();
		color.SetDefault();
		// The animator must record the three triggers in this order.
		Assert.Equal(new[] { "StartTransparency255", "StartTransparency0", "DefaultState" }, color.GetComponent<Animator>().triggers);
		var timed = Make<deactivationAfterTime>("Timed", d => d.endTime = 1);
		// The timer restarts on each activation, hiding the object between 0.96 and 1.02 s both
		// times.
		foreach (int i in new[] { 0, 1 })
		{
			timed.gameObject.SetActive(true);
			Host.Run(0.96f);
			Assert.True(timed.gameObject.activeSelf);
			Host.Run(0.06f);
			Assert.False(timed.gameObject.activeSelf);
		}
	}

	[Fact]
	public void BackgroundsAndTheCameraAspectAreSetAtTheStart()
	{
		Sprite[] backgrounds = { new Sprite(), new Sprite(), new Sprite() };
		var shown = Enumerable.Range(0, 20).Select(i =>
		{
			var b = Make<FBackgroundChange>("Bg", f => { f.gameObject.AddComponent<SpriteRenderer>(); f.backgrounds = backgrounds; });
			Host.Frame();
			return b.GetComponent<SpriteRenderer>().sprite;
		}).Distinct().ToList();
		// Twenty fresh objects must pick only between the first two backgrounds, never the third.
		Assert.Equal(2, shown.Count);
		Assert.DoesNotContain(backgrounds[2], shown);
		Make<MultiResolution>("Res");
		// The main camera aspect must be 16:9, about 1.7778, to four decimals.
		Assert.Equal(16 / 9f, UnityEngine.Camera.main.aspect, 4);
	}

	[Fact]
	public void ProjectManagerSwitchesComponentsThatAreThere()
	{
		var full = Obj("Full", null, typeof(BoxCollider), typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(MeshRenderer), typeof(Animator));
		var empty = new GameObject("Empty");
		// The object with no components must pass through every switch without throwing.
		foreach (GameObject go in new[] { full, empty })
		{
			ProjectManager.EnableDisableButtonFunctionality(go, false);
			ProjectManager.EnableDisableBoxCollider2D(go, false);
			ProjectManager.EnableDisableSpriteRenderer(go, false);
			ProjectManager.EnableDisableMeshRenderer(go, false);
			ProjectManager.EnableDisableAnimator(go, false);
		}
		Assert.False(full.GetComponent<BoxCollider>().enabled || full.GetComponent<BoxCollider2D>().enabled || full.GetComponent<Animator>().enabled);
		Assert.False(full.GetComponent<SpriteRenderer>().enabled || full.GetComponent<MeshRenderer>().enabled);
	}
}
