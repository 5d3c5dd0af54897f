using UnityEngine;

[System.Serializable]
public class optionsMenuScript : MonoBehaviour {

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
	/// Plays the options camera move forward from its start.
	/// </summary>
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		mainCamera.animation["menuCameraOptions"].speed = 1;
		mainCamera.animation["menuCameraOptions"].time = 0;
		cameraAnimation.animation.Play("menuCameraOptions");
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
