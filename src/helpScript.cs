/*
 * Clicking this object shows the help tab and plays the background's rotate animation, keeping a
 * click-blocking object active until that animation finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class helpScript : MonoBehaviour
{
	public GameObject menuBackground;
	public GameObject helpTab;
	public GameObject disableClicksAnchor;

	private Animation rotateAnimation;

	public void Start ()
	{
		rotateAnimation = (Animation)menuBackground.GetComponent(typeof(Animation));
	}

	public void Update ()
	{
		
	}

	public IEnumerator OnMouseDown () 
	{
		helpTab.SetActive(true);
		rotateAnimation.Play("menuRotate");
		
		disableClicksAnchor.SetActive(true);
		// Unity runs OnMouseDown as a coroutine, so this loop rechecks once per frame.
		while(rotateAnimation.isPlaying == true)
			yield return null;
		disableClicksAnchor.SetActive(false);
		
	}
}
