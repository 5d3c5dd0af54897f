using UnityEngine;

[System.Serializable]
public class inappAnchorScript : MonoBehaviour {

	public GameObject reciever;
	
	// Use this for initialization
	public virtual void Start () {
	
		// Destroy takes effect at the end of the frame, so a duplicate still runs the next lines
		// this frame.
		if(GameObject.FindGameObjectsWithTag("inappAnchor").Length > 1)	Destroy(gameObject);
		DontDestroyOnLoad(gameObject);
		
		// AndroidPurchases.Load also runs again for a duplicate being destroyed.
		AndroidPurchases.Load();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
