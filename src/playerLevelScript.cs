/*
 * Shows the stored player level on this object's TextMesh at Start and whenever setText is called;
 * a missing key shows 0.
 */
using System;
using UnityEngine;

[Serializable]
public class playerLevelScript : MonoBehaviour {
	
	public virtual void  Start (){
	    setText();
	}
	
	public virtual void  Update (){
	}
	
	public virtual void setText (){
        (gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = "Level: " + PlayerPrefs.GetInt("level");
    }
	
	public virtual void  Main (){}
}
