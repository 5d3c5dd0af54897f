using UnityEngine;

[System.Serializable]
public class cameraShakeScript : MonoBehaviour {

	private float shakeIntensity;
	private float shakeDecay;
	private Vector3 restPosition;
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		if(shakeIntensity <= 0)	return;
		
		// Dies away over about a second, then the camera is back where it stood.
		shakeIntensity -= shakeDecay * Time.deltaTime;
		if(shakeIntensity > 0)
			transform.position = restPosition + new Vector3(Random.Range(-shakeIntensity, shakeIntensity), Random.Range(-shakeIntensity, shakeIntensity), Random.Range(-shakeIntensity, shakeIntensity));
		else	transform.position = restPosition;
		
	}
	
	public virtual void setShakeIntensity (float intensity) {
		// A shake during a shake keeps the first rest position.
		if(shakeIntensity <= 0)	restPosition = transform.position;
		shakeIntensity = intensity;
		shakeDecay = intensity;
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
