/*
 * Shop button that plays the camera's "menuCameraShop" clip forward from time 0. It mirrors the
 * reversed playback in shopBackMenuScript and ignores clicks while a camera animation plays.
 */
using System;
using UnityEngine;

[Serializable]
public class shopMenuScript : MonoBehaviour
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
		mainCamera.animation["menuCameraShop"].speed = 1;
		mainCamera.animation["menuCameraShop"].time = 0;
		cameraAnimation.animation.Play("menuCameraShop");
	}
}
