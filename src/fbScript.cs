using UnityEngine;
using System.Collections;

[System.Serializable]
public class fbScript : MonoBehaviour {

	public GameObject coinIndicator;
	public GameObject plusCoin;
	private bool fbAppInstalled = false;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	/// <summary>
	/// Tries the app link first, then falls back to the web page unless the app was paused during
	/// the wait. The one-time credit is granted whichever page opened.
	/// </summary>
	public virtual IEnumerator OnMouseDown () {
		
		fbAppInstalled = false;
		
		// If the app takes over, Unity pauses and OnApplicationPause sets the flag before the
		// one-second wait ends.
		Application.OpenURL("fb://page/FACEBOOK_PAGE_ID");		// Open fb app on ipad
		yield return new WaitForSeconds(1);
		
		if(!fbAppInstalled)	{
			Application.OpenURL("https://www.facebook.com/Galrarex");	// Open url in browser
			yield return new WaitForSeconds(1);
		}
		
		// The "liked" flag limits the reward to one credit per install. After that, taps only open
		// the page.
		if(PlayerPrefs.GetInt("liked") != 1)	{
			PlayerPrefs.SetInt("liked", 1);
			PlayerPrefs.SetInt("credits", PlayerPrefs.GetInt("credits") + 1);
			PlayerPrefs.Save();
			coinIndicator.SendMessage("setCredits", true);
			Destroy(plusCoin);
		}
		
		// Resets the flag so a pause later in the session cannot skip the browser fallback on the
		// next tap.
		fbAppInstalled = false;
		
	}
	
	// This is called when app		resume
	public virtual void OnApplicationPause () {
		// Fires both on pause and on resume, so either one marks the app link as handled.
		fbAppInstalled = true;
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
