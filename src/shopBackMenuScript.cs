/*
 * Back button that plays the camera's "menuCameraShop" clip in reverse to leave the shop view.
 * Clicks are ignored while the camera animation is playing.
 */
using System;
using UnityEngine;

[Serializable]
public class shopBackMenuScript : MonoBehaviour
{
	public GameObject mainCamera;
	private Animation cameraAnimation;

	public virtual void  Start (){ 	
		cameraAnimation = mainCamera.GetComponent(typeof(Animation)) as Animation;
	}

	public virtual void  Update (){	}

	public virtual void  OnMouseDown (){ 
		if(cameraAnimation.isPlaying)
			return;
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		// A negative speed, with time set to the clip length, runs the clip from its end back to
		// its start.
		mainCamera.animation["menuCameraShop"].speed = -1;
		mainCamera.animation["menuCameraShop"].time = mainCamera.animation["menuCameraShop"].length;
		cameraAnimation.animation.Play("menuCameraShop");
	}
}
