/*
 * Locks the parent object's interaction until a rewarded video has been watched, keeping the
 * unlock in PlayerPrefs under the parent's name. Awake checks that key. If the key is not set and
 * ads are on, it disables the parent's colliders, tk2dButton, iTweenScaleHelper and UI Button and
 * hides Indicator. Otherwise it unlocks at once through VideoWatched. RewardedVideoAdCaller hands
 * this object's name to the "RewardedVideoCaller" object and sends it ShowRewardedAd. VideoWatched
 * re-enables the parent and destroys this lock object. Every method reads transform.parent, so
 * this object must have a parent.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;


public class WatchVideoCaller : MonoBehaviour
{
        public GameObject Indicator;

        void Awake()
        {
                // With ads removed, Awake still goes through VideoWatched, so the parent's unlock
                // is also written to PlayerPrefs.
                if (PlayerPrefs.GetInt("RemoveAds") == 0)
                {
                        if (!hasVideoWatched())
                        {
                                if (Indicator != null)
                                {
                                        this.Indicator.SetActive(false);
                                }

                                //For 2d
                                if (this.gameObject.transform.parent.GetComponent<BoxCollider2D>())
                                {
                                        this.gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = false;
                                }
                                if (this.gameObject.transform.parent.GetComponent<tk2dButton>())
                                {
                                        this.gameObject.transform.parent.GetComponent<tk2dButton>().enabled = false;
                                }
                                //For 3d
                                if (this.gameObject.transform.parent.GetComponent<BoxCollider>())
                                {
                                        this.gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
                                }

                                if (this.gameObject.transform.parent.GetComponent<iTweenScaleHelper>())
                                {
                                        this.gameObject.transform.parent.GetComponent<iTweenScaleHelper>().enabled = false;
                                }

                                //For UI
                                if (this.gameObject.transform.parent.GetComponent<Button>())
                                {
                                        this.gameObject.transform.parent.GetComponent<Button>().interactable = false;
                                }
                        }
                        else
                        {
                                VideoWatched();
                        }
                }
                else
                {
                        VideoWatched();
                }
        }

        public bool hasVideoWatched()
        {
                Debug.Log("hasVideoWatched : " + PlayerPrefs.GetInt(this.gameObject.name));
                // A missing key reads as 0, and any value other than 1 also counts as not watched.
                if (PlayerPrefs.GetInt(this.gameObject.transform.parent.name) == 1)
                {
                        return true;
                }
                else
                {
                        return false;
                }
        }

        public void RewardedVideoAdCaller()
        {
                // Does nothing when no active object named "RewardedVideoCaller" exists.
                if (GameObject.Find("RewardedVideoCaller"))
                {
                        // The name stored is this lock object's own name, not the parent name used
                        // as the unlock key.
                        PlayerPrefs.SetString("ObjectToFind", this.gameObject.name);
                        // SendMessage goes to the whole "RewardedVideoCaller" GameObject, so any
                        // component on it with a ShowRewardedAd method receives the call.
                        GameObject.Find("RewardedVideoCaller").GetComponent<WatchVideo>().SendMessage("ShowRewardedAd");
                }
        }

        public void VideoWatched()
        {
                // The key is the parent's name alone, so separate parents with the same name share
                // one unlock state.
                PlayerPrefs.SetInt(this.gameObject.transform.parent.name, 1);
                //For 2d
                if (this.gameObject.transform.parent.GetComponent<BoxCollider2D>())
                {
                        this.gameObject.transform.parent.GetComponent<BoxCollider2D>().enabled = true;
                }

                //For 3d
                if (this.gameObject.transform.parent.GetComponent<BoxCollider>())
                {
                        this.gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
                }

                if (this.gameObject.transform.parent.GetComponent<iTweenScaleHelper>())
                {
                        this.gameObject.transform.parent.GetComponent<iTweenScaleHelper>().enabled = true;
                }

                //For UI
                if (this.gameObject.transform.parent.GetComponent<Button>())
                {
                        this.gameObject.transform.parent.GetComponent<Button>().interactable = true;
                }
                if (this.gameObject.transform.parent.GetComponent<tk2dButton>())
                {
                        this.gameObject.transform.parent.GetComponent<tk2dButton>().enabled = true;
                }
                if (this.Indicator != null)
                {
                        this.Indicator.SetActive(true);
                }

                // Destroying the lock object means Awake never runs again in this scene. Later
                // loads rely on the stored key instead.
                Destroy(this.gameObject);
        }

        // Update is called once per frame
        void Update()
        {

        }
}
