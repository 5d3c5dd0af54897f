using UnityEngine;

[System.Serializable]
public class optionsBackMenuScript : MonoBehaviour {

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
	/// Reverses the options camera move back to the main menu.
	/// </summary>
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		mainCamera.animation["menuCameraOptions"].speed = -1;
		// Starts from the clip end because the speed is negative.
		mainCamera.animation["menuCameraOptions"].time = mainCamera.animation["menuCameraOptions"].length;
		cameraAnimation.animation.Play("menuCameraOptions");
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
