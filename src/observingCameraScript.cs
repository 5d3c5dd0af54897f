/*
 * Lets the player pan this camera over the floor by dragging with the left mouse button, and keeps
 * it inside limits set by four wall transforms. A drag can only start if neither overlay is active
 * at the moment of the press. Disabling the component cancels any drag and puts the camera back
 * where it started.
 */
using System;
using UnityEngine;

[Serializable]
public class observingCameraScript : MonoBehaviour {
	
	public Transform frontWall;
    public Transform backWall;
    public Transform rightWall;
    public Transform leftWall;
    public GUITexture opacity;
    public GUITexture menuOpacity;
	
	private float dragSpeed = 0.1f;
	private Vector3 dragOrigin;
    private Vector3 defaultPosition;
    private float borderDistance = 5;
    private bool canDrag;

	public virtual void  Start (){
	    // Pitch is fixed at 60 degrees, and the other two angles are kept.
	    transform.localEulerAngles = new Vector3 (60, transform.localEulerAngles.y, transform.localEulerAngles.z);
	    defaultPosition = transform.position;
	}
    
	public virtual void  OnDisable (){
	    canDrag = false;
        transform.position = defaultPosition;
	}
	
	public virtual void  Update (){
	    if (Input.GetMouseButtonDown (0)) {
			dragOrigin = Input.mousePosition;
            if (!opacity.gameObject.activeSelf && !menuOpacity.gameObject.activeSelf)
                canDrag = true;
            else
                canDrag = false;
		}
		
		if (!Input.GetMouseButton (0) || !canDrag)
			return;
		
		// The origin is reset at the end of every frame, so this is the movement since the last
		// frame. Moving the mouse 20 pixels up gives a y of -20, which moves the camera 2 units
		// toward negative z.
		var mouseDelta = dragOrigin - Input.mousePosition;
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z + mouseDelta.y * dragSpeed);
	    transform.position = new Vector3 (transform.position.x + mouseDelta.x * dragSpeed, transform.position.y, transform.position.z);
	    
        // Each wall's y scale acts as its depth into the room. The front, right and left limits
        // also keep borderDistance clear.
        if (transform.position.z > frontWall.position.z-frontWall.localScale.y-borderDistance) {
            transform.position = new Vector3 (transform.position.x, transform.position.y, frontWall.position.z-frontWall.localScale.y-borderDistance);
        }
	    if (transform.position.z < (backWall.position.z+backWall.localScale.y)) {
            transform.position = new Vector3 (transform.position.x, transform.position.y, backWall.position.z+backWall.localScale.y);
	    }
	    if (transform.position.x > (rightWall.position.x-rightWall.localScale.y-borderDistance)) {
            transform.position = new Vector3 (rightWall.position.x-rightWall.localScale.y-borderDistance, transform.position.y, transform.position.z);
	    }
	    if (transform.position.x < (leftWall.position.x+leftWall.localScale.y+borderDistance)) {
            transform.position = new Vector3 (leftWall.position.x+leftWall.localScale.y+borderDistance, transform.position.y, transform.position.z);
	    }
		dragOrigin = Input.mousePosition;
	}
	public virtual void  Main (){}
}
