/*
 * A help entry that, on click, plays the help panel's transition and swaps its content halfway
 * through: a pictureIndex of -1 returns to the menu items, any other index shows that picture.
 * Clicks are ignored while the camera or the help panel is animating.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class helpItemScript : MonoBehaviour {

	public GameObject mainCamera;
	
	public GameObject helpAnchor;
	
	public GameObject pictureAnchor;
	
	public GameObject menuItemsAnchor;
	
	public int pictureIndex;
	
	private Animation cameraAnimation;
	
	private Animation helpAnchorAnimation;
	
	// Use this for initialization
	public virtual void Start () {
		
		cameraAnimation = (Animation)mainCamera.GetComponent(typeof(Animation));
		
		helpAnchorAnimation = (Animation)helpAnchor.GetComponent(typeof(Animation));
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown () {
		
		if(cameraAnimation.isPlaying || helpAnchorAnimation.isPlaying)	return;
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playClick");
		
		helpAnchorAnimation.animation["helpNextAnimation"].speed = 1;
		helpAnchorAnimation.animation["helpNextAnimation"].time = 0;
		helpAnchorAnimation.animation.Play("helpNextAnimation");
		
		StartCoroutine(setPicture());
		
	}
	
	/// <summary>
	/// Polls once per frame until the transition reaches normalizedTime 0.5, so the content swap
	/// lands mid-animation rather than at the click.
	/// </summary>
	public virtual IEnumerator setPicture () {
		
		while(helpAnchorAnimation.animation["helpNextAnimation"].normalizedTime < 0.5f)	yield return null;
		
		if(pictureIndex == -1)	{
			pictureAnchor.SetActive(false);
			menuItemsAnchor.SetActive(true);
		}
		else	{
			pictureAnchor.SetActive(true);
			// This index is used directly as an index into the picture anchor's texture array, so
			// it must be in range there.
			pictureAnchor.SendMessage("setPicture", pictureIndex);
			menuItemsAnchor.SetActive(false);
		}
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
