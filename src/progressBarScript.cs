/*
 * Raises the pitch of this bar's sound with its x scale, from 1 when empty to 1.5 at the max
 * scale; toggleSound starts or stops the sound.
 */
using System;
using UnityEngine;

[Serializable]
public class progressBarScript : MonoBehaviour {
	
	private float progressBarMaxScale = 0.6585692f;
	
	public virtual void  Start (){
	    
	}
	
	public virtual void  Update (){
		gameObject.audio.pitch = 1+transform.localScale.x/progressBarMaxScale/2;
	}
	
	public virtual void toggleSound (bool val){
    	if (val==true)
    		gameObject.audio.Play();
    	else
    		gameObject.audio.Stop();

    }
	
	public virtual void  Main (){}
}
