/*
 * Leaves the level list: a click, ignored while the camera animates, plays the levels camera clip
 * backwards and hides the level anchor.
 */
using UnityEngine;

[System.Serializable]
public class levelsBackMenuScript : MonoBehaviour {

	public GameObject mainCamera;
	
	public GameObject levelsAnchor;
	
	private Animation cameraAnimation;
	
	// Use this for initialization
	public virtual void Start () {
		
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		// Speed -1 with time set to the clip length runs the same clip in reverse from its last
		// frame, undoing the forward move.
		mainCamera.animation["menuCameraLevels"].speed = -1;
		mainCamera.animation["menuCameraLevels"].time = mainCamera.animation["menuCameraLevels"].length;
		cameraAnimation.animation.Play("menuCameraLevels");
		
		levelsAnchor.SetActive(false);
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
