using System.Collections.Generic;
using UnityEngine;

    [System.Serializable]
	public class particleclass
	{

	   public ParticleSystem particles;
	   public Particle_name id;
	}

/// <summary>
/// Persistent registry mapping Particle_name ids to particle prefabs.
/// </summary>
public class particles_script : MonoBehaviour {


	[SerializeField]
	List<particleclass> particle;
	/// <summary>
	/// The copies spawned by Play and PlayParticleAtPos, so that Stop reaches them.
	/// </summary>
	List<particleclass> spawned=new List<particleclass>();

	// Use this for initialization
	void Awake () {
		ProjectManager.particles =this;
		DontDestroyOnLoad(this.gameObject);
	}

	public void Play(Particle_name n)
	{
		particleclass p;
		ParticleSystem m;

		// Find returns null for an id that is not listed, and the next line then throws.
		p=particle.Find(delegate(particleclass s) { return s.id==n; });

		// Each play spawns a new copy at the origin; copies are not destroyed here.
		m=Instantiate(p.particles,Vector3.zero,p.particles.transform.rotation);
		Spawned(m,n);


	}

	public GameObject ParticleRef(Particle_name n)
	{
		particleclass p;
		p = particle.Find(delegate (particleclass s) { return s.id == n; });
		return p.particles.transform.gameObject;
	}

	public void Stop(Particle_name n)
	{
		particleclass p;
		
		p=particle.Find(delegate(particleclass s) { return s.id==n; });
		
		// This stops the listed template and the spawned copies that are still there.
		p.particles.Stop();
		foreach(particleclass copy in spawned.FindAll(delegate(particleclass s) { return s.id==n && s.particles; }))
			copy.particles.Stop();
	}


	public void PlayParticleAtPos(Vector2 pos,Particle_name n)
	{
		Vector3 position=new Vector3(pos.x,pos.y,0);

		particleclass p;
		ParticleSystem m;
		
		p=particle.Find(delegate(particleclass s) { return s.id==n; });
		
		// Instantiated at the given point with z forced to 0.
		m=Instantiate(p.particles,position,p.particles.transform.rotation);
		Spawned(m,n);
	}

	void Spawned(ParticleSystem m,Particle_name n)
	{
		// Copies destroyed since, for example by a scene load, are dropped from the list.
		spawned.RemoveAll(delegate(particleclass s) { return !s.particles; });
		spawned.Add(new particleclass { particles=m, id=n });
	}

}
