using UnityEngine;

[System.Serializable]
public class coinIndicatorScript : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
		setCredits(false);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	/// <summary>
	/// Shows the saved credits. The value passed changes nothing more.
	/// </summary>
	public virtual void setCredits (bool val) {
		(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = System.Convert.ToString(PlayerPrefs.GetInt("credits"));
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
