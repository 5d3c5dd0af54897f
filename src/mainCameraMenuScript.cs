/*
 * Places the menu camera when the menu loads: returning from a game jumps to the default pose with
 * music track 1; otherwise it starts at the intro pose with track 0 and plays the opening camera
 * animation after six seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class mainCameraMenuScript : MonoBehaviour {
	
	public Transform defaultPosition;
	public Transform introPosition;
	
	// Use this for initialization
	public virtual IEnumerator Start () {
		
		if(PlayerPrefs.GetInt("menuFromGame") == 1)	{
			goToDefaultPosition();
			GameObject.FindGameObjectWithTag("musicPlayer").SendMessage("setNewTrack", 1);
			// Clearing the flag means the next menu load not preceded by a game gets the intro
			// again.
			PlayerPrefs.SetInt("menuFromGame", 0);
		}
		else	{
			goToIntroPosition();
			GameObject.FindGameObjectWithTag("musicPlayer").SendMessage("setNewTrack", 0);
			yield return new WaitForSeconds(6);
			
			gameObject.animation.Play("menuCameraAnimation1");
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void goToDefaultPosition () {
		transform.position=defaultPosition.position;
		transform.rotation=defaultPosition.rotation;
	}
	
	public virtual void goToIntroPosition () {
		transform.position=introPosition.position;
		transform.rotation=introPosition.rotation;
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
