using UnityEngine;

[System.Serializable]
public class glassBoxSpawnScript : MonoBehaviour {

	public GameObject glassBox;
	
	private int updateInterval = 3; 
	
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		// timeleft starts at 0, so the first box spawns on the first frame.
		timeleft -= Time.deltaTime;
        // accum and frames are reset each interval but never read.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
       
        // Interval ended - spawn a box and start new interval
        if(!(timeleft > 0)) {
            spawnBox();
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }	
	}
	
	public virtual void spawnBox () {
		
		// The box appears where the spawner stood before this move, so each position is used one
		// interval later.
		Instantiate(glassBox, transform.position, transform.rotation);
		
		Vector3 position = transform.position;
		// Only x and z are randomized. y keeps the spawner's scene height.
		position.x = Random.Range(-47.73611f, 46.81256f);
		position.z = Random.Range(-43.95197f, 46.80482f);
		transform.position = position;
		
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
