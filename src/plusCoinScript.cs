/*
 * Destroys this object at startup if its reward flag is already set: fbPlusCoin when "liked" is 1,
 * and twitterPlusCoin when "tweeted" is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class plusCoinScript : MonoBehaviour
{
	public virtual void  Start (){ 
		if(gameObject.name == "fbPlusCoin" && PlayerPrefs.GetInt("liked") == 1) 
			Destroy(gameObject);
		if(gameObject.name == "twitterPlusCoin" && PlayerPrefs.GetInt("tweeted") == 1)
			Destroy(gameObject);
	}

	public virtual void  Update (){	}
}
