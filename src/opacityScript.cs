/*
 * Overlay that sits at z 10. When its object is named menuOpacity, it hides the icon anchor and
 * cursor while it is shown and brings them back when it is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class opacityScript : MonoBehaviour {
	
    public GameObject iconAnchor;
    public GameObject iconCursor;
    public GUITexture magicButton;
    public GUITexture fireButton;
    public GUITexture menuButton;
	public virtual void  Start (){
	    transform.position = new Vector3 (transform.position.x, transform.position.y, 10);
	}
	
	public virtual void  Update (){
	}
	
	public virtual void  OnEnable (){
	    // Any other object name leaves the icons as they are.
	    if (gameObject.name == "menuOpacity") {
	        iconAnchor.SetActive (false);
	        iconCursor.SetActive (false);
	    }
	}
	
	public virtual void  OnDisable (){
	    if (gameObject.name == "menuOpacity") {
	        iconAnchor.SetActive (true);
	        iconCursor.SetActive (true);
	    }
	}
	
	public virtual void  Main (){}
}
