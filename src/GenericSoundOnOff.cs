/*
 * A sound toggle button driven by the PlayerPrefs key IsSoundOn. A stored 1 mutes all audio
 * through AudioListener.volume and shows OnOffSprites[1]. Any other value, including a missing key
 * read as 0, unmutes and shows OnOffSprites[0]. Awake and Start both apply the stored state, and
 * SoundOnOff flips it and saves it.
 */
using UnityEngine;

public class GenericSoundOnOff : MonoBehaviour {


	public Sprite[] OnOffSprites;
	void Awake()
	{
		if(PlayerPrefs.GetInt("IsSoundOn")==1)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[1];
			AudioListener.volume=0;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[0];
			AudioListener.volume=1;
			PlayAudio();
		}
	}

	void OnEnable()
	{
		// While sound is on, these tracks are stopped each time the button is enabled.
		if(PlayerPrefs.GetInt("IsSoundOn")!=1)
		{
			ProjectManager.StopSound(SoundName.gameplay);
			ProjectManager.StopSound(SoundName.carmove);
			ProjectManager.StopSound(SoundName.carbreak);
		}
	}

	
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("IsSoundOn")!=1)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[0];
			PlayAudio();
			AudioListener.volume=1;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[1];
			AudioListener.volume=0;
		}
	}

	void PlayAudio()
	{
		// Looping menu music starts only in the MainMenu scene.
		if(Application.loadedLevelName =="MainMenu"
			)
		{
			ProjectManager.PlaySound(SoundName.mainmenu,true,0f);
		}
	}

	public void SoundOnOff()
	{
		Debug.Log("SoundOnOff Clicked");
		if(PlayerPrefs.GetInt("IsSoundOn")==0)
		{
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[1];
			AudioListener.volume=0;
			PlayerPrefs.SetInt("IsSoundOn",1);
		}
		else
		{
			PlayerPrefs.SetInt("IsSoundOn",0);
			gameObject.GetComponent<SpriteRenderer>().sprite=OnOffSprites[0];
			AudioListener.volume=1;
			PlayAudio();
		}

		PlayerPrefs.Save();
	}
}
