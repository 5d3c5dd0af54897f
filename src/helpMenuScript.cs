using UnityEngine;

[System.Serializable]
public class helpMenuScript : MonoBehaviour {

	public GameObject mainCamera;

	private Animation cameraAnimation;
	
	// Use this for initialization
	public virtual void Start () {
	
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// Plays the help camera move forward from its start.
	/// </summary>
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		// Forward playback mirrors helpBackScript's reverse of the same clip.
		mainCamera.animation["menuCameraHelp"].speed = 1;
		mainCamera.animation["menuCameraHelp"].time = 0;
		cameraAnimation.animation.Play("menuCameraHelp");
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
