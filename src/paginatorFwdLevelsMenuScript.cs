/*
 * Forward paginator for the levels menu. Each click hides the current chapter object and advances
 * the chapter index stored in PlayerPrefs under "currentChapter". It then shows the next chapter
 * and tells the other object to become visible.
 */
using System;
using UnityEngine;

[Serializable]
public class paginatorFwdLevelsMenuScript : MonoBehaviour
{
	public GameObject other;
	public GameObject[] chaptersArray;
	private int currentChapterIndex;

	public virtual void  Start (){ 
		currentChapterIndex = PlayerPrefs.GetInt("currentChapter");
		toggleButton();
		enableNextChapter();
	}

	public virtual void  Update (){	}

	public virtual void  OnMouseDown (){ 
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playClick");
		other.SendMessage("toggleVisibility", true);
		currentChapterIndex = PlayerPrefs.GetInt("currentChapter");
		disableCurrentChapter();
		updateIndex();
		enableNextChapter();
	}

	public virtual void  enableNextChapter (){ 
		chaptersArray[currentChapterIndex].SetActive(true);
	}

	public virtual void  disableCurrentChapter (){ 
		chaptersArray[currentChapterIndex].SetActive(false);
	}

	public virtual void  updateIndex (){ 
		// The index stops at the last entry. With 3 chapters, index 2 stays 2, so that chapter is
		// saved and re-enabled again.
		if(currentChapterIndex < chaptersArray.Length - 1)
			currentChapterIndex++;	
		PlayerPrefs.SetInt("currentChapter", currentChapterIndex);
		toggleButton();
	}

	public virtual void  toggleButton (){ 
		// On the last chapter the button hides its own renderer, its collider and its children's
		// renderers, so it can no longer be clicked.
		if(currentChapterIndex == chaptersArray.Length - 1){	
			toggleVisibility(false);
		}
	}

	public virtual void  toggleVisibility ( bool val  ){ 
		renderer.enabled = val;
		collider.enabled = val;
		foreach(Transform a in transform){
			a.renderer.enabled = val;
		}
	}

}
