/*
 * A back button for level chapters: the stored currentChapter index picks the active chapter
 * object. A click re-shows the other paging button, hides the current chapter, steps the index
 * down by one, saves it and shows that chapter; at index 0 the button hides itself.
 */
using UnityEngine;

[System.Serializable]
public class paginatorBackLevelsMenuScript : MonoBehaviour {

	public GameObject other;
	
	public GameObject[] chaptersArray;
	
	private int currentChapterIndex;
	
	// Use this for initialization
	public virtual void Start () {
		
		currentChapterIndex = PlayerPrefs.GetInt("currentChapter");
		toggleButton();
		enableNextChapter();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void OnMouseDown () {
		
		GameObject.FindGameObjectWithTag("menuSoundPlayer").SendMessage("playClick");
		other.SendMessage("toggleVisibility", true);
		
		currentChapterIndex = PlayerPrefs.GetInt("currentChapter");
		disableCurrentChapter();
		updateIndex();
		enableNextChapter();
		
	}
	
	public virtual void enableNextChapter () {
		chaptersArray[currentChapterIndex].SetActive(true);
	}
	
	public virtual void disableCurrentChapter () {
		chaptersArray[currentChapterIndex].SetActive(false);
	}
	
	public virtual void updateIndex () {
		
		// At index 0 the index stays 0, so the same chapter is disabled and then re-enabled.
		if(currentChapterIndex > 0)	currentChapterIndex--;
		PlayerPrefs.SetInt("currentChapter", currentChapterIndex);
		
		toggleButton();
		
	}
	
	public virtual void toggleButton () {
		if(currentChapterIndex == 0)	toggleVisibility(false);
	}
	
	public virtual void toggleVisibility (bool val) {
		
		renderer.enabled = val;
		collider.enabled = val;
		// Child renderers follow the button's own state; only the button's own collider is
		// switched.
		foreach(Transform item in transform)	{
			item.renderer.enabled = val;
		}
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
