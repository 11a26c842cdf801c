/*
 * Fetches promotion settings from mainServerUrl and saves them into PlayerPrefs for the banner and
 * icon scripts to read. Start keeps the object across scenes. With no network it sets both
 * promotion flags to "NO"; otherwise, unless ads are removed, it starts GetUrl. GetUrl parses the
 * reply into a key-value map with manipulateXMLString, then copies the flags and numbered link
 * keys through Links.
 */
using UnityEngine;
using System.Collections;
using System.Net.NetworkInformation;
using System.Collections.Generic;

public class GetLink : MonoBehaviour {

		public static ResolutionType ResolutionTypeName;

		public static string mainServerUrl; //Replace with new link for diff apps
		
		public static string myRatingUrl;

		WWW www;
		
		/// <summary>
		/// Filled by GetUrl and read by Links, so Links must run only after parsing.
		/// </summary>
		Dictionary<string, string> promotionSettings = new Dictionary<string, string>();
		
		
		// Use this for initialization
		void Start () {
			
	  
	   
	   DontDestroyOnLoad (gameObject);
			
				if(Application.internetReachability == NetworkReachability.NotReachable)
				{
					PlayerPrefs.SetString ("CanshowPromotionIcons", "NO");
					PlayerPrefs.SetString ("CanShowPromotionBanner", "NO");
					print("Error. Check internet connection!");
				}
				else
				{	
					Debug.Log("internet connection is available : "+mainServerUrl);


					if (PlayerPrefs.GetInt ("RemoveAds") == 0) 
					{
						StartCoroutine (GetUrl (mainServerUrl));
					}
				}
	  
	   
	   
	   
		}
		
		
		IEnumerator GetUrl(string url)
		{
			www = new WWW( url);
			yield return www;
			
			// Nothing is saved when the request fails, so earlier stored values stay.
			if (string.IsNullOrEmpty(www.error))
			{
				promotionSettings = manipulateXMLString(www.text);
				
				
				
				// Each key read here must be present in the reply, or the dictionary indexer
				// throws and the rest of the coroutine does not run.
				PlayerPrefs.SetString ("SwapBanners", promotionSettings ["SwapBanners"]);
				PlayerPrefs.SetString ("CanshowPromotionIcons", promotionSettings ["CanshowPromotionIcons"]);
				PlayerPrefs.SetString ("CanShowPromotionBanner", promotionSettings ["CanShowPromotionBanner"]);
				

				// Only the banner images for the configured orientation are saved.
				switch(ResolutionTypeName)
				{
				case ResolutionType.Portrait :
				{
				Links ("PortraitBottomBanner", 2, "ImageUrl");
				Links ("PortraitDialgueBanner", 2, "ImageUrl");					break;
				}
				case ResolutionType.LandScape :
				{
				Links ("LandScapeBanner", 2, "ImageUrl");					break;
				}
				}

				Links ("Banner", 2, "StoreUrl");
				Links ("Image", 7, "Url");
				Links ("Dialog", 7, "BannerImageUrl");
				Links ("Dialog", 7, "BannerStoreUrl");				
				
				}
		}
		
		/// <summary>
		/// Copies numbered keys: Links("Dialog", 7, "BannerImageUrl") saves Dialog1BannerImageUrl
		/// through Dialog7BannerImageUrl, each taken from the same key in the reply.
		/// </summary>
		void Links(string before, int count, string after)
		{
			for (int i = 1; i <= count; i++) {
				
				PlayerPrefs.SetString (before + i + after, promotionSettings [before + i + after]);			
			}
				
			
		}
		

		/// <summary>
		/// Pulls keys and values out of plist-style text by plain string splitting, not by an XML
		/// parser. Splitting on the opening tags leaves pieces such as "A&lt;/key&gt;" and
		/// "B&lt;/string&gt;". Pieces that close a key go to Keys; pieces that close a string or an
		/// integer go to the values.
		/// </summary>
		Dictionary<string, string> manipulateXMLString(string xmlFile)
		{
			
			List<string> Keys = new List<string>();
			List<string> stringValues = new List<string>();
			
			Dictionary<string, string> dicString = new Dictionary<string, string>();
			
			string key = string.Empty;
			string value = string.Empty;


			string[] words = xmlFile.Split(new string[] {"<key>","<string>","<integer>"}, System.StringSplitOptions.None);
			
			foreach (string word in words)
			{
				
				
				if(word.Contains ("</key>"))
				{
					
					key = word.Replace("</key>", string.Empty);
					key = key.Trim();

					Keys.Add (key);
				}
				if( word.Contains ("</string>"))
				{
					
					// The last value in a dict arrives as "B</string></dict>"; the text before the
					// first "</" is kept, here "B".
					if(word.Contains("</dict>"))
					{
						int index = word.IndexOf("</");
						string value1 = word;
						if(index > 0)
						{
							value1 = value1.Substring(0,index);
							value1 = value1.Trim();
							stringValues.Add(value1);
						}
					}else
					{
						
						value = word.Replace("</string>", string.Empty);
						value = value.Trim();
						stringValues.Add (value);
					}
					
				}
				else if  ( word.Contains ("</integer>"))
				{
					if(word.Contains("</dict>"))
					{
						int index = word.IndexOf("</");
						string value1 = word;
						if(index > 0)
						{
							value1 = value1.Substring(0,index);
							value1 = value1.Trim();
							stringValues.Add(value1);
						}
					}else
					{
						
						value = word.Replace("</integer>", string.Empty);
						value = value.Trim();
						stringValues.Add (value);
					}
				}
				
				
				
			}
			
			// Keys and values are paired by order, the i-th key with the i-th value collected; a
			// repeated key makes Add throw.
			for(int i = 0;i < Keys.Count;i++)
			{
				dicString.Add(Keys[i],stringValues[i]);
			}
			
			return dicString;
			
		}
		
	}
