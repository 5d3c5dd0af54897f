using UnityEngine;

[System.Serializable]
public class loadingScript : MonoBehaviour {

	private string levelToLoad;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// Keeps the level's name and the object itself through the load of the loading screen.
	/// </summary>
	public virtual void setLevelToLoad (string level) {
		levelToLoad = level;
		DontDestroyOnLoad(gameObject);
	}
	
	public virtual void OnLevelWasLoaded (int level) {
		if(Application.loadedLevelName == "loadingscreen")	{
			Application.LoadLevel(levelToLoad);
			Destroy(gameObject);
		}
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
