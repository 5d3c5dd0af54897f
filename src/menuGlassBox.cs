using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuGlassBox : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	/// <summary>
	/// The box stops colliding at once; the coroutine splits one submesh a frame, then hides and
	/// removes the box.
	/// </summary>
	public virtual void OnCollisionEnter (Collision collision) {
		StartCoroutine(SplitMesh());
		collider.enabled = false;
	}
	
	// SplitMesh() - Splits mesh into triangles
	
	public virtual IEnumerator SplitMesh () {
		MeshFilter MF = GetComponent<MeshFilter>();
		MeshRenderer MR = GetComponent<MeshRenderer>();
		Mesh M = MF.mesh;
	
		Vector3[] verts = M.vertices;
		Vector3[] normals = M.normals;
		Vector2[] uvs = M.uv;
		
		for (int submesh = 0; submesh < M.subMeshCount; submesh++){
	         
	        int[] indices = M.GetTriangles(submesh);
	        for(int i = 0; i < indices.Length; i+=3) {
	            
	            Vector3[] newVerts = new Vector3[3];
				Vector3[] newNormals = new Vector3[3];
				Vector2[] newUvs = new Vector2[3];
				
				for (int n = 0; n < 3; n++){
					int index = indices[i+n];	       
					newVerts[n] = verts[index];
					newUvs[n] = uvs[index];
					newNormals[n] = normals[index];
				}
		
				Mesh mesh = new Mesh();
				mesh.vertices = newVerts;
				mesh.normals = newNormals;
				mesh.uv = newUvs;
				
				// Each triangle is wound both ways, so it renders from both sides.
				mesh.triangles = new int[] {0, 1, 2, 2, 1, 0};
				
				GameObject GO = new GameObject("Triangle " + (i/3));
				// Fragments go on layer 9, which the scene's collision settings can use to keep
				// them from hitting each other or other boxes.
				GO.layer = 9;
				GO.transform.position = transform.position;
				// Each fragment gets a random spin about its x axis so the pieces scatter
				// differently.
				GO.transform.rotation = transform.rotation * Quaternion.Euler(Random.Range(0, 360), 0, 0);
				GO.transform.localScale = transform.localScale;
				
				GO.AddComponent<MeshRenderer>().material = MR.materials[submesh];
				GO.AddComponent<MeshFilter>().mesh = mesh;
				GO.AddComponent<BoxCollider>();
				GO.AddComponent<Rigidbody>();
				GO.rigidbody.AddExplosionForce(400, transform.position, 1);
				GO.rigidbody.AddTorque(Random.value*10, Random.value*10, Random.value*10);
				GO.AddComponent("mirrorScript");
	            // Each fragment is removed after 5 to 6 seconds.
	            Destroy(GO, 4 + Random.Range(1.0f, 2.0f));
	            
	        }
	        
	        // One submesh per frame.
	        yield return null;
		}
		
		MR.enabled = false;
		
		Destroy(gameObject);
	}
	
	// Require for fully typed RuntimeServices mixing
	public virtual void Main () {
	}
}
