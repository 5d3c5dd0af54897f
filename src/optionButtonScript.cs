/*
 * Turns a settings button into an on/off switch. The object's name picks the PlayerPrefs key it
 * controls. Each click flips that key between 0 and 1, saves it, applies it, and updates an
 * indicator material to show the stored value. Options marked as needing a restart open a notice
 * window when changed outside the mainMenu scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[Serializable]
public class optionButtonScript : MonoBehaviour {
	
	public GameObject indicator;
	public Material[] indicatorMaterial;
	
	public GameObject restartNeededWindow;
	
	private bool restartNeeded;
	private string option;
	
	public virtual void  Start (){
	    
        if (gameObject.name == "reflectionsAnchor") {
        	option = "reflections";
        	restartNeeded = true;
        }
        if (gameObject.name == "demageAnchor") {
        	option = "showDemage";
        	restartNeeded = false;
        }
        if (gameObject.name == "fracturingAnchor") {
        	option = "fracturing";
        	restartNeeded = true;
        }
        if (gameObject.name == "musicAnchor") {
        	option = "music";
        	restartNeeded = false;
        }
        if (gameObject.name == "soundAnchor") {
        	option = "sound";
        	restartNeeded = false;
        }
        if (gameObject.name == "qualityAnchor") {
            option = "quality";
            restartNeeded = false;
        }
        
        StartCoroutine(setIndicator());
	}
	
	public virtual void  Update (){

	}
	
	public virtual void  OnEnable (){
		StartCoroutine(setIndicator());
	}
	
	public virtual void  OnMouseDown (){
    	GameObject.FindGameObjectWithTag("genericSoundPlayer").SendMessage("playClick");
    	
    	// A missing key reads as 0, so the first click stores 1. Any stored value maps by parity,
    	// so 3 becomes 0.
    	int toggle = PlayerPrefs.GetInt(option);
    	PlayerPrefs.SetInt(option, (toggle+1)%2);
    	StartCoroutine(setIndicator());
    	PlayerPrefs.Save();
    	doStuff();
    	if(restartNeeded && Application.loadedLevelName != "mainMenu")
    		restartNeededWindow.SetActive(true);
    	
    }
	
	public virtual IEnumerator setIndicator ()  {
    	yield return new WaitForSeconds(0.1f);
    	// The stored value indexes the material array, so the array needs an entry for every value
    	// that can be stored, at least 0 and 1.
    	indicator.renderer.material = indicatorMaterial[PlayerPrefs.GetInt(option)];
    }
    
    public virtual void doStuff(){
		if(option == "quality") {
        	// A stored 0 selects quality level 0 and a stored 1 selects level 2; level 1 is never
        	// chosen here.
        	if (PlayerPrefs.GetInt("quality") == 0)
				QualitySettings.SetQualityLevel(0);
        	if (PlayerPrefs.GetInt("quality") == 1)
				QualitySettings.SetQualityLevel(2);
        }
    	if(option == "music")
    		GameObject.FindGameObjectWithTag("musicPlayer").SendMessage("toggleMusic");
    	// The sound option sets the volume on both sound players and also toggles the music.
    	if(option == "sound") {
    		GameObject.FindGameObjectWithTag("genericSoundPlayer").SendMessage("setMasterVolume");
    		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("setMasterVolume");	
    		GameObject.FindGameObjectWithTag("musicPlayer").SendMessage("toggleMusic");
    	}
    	PlayerPrefs.Save();
    }
	
	public virtual void  Main (){}
}
