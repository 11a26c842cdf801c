/*
 * Plays every listed particle system after parenting itself to the object named "Main Camera", so
 * the effect moves with that camera.
 */
using UnityEngine;

public class Packet_Particle : MonoBehaviour {

	public ParticleSystem[] particles;
	// Use this for initialization
	void Start () {
		ProjectManager.packetParticle=this;
	}
	
	public void PlayParticle()
	{
		Debug.Log("PlayParticle");
		gameObject.transform.SetParent(GameObject.Find("Main Camera").transform);
		foreach(ParticleSystem p in particles)
		{
			p.Play();
		}
	}
}
