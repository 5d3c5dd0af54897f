using UnityEngine;

[System.Serializable]
public class helpPictureAnchorScript : MonoBehaviour {

	public Texture[] pictures;
	
	public GameObject picture;
	
	// Use this for initialization
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// Shows the picture at index. An out-of-range index throws IndexOutOfRangeException.
	/// </summary>
	public virtual void setPicture (int index) {
		picture.renderer.material.mainTexture = pictures[index];
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
