/*
 * A click opens the options tab and plays the menu background's rotate animation, keeping the
 * click-blocking anchor active until the animation stops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class optionsScript : MonoBehaviour {
	
	public GameObject menuBackground;
	public GameObject optionsTab;
	public GameObject disableClicksAnchor;
	
	private Animation rotateAnimation;
	
	public virtual void  Start (){
		rotateAnimation = menuBackground.GetComponent(typeof(Animation)) as Animation;
	}
	
	public virtual void  Update (){
	}
	
	public virtual IEnumerator OnMouseDown (){
    	optionsTab.SetActive(true);
    	rotateAnimation.Play("menuRotate");
    	disableClicksAnchor.SetActive(true);
    	// Polled once per frame, so clicks stay blocked for the whole rotation.
    	while (rotateAnimation.isPlaying)
    		yield return null;
    	disableClicksAnchor.SetActive(false);
    }
	
	public virtual void  Main (){}
}
