/*
 * Plays the premium ending. Start runs as a coroutine that records "premium_game_completed", then
 * steps through timed captions in the GUIText. Along the way it reveals stone groups 2 to 5 in
 * order, and at the end it clears the text and activates the credits anchor.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class premiumOutroCameraScript : MonoBehaviour {
	public GUIText text;
	public GameObject creditsAnchor;
	public GameObject stoneGroup2;
	public GameObject stoneGroup3;
	public GameObject stoneGroup4;
	public GameObject stoneGroup5;

	public virtual IEnumerator Start (){ 
		PlayerPrefs.SetInt("premium_game_completed", 1);
		// The flag is saved before the first wait, so it persists even if the sequence is cut
		// short. The waits add up to 4 + 7 × 5 = 39 seconds before the credits appear.
		PlayerPrefs.Save();
		yield return new WaitForSeconds(4);
		text.text = "Last enemy is destroyed.";
		yield return new WaitForSeconds(5);
		text.text = "Our world is saved.";
		yield return new WaitForSeconds(5);
		stoneGroup2.SetActive(true);
		text.text = "Every single Cone is gone.";
		yield return new WaitForSeconds(5);
		stoneGroup3.SetActive(true);
		text.text = "We paid a high price...";
		yield return new WaitForSeconds(5);
		stoneGroup4.SetActive(true);
		text.text = "Cubeworld is now full of various shapes.";
		yield return new WaitForSeconds(5);
		stoneGroup5.SetActive(true);		
		text.text = "We must adapt and learn to live...";
		yield return new WaitForSeconds(5);
		text.text = "...with those strange creatures.";
		yield return new WaitForSeconds(5);
		text.text = "";
		creditsAnchor.SetActive(true);
	}

	public virtual void  Update (){	}
}
