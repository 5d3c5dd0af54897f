/*
 * Tutorial prompt that shows its eye icon on start. A click plays a sound, makes every
 * shotIcon-tagged object and the icon cursor visible, and activates the menu button and fire icon.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorialEagleEye : MonoBehaviour
{
	public GameObject eyeIcon;
	public GameObject menuButton;
	public GameObject fireIcon;

	public virtual void  Start (){ 
		eyeIcon.guiTexture.enabled = true;
	}

	public virtual void  Update (){	}

	public virtual void  OnMouseDown (){
		GameObject.FindGameObjectWithTag("genericSoundPlayer").SendMessage("playClick");
		foreach(GameObject a in GameObject.FindGameObjectsWithTag("shotIcon"))
			a.renderer.enabled = true;
		GameObject.FindGameObjectWithTag("iconCursor").renderer.enabled = true;
		menuButton.SetActive(true);
		fireIcon.SetActive(true);
		// Deactivating itself last means the prompt can only be clicked once.
		gameObject.SetActive(false);
	}
}
