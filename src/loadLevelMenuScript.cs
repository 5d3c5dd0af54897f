/*
 * A menu level cube: on enable it animates, checks whether the level named by its GameObject is
 * unlocked and shows any saved completion percentage. A click on a playable level, ignored while
 * the camera moves, sets it as the level to load, asks for a random music track and opens the
 * loading screen.
 */
using UnityEngine;

[System.Serializable]
public class loadLevelMenuScript : MonoBehaviour {

	public GameObject mainCamera;
	
	public TextMesh text;
	
	public Material textMaterial;
	
	public TextMesh percentage;
	
	private Animation cameraAnimation;
	
	private bool playable;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnEnable () {
		
		animate();
		
		playable = isPlayable();
		
		// Locked levels swap to the alternate text material.
		if(playable==false)	text.renderer.material = textMaterial;
		
		// The key is the object name plus _percentage; a stored 75 shows as 75%, while 0 or a
		// missing key leaves the label untouched.
		if(PlayerPrefs.GetInt(gameObject.name + "_percentage") > 0)	{
			percentage.gameObject.SetActive(true);
			percentage.text = System.Convert.ToString(PlayerPrefs.GetInt(gameObject.name + "_percentage")) + '%';
		}
	}
	
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying || playable==false)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playClick");
		
		GameObject.FindGameObjectWithTag("loading").SendMessage("setLevelToLoad", gameObject.name);
		GameObject.FindGameObjectWithTag("musicPlayer").SendMessage("setRandomTrack");
		
		Application.LoadLevel("loadingscreen");
		
	}
	
	public virtual void animate () {
		
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
		
		gameObject.animation["levelCubeBump"].layer = 2;
		gameObject.animation["menuLevelAnimation"].layer = 1;
		
		gameObject.animation["menuLevelAnimation"].normalizedTime = Random.value;
		gameObject.animation.Play("menuLevelAnimation");
		
		gameObject.animation["levelCubeBump"].normalizedTime = 0;
		gameObject.animation.Play("levelCubeBump");
		
	}
	
	public virtual bool isPlayable () {
		// A level counts as playable when its name_playable key is 1, or for every level when
		// testing_mode is 1.
		return PlayerPrefs.GetInt(gameObject.name + "_playable") == 1 || PlayerPrefs.GetInt("testing_mode") == 1;
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
