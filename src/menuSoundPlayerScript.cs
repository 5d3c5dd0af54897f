using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuSoundPlayerScript : MonoBehaviour {

	public AudioClip swoosh;
	public AudioClip click;
	
	// Use this for initialization
	public virtual void Start () {
		
		StartCoroutine(setMasterVolume());
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void playSwoosh () {
		audio.PlayOneShot(swoosh);
	}
	
	public virtual void playClick () {
		audio.PlayOneShot(click);
	}
	
	public virtual IEnumerator setMasterVolume () {
		// Waits briefly so the saved "sound" value is read after startup, including firstRun's
		// defaults.
		yield return new WaitForSeconds(0.1f);
		// The "sound" setting is 0 or 1, so the volume becomes fully muted or full.
		AudioListener.volume = PlayerPrefs.GetInt("sound");
		audio.volume = PlayerPrefs.GetInt("sound");
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
