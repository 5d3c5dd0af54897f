/*
 * Places this object once at Start on the GUI camera's lower-left area and gives it a fixed
 * uniform scale.
 */
using System;
using UnityEngine;

[Serializable]
public class nextShotAnchorScript : MonoBehaviour {

	public Camera GUI3DCamera;

	private float scaleFactor = 0.04080678f;

	public virtual void  Start (){
	    // The screen point sits at 10% of the width and height, 0.1 units beyond the near clip
	    // plane.
	    transform.position = GUI3DCamera.ScreenToWorldPoint( new Vector3( Screen.width * 0.1f, Screen.height * 0.1f, GUI3DCamera.nearClipPlane + 0.1f));
	    transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }
	
	public virtual void  Update (){
	}
	public virtual void  Main (){}
}
