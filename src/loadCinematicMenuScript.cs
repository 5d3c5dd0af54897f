/*
 * A menu level cube that animates each time it is enabled and, on click, passes its own GameObject
 * name as the level to load, then switches to the loading screen scene.
 */
using UnityEngine;

[System.Serializable]
public class loadCinematicMenuScript : MonoBehaviour {

	public GameObject mainCamera;
	
	private Animation cameraAnimation;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void OnEnable () {
		animate();
	}
	
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playClick");
		
		GameObject.FindGameObjectWithTag("loading").SendMessage("setLevelToLoad", gameObject.name);
		
		Application.LoadLevel("loadingscreen");
		
	}
	
	public virtual void animate () {
		
		// The camera reference is set here, reached from OnEnable, so it exists before any click.
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
		
		// Layer 2 outranks layer 1, so the bump plays over the idle motion; the idle's random
		// start keeps cubes out of step.
		gameObject.animation["levelCubeBump"].layer = 2;
		gameObject.animation["menuLevelAnimation"].layer = 1;
		
		gameObject.animation["menuLevelAnimation"].normalizedTime = Random.value;
		gameObject.animation.Play("menuLevelAnimation");
		
		gameObject.animation["levelCubeBump"].normalizedTime = 0;
		gameObject.animation.Play("levelCubeBump");
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
