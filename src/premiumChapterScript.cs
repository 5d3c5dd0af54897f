/*
 * Gates a premium chapter on every enable. When PlayerPrefs "premium" equals 1, all direct
 * children are activated and goToshop is hidden. Otherwise the children are hidden and goToshop is
 * shown.
 */
using System;
using UnityEngine;

[Serializable]
public class premiumChapterScript : MonoBehaviour
{
	public GameObject goToshop;

	public virtual void  Start (){ }

	public virtual void  Update (){	}

	/// <summary>
	/// Hides goToshop whenever the chapter is disabled, so it does not stay visible.
	/// </summary>
	public virtual void  OnDisable (){ 
		goToshop.SetActive(false);
	}

	public virtual void  OnEnable (){ 
		checkAvailability();
	}

	public virtual void  checkAvailability (){ 
		if(PlayerPrefs.GetInt("premium") != 1){
			foreach(Transform a in transform){
				a.gameObject.SetActive(false);
			}	
			goToshop.SetActive(true);
		}
		else{
			foreach(Transform t in transform){
				t.gameObject.SetActive(true);	
			}
			goToshop.SetActive(false);
		}
	}
}
