/*
 * Tests for scene scripts, run against a simulated world. Each test creates the named GameObjects
 * the scripts look up, builds the script with Make, and advances time with Host.Run. It then
 * checks positions, sounds, particles and the loaded level. Drive holds the shared car-trip check,
 * and the two car facts differ only in end x and next level. Walkers supplies the girls, legs and
 * tyres that both TyreMove facts need.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TripTests : World
{
	/// <summary>
	/// xUnit builds a new instance for each fact, so Sounds and Particles run before every test
	/// body.
	/// </summary>
	public TripTests()
	{
		Sounds();
		Particles();
	}

	/// <summary>
	/// Returns a disabled renderer, so a later assert can show that the script enabled it.
	/// </summary>
	static SpriteRenderer Unseen(string name, string tag = "Untagged")
	{
		var r = new GameObject(name) { tag = tag }.AddComponent<SpriteRenderer>();
		r.enabled = false;
		return r;
	}

	/// <summary>
	/// endX is the final bg x. With -12, one second of driving leaves bg near -3, so a full trip
	/// takes about four seconds at a steady pace. Pausing freezes both bg and the front rotation,
	/// and resuming carries on from the paused x.
	/// </summary>
	void Drive<T>(float endX, string next) where T : MonoBehaviour
	{
		// These objects must exist before Make creates the script.
		foreach (string n in new[] { "bg", "front", "back", "rim1", "rim2", "car" }) new GameObject(n);
		SpriteRenderer[] shown = { Unseen("zoom", "zoomcar"), Unseen("screen", "carscreen") };
		var indicator = new GameObject("indicator");
		T button = Make<T>("Go", b => { b.gameObject.AddComponent<Button>(); b.gameObject.AddComponent<Image>(); Set(b, "indicator", indicator); });
		Transform bg = GameObject.Find("bg").transform, front = GameObject.Find("front").transform;
		button.SendMessage("BgMoveDown");
		Assert.False(indicator.activeSelf);
		Assert.True(Playing(SoundName.carstart) && Playing(SoundName.carrun));
		Host.Run(1);
		float x = bg.position.x;
		Quaternion turned = front.rotation;
		// Compared to one decimal place.
		Assert.Equal(endX / 4, x, 1);
		Assert.NotEqual(0, turned.z);
		button.SendMessage("ByMoveUp");
		Assert.True(indicator.activeSelf && Playing(SoundName.carbreak) && !Playing(SoundName.carrun));
		Host.Run(1);
		Assert.Equal(x, bg.position.x);
		Assert.Equal(turned.z, front.rotation.z);
		button.SendMessage("BgMoveDown");
		Host.Run(2);
		// This is the share of the remaining distance covered since resuming. For example, from x
		// = -3 toward -12, bg near -7.5 gives 0.5.
		Assert.InRange((bg.position.x - x) / (endX - x), 0.45f, 0.55f);
		Host.Run(2.02f);
		Assert.Equal(endX, bg.position.x);
		// A destroyed Unity object converts to false.
		Assert.False(indicator);
		Assert.False(button.GetComponent<Button>().interactable || button.GetComponent<Image>().enabled);
		Assert.Null(GameObject.Find("car"));
		Assert.True(shown.All(s => s.enabled));
		Assert.False(Playing(SoundName.carrun) || Playing(SoundName.carstart) || Playing(SoundName.gameplay));
		Assert.True(Spawned(Particle_name.Ending_celebrations));
		// After arrival, the pause handler no longer plays the brake sound.
		button.SendMessage("ByMoveUp");
		Assert.False(Playing(SoundName.carbreak));
		// The level changes between 1.4 and 1.5 seconds after arrival.
		Host.Run(1.4f);
		Assert.NotEqual(next, Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void BgMoveDrivesPausesResumesAndEndsInShopping() => Drive<BgMove>(-12, "Shopping");

	[Fact]
	public void BgMoveHospitalDrivesToTheHospitalAndSceneSelection() => Drive<BgMoveHospital>(12, "SceneSelection");

	/// <summary>
	/// Both returned wheels are children of Tyre1 and become the script's tyres array.
	/// </summary>
	GameObject[] Walkers()
	{
		foreach (string n in new[] { "Girl1", "Girl2" }) new GameObject(n);
		foreach (string n in new[] { "Legs1", "Legs2" }) new GameObject(n).AddComponent<Animator>();
		GameObject tyre1 = new GameObject("Tyre1");
		new GameObject("Tyre2");
		return new[] { Obj("Wheel", tyre1.transform), Obj("Wheel", tyre1.transform) };
	}

	[Fact]
	public void TyreMoveWalksTheGirlsStopsThemAndRollsTheTyres()
	{
		GameObject[] tyres = Walkers();
		var cloth = new GameObject("Cloth");
		cloth.SetActive(false);
		Make<TyreMove>("Trip", t => { t.tyres = tyres; t.foldedCloth = cloth; });
		Assert.True(Playing(SoundName.gameplay) && Playing(SoundName.girlswalk));
		Transform girl = GameObject.Find("Girl1").transform, wheel = tyres[0].transform;
		// After 4.5 seconds the girls have moved right and the wheel has turned. By 4.54 seconds
		// the walking sound and leg animation have stopped.
		Host.Run(4.5f);
		Assert.True(girl.position.x > 0 && wheel.rotation.z != 0);
		Host.Run(0.04f);
		float stopped = girl.position.x;
		Assert.False(Playing(SoundName.girlswalk) || GameObject.Find("Legs1").GetComponent<Animator>().enabled);
		Host.Run(0.5f);
		Assert.Equal(stopped, girl.position.x);
		Assert.True(cloth.activeSelf);
		Host.Run(1);
		Quaternion paused = wheel.rotation;
		Host.Run(1);
		Assert.Equal(paused.z, wheel.rotation.z);
		// The wheel stays still until iTween is resumed here, and it keeps turning seven seconds
		// later.
		iTween.Resume(tyres[0]);
		Host.Run(7);
		Quaternion turning = wheel.rotation;
		Host.Frame();
		Assert.NotEqual(turning.z, wheel.rotation.z);
	}

	/// <summary>
	/// The cloth stays inactive while its renderers and Drag are added, then it is activated.
	/// nextItem links each cloth to the next one.
	/// </summary>
	GameObject Cloth(float x, GameObject next)
	{
		var cloth = new GameObject("Cloth") { tag = "foldedcloth" };
		cloth.SetActive(false);
		cloth.transform.position = new Vector3(x, -3, 0);
		cloth.AddComponent<SpriteRenderer>().enabled = false;
		Obj("Folded", cloth.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		cloth.AddComponent<Drag>().nextItem = next;
		cloth.SetActive(true);
		return cloth;
	}

	static void DragTo(GameObject cloth, Vector3 to)
	{
		Press(cloth.transform.position);
		MoveTo(to);
		Release();
	}

	[Fact]
	public void FoldedClothesDropIntoTheCartsThenTheTripGoesOn()
	{
		GameObject[] tyres = Walkers();
		GameObject[] hands = { Unseen("redhand").gameObject, Unseen("maghand").gameObject, Unseen("bluehand").gameObject };
		foreach (GameObject h in hands) h.AddComponent<Animator>().enabled = false;
		GameObject cart1 = new GameObject("cart1"), cart2 = new GameObject("cart2");
		GameObject[] popUps = { new GameObject("Pop1"), new GameObject("Pop2"), new GameObject("Pop3") };
		foreach (GameObject p in popUps) p.SetActive(false);
		// Built in reverse so each cloth can reference the following one. first starts at (-2,
		// -3).
		GameObject third = Cloth(2, null), second = Cloth(0, third), first = Cloth(-2, second);
		Make<TyreMove>("Trip", t => { t.tyres = tyres; t.foldedCloth = first; t.dialoguePopUps = popUps; });
		Press(first.transform.position);
		Assert.True(first.GetComponent<SpriteRenderer>().enabled && Playing(SoundName.buttonpress));
		// Dropping at (0, 2) misses both carts, so the cloth returns to its start and hides again.
		MoveTo(new Vector3(0, 2, 0));
		Release();
		Assert.Equal(new Vector3(-2, -3, 0), first.transform.position);
		Assert.False(first.GetComponent<SpriteRenderer>().enabled);
		// Dropping at (-2, -0.1) puts the cloth into cart1. It removes Drag and shows the folded
		// child.
		DragTo(first, new Vector3(-2, -0.1f, 0));
		Assert.Same(cart1.transform, first.transform.parent);
		Assert.False(hands[0].activeSelf);
		Assert.True(hands[1].GetComponent<SpriteRenderer>().enabled && hands[1].GetComponent<Animator>().enabled);
		Assert.True(Playing(SoundName.dragdrop) && Spawned(Particle_name.Task_Complition));
		Assert.True(first.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
		Assert.False(first.GetComponent<Drag>() || first.GetComponent<SpriteRenderer>().enabled);
		Host.Run(2);
		// Within two seconds the folded child settles at local y -0.714.
		Assert.Equal(-0.714f, first.transform.GetChild(0).localPosition.y, 3);
		// Drag is gone, so a second drag leaves the cloth in cart1.
		DragTo(first, new Vector3(3, -0.1f, 0));
		Assert.Same(cart1.transform, first.transform.parent);
		DragTo(second, new Vector3(3.3f, -0.1f, 0));
		Assert.Same(cart2.transform, second.transform.parent);
		Assert.True(hands[2].GetComponent<SpriteRenderer>().enabled);
		DragTo(third, new Vector3(-2, -0.1f, 0));
		Assert.False(hands[1].activeSelf || hands[2].activeSelf);
		// The pop-ups appear in turn about two seconds apart, each replacing the last. Walking
		// then resumes, and five seconds later CarGameHospital loads.
		Host.Run(2.1f);
		Assert.True(popUps[0].activeSelf);
		Host.Run(2);
		Assert.True(popUps[1].activeSelf && !popUps[0].activeSelf);
		Host.Run(2);
		Assert.True(popUps[2].activeSelf);
		Host.Run(2);
		Assert.True(Playing(SoundName.girlswalk) && !popUps[2].activeSelf);
		Host.Run(5);
		Assert.Equal("CarGameHospital", Application.loadedLevelName);
	}
}
