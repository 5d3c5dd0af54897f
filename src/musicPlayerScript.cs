using UnityEngine;

[System.Serializable]
public class musicPlayerScript : MonoBehaviour {

	public AudioClip[] tracks;
	
	// Use this for initialization
	public virtual void Start () {
		
		// Kept through level loads, so the track picked before a load plays in the level. A menu
		// loaded again brings a second player, which removes itself.
		if(GameObject.FindGameObjectsWithTag("musicPlayer").Length > 1)	Destroy(gameObject);
		DontDestroyOnLoad(gameObject);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void setNewTrack (int index) {
		audio.clip = tracks[index];
		toggleMusic();
	}
	
	public virtual void setRandomTrack () {
		setNewTrack(Random.Range(0, tracks.Length));
	}
	
	/// <summary>
	/// Plays only while both the music and the sound options are on.
	/// </summary>
	public virtual void toggleMusic () {
		if(PlayerPrefs.GetInt("music") == 1 && PlayerPrefs.GetInt("sound") == 1)	audio.Play();
		else	audio.Stop();
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
