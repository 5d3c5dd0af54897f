/*
 * Shows this shop button only when the stored flags say the free game is completed and premium is
 * not owned; a click, ignored while the camera is animating, plays the camera's shop move forward.
 */
using UnityEngine;

[System.Serializable]
public class goToShopDefaultScript : MonoBehaviour {

	public GameObject mainCamera;
	
	private Animation cameraAnimation;
	
	// Use this for initialization
	public virtual void Start () {
		
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
		
		testShow();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		// Resetting speed and time makes each play run forward from the first frame, whatever
		// state the clip was left in.
		mainCamera.animation["menuCameraShop"].speed = 1;
		mainCamera.animation["menuCameraShop"].time = 0;
		cameraAnimation.animation.Play("menuCameraShop");
		
	}
	
	public virtual void testShow () {
		
		if(PlayerPrefs.GetInt("freeGameCompleted") == 1 && PlayerPrefs.GetInt("premium") != 1)	gameObject.SetActive(true);
		else	gameObject.SetActive(false);
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
