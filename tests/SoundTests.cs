/*
 * Covers the sound layer. ProjectManager's static PlaySound and StopSound reach the SoundManager
 * returned by Sounds, and the manager also has its own play, stop and stop-except calls. The file
 * tests components that play sounds at start or from animation events, the SoundInit music that
 * outlives scene loads, and the toggle that keeps its state in PlayerPrefs under "IsSoundOn".
 * ParticleTests checks that ProjectManager's particle calls spawn named clones at given points.
 */
using UnityEngine;
using Xunit;

public class SoundTests : World
{
	[Fact]
	public void SoundsPlayAndStopByNameOnceAManagerWakes()
	{
		// No manager exists yet. The test only passes if these calls return without throwing.
		ProjectManager.PlaySound(SoundName.logo);
		ProjectManager.StopSound(SoundName.logo);
		SoundManager m = Sounds();
		// The extra true makes the sound loop, and without it the sound does not loop.
		ProjectManager.PlaySound(SoundName.logo, true);
		Assert.True(Playing(SoundName.logo));
		Assert.True(m.GetSound(SoundName.logo).loop);
		ProjectManager.PlaySound(SoundName.spray);
		Assert.False(m.GetSound(SoundName.spray).loop);
		ProjectManager.StopSound(SoundName.logo);
		Assert.False(Playing(SoundName.logo));
	}

	[Fact]
	public void TheManagersOtherCallsPlayAndStopTheirSounds()
	{
		SoundManager m = Sounds();
		SoundName[] two = { SoundName.spray, SoundName.cotton };
		m.Play(SoundName.logo, 1f, true);
		Assert.True(Playing(SoundName.logo) && m.GetSound(SoundName.logo).loop);
		m.Play(two, true, 0f);
		Assert.True(Playing(SoundName.spray) && Playing(SoundName.cotton));
		// Playing the same sounds again with false turns their looping off.
		m.Play(two, false);
		Assert.False(m.GetSound(SoundName.cotton).loop);
		m.Stop(two);
		Assert.False(Playing(SoundName.spray) || Playing(SoundName.cotton));
		m.PlayInUpdate(SoundName.marker);
		Assert.True(Playing(SoundName.marker));
		// StopExcept silences every sound but the named one, here stopping the looping logo.
		m.StopExcept(SoundName.marker);
		Assert.True(Playing(SoundName.marker));
		Assert.False(Playing(SoundName.logo));
		m.Play(new[] { SoundName.logo, SoundName.stich });
		// The array form keeps only the listed sounds, so marker and logo both stop.
		m.StopExcept(new[] { SoundName.stich });
		Assert.True(Playing(SoundName.stich));
		Assert.False(Playing(SoundName.logo) || Playing(SoundName.marker));
		m.StopAll();
		Assert.False(Playing(SoundName.stich));
	}

	[Fact]
	public void SoundPlayerPlaysAtStartUnlessMuted()
	{
		Sounds();
		Make<SoundPlayer>("Player", p => { p.soundToPlay = SoundName.gameplay; p.loop = true; });
		Host.Frame();
		// In the toggle test a stored 1 goes with volume 0. This second player, made after that,
		// stays silent.
		PlayerPrefs.SetInt("IsSoundOn", 1);
		Make<SoundPlayer>("Muted", p => p.soundToPlay = SoundName.logo);
		Host.Frame();
		Assert.True(Playing(SoundName.gameplay) && ProjectManager.MFX.GetSound(SoundName.gameplay).loop);
		Assert.False(Playing(SoundName.logo));
	}

	[Fact]
	public void ObjectSoundsAndAnimationEventsPlayTheirSounds()
	{
		Sounds();
		var sound = Make<PlaySoundofObject>("Object", p => { p.name = SoundName.marker; p.PlaySoundOnStart = true; });
		var anim = Make<AfterAnim_f>("Anim");
		Host.Frame();
		Assert.True(Playing(SoundName.marker));
		sound.StopSound();
		Assert.False(Playing(SoundName.marker));
		// Each animation event name plays its own sound: spray and bandage.
		anim.SendMessage("After_AnimSpray");
		anim.SendMessage("After_Animbandage");
		Assert.True(Playing(SoundName.spray) && Playing(SoundName.bandage));
	}

	[Fact]
	public void MusicStartsOnceAcrossScenesUntilAudioClearsIt()
	{
		// AudioBegin is static and carries over between tests, so it is reset to let the first
		// SoundInit start the music.
		SoundInit.AudioBegin = false;
		var first = Make<SoundInit>("GamePlayM");
		Assert.True(first.SoundSource.isPlaying && first.SoundSource.loop);
		Load("MainMenu");
		Assert.True(first);
		// After the load the first music object still exists, and a second SoundInit gets no
		// SoundSource.
		Assert.Null(Make<SoundInit>("Music").SoundSource);
		Make<Audio>("Audio");
		Host.Frame();
		// One frame after Audio is created, the first music object is gone and a new SoundInit can
		// play again.
		Assert.False(first);
		Assert.True(Make<SoundInit>("Music").SoundSource.isPlaying);
		// MusicOn's AudioSource is idle when made and starts on the following frame.
		Assert.True(Make<MusicOn>("On", m => m.gameObject.AddComponent<AudioSource>()).GetComponent<AudioSource>() is var s && !s.isPlaying);
		Host.Frame();
		Assert.True(s.isPlaying);
	}

	[Fact]
	public void TheSoundToggleMutesUnmutesAndKeepsItsState()
	{
		Sounds();
		Load("MainMenu");
		Sprite on = new Sprite(), off = new Sprite();
		ProjectManager.PlaySound(SoundName.gameplay);
		ProjectManager.PlaySound(SoundName.carmove);
		var toggle = Make<GenericSoundOnOff>("Toggle", t => { t.gameObject.AddComponent<SpriteRenderer>(); t.OnOffSprites = new[] { on, off }; });
		// Creating the toggle stops the gameplay and car sounds.
		Assert.False(Playing(SoundName.gameplay) || Playing(SoundName.carmove));
		// Stopped here so that the main menu track playing at the end can only come from unmuting.
		ProjectManager.StopSound(SoundName.mainmenu);
		toggle.SoundOnOff();
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundOn"));
		Assert.Same(off, toggle.GetComponent<SpriteRenderer>().sprite);
		// Muting stores 1, shows the second sprite and sets the listener volume to 0.
		Assert.Equal(0, AudioListener.volume);
		Load("MainMenu");
		var next = Make<GenericSoundOnOff>("Toggle", t => { t.gameObject.AddComponent<SpriteRenderer>(); t.OnOffSprites = new[] { on, off }; });
		Host.Frame();
		// A toggle made after a reload reads the stored state and shows the muted sprite from its
		// first frame.
		Assert.Same(off, next.GetComponent<SpriteRenderer>().sprite);
		Assert.False(Playing(SoundName.mainmenu));
		next.SoundOnOff();
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundOn"));
		Assert.Same(on, next.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(1, AudioListener.volume);
		// Unmuting stores 0, shows the first sprite, restores volume 1 and restarts the main menu
		// track.
		Assert.True(Playing(SoundName.mainmenu));
	}
}

public class ParticleTests : World
{
	[Fact]
	public void ParticlesSpawnByNameAtTheOriginOrAPoint()
	{
		Particles();
		ProjectManager.playparticles(Particle_name.Task_Complition);
		// Clones are found by prefab name plus "(Clone)". playparticles places its clone at the
		// origin.
		Assert.Equal(Vector3.zero, GameObject.Find("Task_Complition(Clone)").transform.position);
		ProjectManager.play_at_pos(Particle_name.Ending_celebrations, new Vector2(2, 3));
		Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("Ending_celebrations(Clone)").transform.position);
		var copy = GameObject.Find("Task_Complition(Clone)").GetComponent<ParticleSystem>();
		copy.Play();
		// stopparticles halts the clone that is already playing.
		ProjectManager.stopparticles(Particle_name.Task_Complition);
		Assert.False(copy.isPlaying);
	}

	[Fact]
	public void PacketParticleMovesUnderTheCameraAndPlays()
	{
		var packet = Make<Packet_Particle>("Packet", p => p.particles = new[] { p.gameObject.AddComponent<ParticleSystem>() });
		Host.Frame();
		ProjectManager.packetParticle.PlayParticle();
		// After registering as ProjectManager.packetParticle, the packet moves under the object
		// named "Main Camera" when played.
		Assert.Equal("Main Camera", packet.transform.parent.name);
		Assert.True(packet.particles[0].isPlaying);
	}
}
