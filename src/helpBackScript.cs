using UnityEngine;

[System.Serializable]
public class helpBackScript : MonoBehaviour {
	
	public GameObject mainCamera;
	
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
		
		mainCamera.animation["menuCameraHelp"].speed = -1;
		// Time must start at the clip length, or a reversed clip at 0 would end immediately.
		mainCamera.animation["menuCameraHelp"].time = mainCamera.animation["menuCameraHelp"].length;
		cameraAnimation.animation.Play("menuCameraHelp");
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
