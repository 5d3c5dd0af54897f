/*
 * Opens the game's Twitter profile and grants a one-time credit for doing so.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class twitterScript : MonoBehaviour
{
	public GameObject coinIndicator;
	public GameObject plusCoin;
	private bool twitterAppInstalled;

	public virtual void  Start (){	}

	public virtual void  Update (){	}

	public virtual IEnumerator OnMouseDown (){ 
		twitterAppInstalled = false;
		// Tries the app scheme first. If the app takes over, OnApplicationPause sets
		// twitterAppInstalled during the one-second wait; otherwise the web profile is opened.
		Application.OpenURL("twitter://user?user_id=TWITTER_USER_ID");
		yield return new WaitForSeconds(1);
		if(!twitterAppInstalled){
			Application.OpenURL("https://twitter.com/Galrarex");
			yield return new WaitForSeconds(1);
		}
		// The "tweeted" flag limits the reward to once. Credits rise by 1, the indicator is
		// refreshed and the plus-coin marker is destroyed.
		if(PlayerPrefs.GetInt("tweeted") != 1) {
			PlayerPrefs.SetInt("tweeted", 1);
			PlayerPrefs.SetInt("credits", PlayerPrefs.GetInt("credits") + 1);
			PlayerPrefs.Save();
			coinIndicator.SendMessage("setCredits", true);
			Destroy(plusCoin);
		}
		twitterAppInstalled = false;
	}

	public virtual void  OnApplicationPause (){ 
		twitterAppInstalled = true;
	}
}
