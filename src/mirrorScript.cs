using UnityEngine;

[System.Serializable]
public class mirrorScript : MonoBehaviour {

	private GameObject reflection;
	
	/// <summary>
	/// With the reflections option on, the object gets a mirror image below the floor plane y = 0.
	/// </summary>
	public virtual void Start () {
		
		if(PlayerPrefs.GetInt("reflections") != 1)	return;
		
		reflection = new GameObject(gameObject.name + " reflection");
		reflection.AddComponent<MeshFilter>().mesh = GetComponent<MeshFilter>().mesh;
		reflection.AddComponent<MeshRenderer>().material = renderer.material;
		Update();
		
	}
	
	// The image follows the object every frame.
	public virtual void Update () {
		
		if(!reflection)	return;
		
		Vector3 position = transform.position;
		position.y = -position.y;
		reflection.transform.position = position;
		
		Quaternion rotation = transform.rotation;
		rotation.x = -rotation.x;
		rotation.z = -rotation.z;
		reflection.transform.rotation = rotation;
		
		Vector3 scale = transform.localScale;
		scale.y = -scale.y;
		reflection.transform.localScale = scale;
		
	}
	
	public virtual void OnDestroy () {
		if(reflection)	Destroy(reflection);
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
