using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world, with the build list and a main camera, and builds what it
/// needs as the scene would: fields set before the object wakes.
/// </summary>
public abstract class World
{
	public static readonly string[] Scenes = { "Splash", "MainMenu", "SceneSelection", "CarGame", "Shopping", "CarGameHospital",
		"CharacterSelection", "FirstAid", "CheckUp", "Surgery", "BabyCleaning", "CMainScene", "AsfScene" };

	protected World()
	{
		Host.Reset();
		Host.buildList = Scenes;
		Host.sceneLoaded = name => Camera();
		Camera();
		UnityEngine.Random.InitState(1);
	}

	protected static Camera Camera() => Make<Camera>("Main Camera", c => { c.tag = "MainCamera"; c.transform.position = new Vector3(0, 0, -10); });

	/// <summary>An object with one component, woken after setup as a scene's would be.</summary>
	protected static T Make<T>(string name, Action<T> setup = null, Component parent = null) where T : Component
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		T c = go.AddComponent<T>();
		setup?.Invoke(c);
		go.SetActive(true);
		return c;
	}

	protected static GameObject Hidden(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static GameObject Obj(string name, Component parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

	protected static void Load(string scene) { UnityEngine.SceneManagement.SceneManager.LoadScene(scene); Host.Frame(); }

	/// <summary>A SoundManager listing every SoundName, each an AudioSource.</summary>
	protected static SoundManager Sounds() => Make<SoundManager>("SoundManager", m => Set(m, "Sounds",
		Enum.GetValues<SoundName>().Select(n => new SoundClass { id = n, soundClip = Obj(n.ToString(), m, typeof(AudioSource)).GetComponent<AudioSource>() }).ToList()));

	protected static bool Playing(SoundName n) => ProjectManager.MFX.GetSound(n).isPlaying;

	/// <summary>A particles_script listing both particle systems, kept as assets.</summary>
	protected static particles_script Particles() => Make<particles_script>("particles", p => Set(p, "particle",
		Enum.GetValues<Particle_name>().Select(n => new particleclass { id = n, particles = Prefab(n.ToString(), typeof(ParticleSystem)).GetComponent<ParticleSystem>() }).ToList()));

	protected static GameObject Prefab(string name, params Type[] components)
	{
		GameObject go = Host.Asset(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>Whether a copy of that particle system was spawned.</summary>
	protected static bool Spawned(Particle_name n) => GameObject.Find(n + "(Clone)") != null;

	/// <summary>Presses the mouse over a world point for one frame, then releases it the next.</summary>
	protected static void Tap(Vector3 world)
	{
		Press(world);
		Release();
	}

	protected static void Press(Vector3 world)
	{
		Host.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(world);
		Host.mouseHeld = true;
		Host.Frame();
	}

	protected static void MoveTo(Vector3 world)
	{
		Host.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(world);
		Host.Frame();
	}

	protected static void Release()
	{
		Host.mouseHeld = false;
		Host.Frame();
	}

	/// <summary>A 960 x 1600 screen: twice the design size.</summary>
	protected static void Scaled()
	{
		Screen.width = 960;
		Screen.height = 1600;
		Make<CCAppController>("App");
	}

	protected static void Near(Vector3 expected, Vector3 actual) => Assert.True(((Vector2)(expected - actual)).magnitude < 1e-3 && System.Math.Abs(expected.z - actual.z) < 1e-3, expected + " != " + actual);

	protected static bool Logged(string text) => Host.log.Any(l => l != null && l.Contains(text));
}
