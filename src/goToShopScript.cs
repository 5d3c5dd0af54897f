using UnityEngine;

[System.Serializable]
public class goToShopScript : MonoBehaviour {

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
		
		// Taps during a running camera animation are dropped.
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		
		cameraAnimation.animation.Play("goToShop");
		// The level grid is hidden at once, not when the move ends.
		levelsAnchor.SetActive(false);
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
