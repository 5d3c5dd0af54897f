using UnityEngine;

[System.Serializable]
public class globalOptionsScript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Missing keys read as 0, so a fresh install always runs firstRun.
		if(PlayerPrefs.GetInt("firstRun") != 1)	firstRun();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void firstRun () {		// global first run
		
		PlayerPrefs.SetInt("firstRun", 1);
		PlayerPrefs.SetInt("reflections", 1);
		PlayerPrefs.SetInt("showDemage", 1);
		PlayerPrefs.SetInt("fracturing", 1);
		PlayerPrefs.SetInt("quality", 1);
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("antialiasing", 0);
		
		//Start music
		GameObject.FindGameObjectWithTag("musicPlayer").audio.Play();
		
		QualitySettings.SetQualityLevel(1);		// set default quality level
		
		//Give free game credits
		PlayerPrefs.SetInt("credits", 5);
		
		//Reset score
		PlayerPrefs.SetInt("cumulativeScore", 0);
		// Starts progress at level 1 with zero cumulative score and five free credits.
		PlayerPrefs.SetInt("level", 1);
		
		//Testing
		if(PlayerPrefs.GetInt("testing_mode") == 1)	{
			// Test mode overrides the five free credits with 30 and grants premium.
			PlayerPrefs.SetInt("premium", 1);
			PlayerPrefs.SetInt("credits", 30);
		}
		
		PlayerPrefs.Save();
		
	}
	
	/// <summary>
	/// Clears the per-level score on every scene load.
	/// </summary>
	public virtual void OnLevelWasLoaded (int level) {
		PlayerPrefs.SetInt("levelScore", 0);
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
