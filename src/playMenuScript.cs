/*
 * Menu button that plays the main camera's "menuCameraLevels" clip forward and activates the
 * levels anchor. Clicks are ignored while the camera animation is playing.
 */
using System;
using UnityEngine;

[Serializable]
public class playMenuScript : MonoBehaviour
{
	public GameObject mainCamera;
	public GameObject levelsAnchor;
	private Animation cameraAnimation;

	public virtual void  Start (){ 	
		cameraAnimation = mainCamera.GetComponent(typeof(Animation)) as Animation;
	}

	public virtual void  Update (){	}

	public virtual void  OnMouseDown (){ 
		if(cameraAnimation.isPlaying)
			return;
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playSwoosh");
		// Speed 1 and time 0 restart the clip forward from its beginning, whatever state it was
		// left in.
		mainCamera.animation["menuCameraLevels"].speed = 1;
		mainCamera.animation["menuCameraLevels"].time = 0;
		cameraAnimation.animation.Play("menuCameraLevels");
		levelsAnchor.SetActive(true);
	}

}
