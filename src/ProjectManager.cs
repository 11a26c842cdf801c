/*
 * A static hub shared across scenes. Components store themselves in its fields when they start or
 * are enabled. Other code plays sounds, particles and lip expressions through wrappers that do
 * nothing while the matching reference is null. It also holds shared flags, such as BackButton,
 * which SceneLoader reads and clears, and helpers that toggle colliders, renderers and animators
 * on a given object.
 */
using UnityEngine;

public class ProjectManager
{

	public static bool collided;
	public static bool isFromGamePlay;
	public static bool BackButton;
	/// <summary>
	/// Starts at 1 until CharacterSelection.Selected stores another index.
	/// </summary>
	public static int characterIndex=1;
	public static int itemIndex;
	public static bool wiresClickable;
	public static particles_script particles;
	public static SceneLoader sceneLoader;
	public static SoundManager MFX;
	public static ActivateNextIcon activateNextIcon;
	public static CompletionParticle complParticle;
	public static Packet_Particle packetParticle;
	/// <summary>
	/// Holds whichever bottleDraging ran Start last.
	/// </summary>
	public static bottleDraging drag;
	public static ActiveThisInScene activeInScene;
	public static MomyAnimationController LipsChange;
	public static MomyAnimationController1 LipsChange1;
	
	//Animation Expression
	public static void LipsChanges(LipAnim lips,float delay)
	{
		if(LipsChange!=null)
		{
			LipsChange.MommyChangeExpression(lips,delay);
		}
	}

	//Animation Expression
	public static void LipsChanges1(LipAnim1 lips,float delay)
	{
		if(LipsChange1!=null)
		{
			LipsChange1.MommyChangeExpression1(lips,delay);
		}
	}

	public static void playparticles(Particle_name p)
	{	
			if (particles != null)
			{
				particles.Play(p);
			}
	}
	

	public static void stopparticles(Particle_name p)
	{
		if (particles != null)
		{
			particles.Stop(p);
		}
		
	}

	public static void play_at_pos(Particle_name p,Vector2 pos)
	{
		if (particles != null)
		{
			particles.PlayParticleAtPos(pos,p);
		}
	}


	public static void PlaySound(SoundName nameOfSound,bool loop=false, float delay=0)
	{
		if(MFX!=null)
		{
			MFX.Play(nameOfSound,loop);
		}
	}

	public static void StopSound(SoundName nameOfSound)
	{
		if(MFX!=null)
		{
			MFX.Stop(nameOfSound);
		}
	}

	/// <summary>
	/// Toggles only a 3D BoxCollider and leaves any BoxCollider2D as it is.
	/// </summary>
	public static void EnableDisableButtonFunctionality(GameObject obj,bool value)
	{
		if(obj!=null)
		{
			EnableDisableBoxCollider(obj,value);
		}
	}

	/// <summary>
	/// Switches the bottleDraging component and the BoxCollider2D together, so a disabled object
	/// neither follows touches nor is found by overlap tests.
	/// </summary>
	public static void EnableDisableDrag(GameObject obj,bool value)
	{
		if(obj!=null)
		{
		
			if(obj.GetComponent<bottleDraging>()!=null)
			{
				obj.GetComponent<bottleDraging>().enabled=value;
			}
			EnableDisableBoxCollider2D(obj,value);
		}

	}

	/// <summary>
	/// Each of these helpers changes a component only when the object has one, so missing
	/// components are skipped silently.
	/// </summary>
	public static void EnableDisableBoxCollider(GameObject obj,bool value)
	{
		if(obj.GetComponent<BoxCollider>()!=null)
		{
			obj.GetComponent<BoxCollider>().enabled=value;
		}
	}
	public static void EnableDisableBoxCollider2D(GameObject obj,bool value)
	{
		if(obj.GetComponent<BoxCollider2D>()!=null)
		{
			obj.GetComponent<BoxCollider2D>().enabled=value;
		}
	}
	public static void EnableDisableSpriteRenderer(GameObject obj,bool value)
	{
		if(obj.GetComponent<SpriteRenderer>()!=null)
		{
			obj.GetComponent<SpriteRenderer>().enabled=value;
		}
	}

	public static void EnableDisableMeshRenderer(GameObject obj,bool value)
	{
		if(obj.GetComponent<MeshRenderer>()!=null)
		{
			obj.GetComponent<MeshRenderer>().enabled=value;
		}
	}

	public static void EnableDisableAnimator(GameObject obj,bool value)
	{
		if(obj.GetComponent<Animator>()!=null)
		{
			obj.GetComponent<Animator>().enabled=value;
		}
	}

	/// <summary>
	/// Any nonzero RemoveAds value counts as purchased, and a missing key reads as 0 and returns
	/// false.
	/// </summary>
	public static bool isRemoveAdsPurchased()
	{
		if(PlayerPrefs.GetInt("RemoveAds")==0)
		{
			return false;
		}
		
		return true;
		
	}
}
