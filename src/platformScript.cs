/*
 * Drives platforms. Platforms without an Animation component lose their rigidbody at Start. Two
 * named animations in one level get a speed ramp, and shakeCamera asks the main camera to shake.
 */
using System;
using System.Linq;
using UnityEngine;

[Serializable]
public class platformScript : MonoBehaviour {
	
	public virtual void  Start (){
	    if (!(gameObject.GetComponent(typeof(Animation)) as Animation))
            Destroy(gameObject.rigidbody);
	}
	
	public virtual void  Update (){
        if (Application.loadedLevelName =="level_3_8") {
			// Speeds ramp linearly from 0 to full over the level's first 5 seconds; at 2.5 seconds speed
			// is 0.5.
			if (animation["level_3_8_1"])
			    animation["level_3_8_1"].speed = Mathf.Max(Mathf.Min(Time.timeSinceLevelLoad/5, 1),0);
			// Each clip is adjusted only if it exists on this object.
			if (animation["level_3_8_2"])
	        	animation["level_3_8_2"].speed = Mathf.Max(Mathf.Min(Time.timeSinceLevelLoad/5, 1),0);
        }
	}
	
	public virtual void shakeCamera (){
        GameObject.FindGameObjectWithTag("MainCamera").SendMessage("setShakeIntensity", 0.1f);

    }
	
	public virtual void  Main (){}
}
