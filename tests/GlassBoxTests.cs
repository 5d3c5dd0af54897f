/*
 * Tests the glass box spawner and the boxes it drops. Spawner builds a box template with a
 * two-triangle quad mesh and places a spawner at height 20. Named finds scene objects by name
 * prefix, in scene order. One test times the drops and follows a box as it shatters, as its
 * fragments get mirror images and as all of them are removed. The other test shows that no mirror
 * image appears when the reflections setting is unset.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GlassBoxTests : Scene {

	static GameObject[] Named (string start) { return Engine.scene.Where(g => g.name.StartsWith(start)).ToArray(); }

	static glassBoxSpawnScript Spawner () {
		GameObject box = new GameObject("glassBox");
		box.AddComponent<menuGlassBox>();
		box.AddComponent<BoxCollider>();
		// Four vertices with the index list 0,1,2 and 0,2,3 form two triangles, so a shattered box
		// should give two fragments of three vertices each.
		Mesh mesh = new Mesh { vertices = new Vector3[4], normals = new Vector3[4], uv = new Vector2[4], triangles = new[] { 0, 1, 2, 0, 2, 3 } };
		box.AddComponent<MeshFilter>().mesh = mesh;
		box.AddComponent<MeshRenderer>().material = new Material();
		glassBoxSpawnScript spawner = Make<glassBoxSpawnScript>("spawner");
		spawner.glassBox = box;
		spawner.transform.position = new Vector3(0, 20, 0);
		return spawner;
	}

	[Fact]
	public void BoxesFallEveryThreeSecondsAndShatterIntoFragments () {
		PlayerPrefs.SetInt("reflections", 1);
		glassBoxSpawnScript spawner = Spawner();
		Run(0);
		GameObject first = Named("glassBox(Clone)").Single();
		Assert.Equal(new Vector3(0, 20, 0), first.transform.position);
		Vector3 moved = spawner.transform.position;
		Assert.InRange(moved.x, -47.73611f, 46.81256f);
		Assert.InRange(moved.z, -43.95197f, 46.80482f);
		Assert.Equal(20, moved.y);
		// Run(2.875f) is 23 frames, which leaves the clock one frame short of 3 s, so only one box
		// exists. The next single frame reaches 3 s and drops the second box where the spawner
		// moved.
		Run(2.875f);
		Assert.Single(Named("glassBox(Clone)"));
		Run(0);
		Assert.Equal(moved, Named("glassBox(Clone)")[1].transform.position);

		first.SendMessage("OnCollisionEnter", new Collision());
		GameObject[] fragments = Named("Triangle");
		Assert.Equal(2, fragments.Length);
		foreach (GameObject fragment in fragments) {
			Assert.Equal((9, 400f), (fragment.layer, fragment.rigidbody.explosionForce));
			Assert.NotNull(fragment.GetComponent<BoxCollider>());
			Assert.Equal(3, fragment.GetComponent<MeshFilter>().mesh.vertices.Length);
		}
		Run(0);
		Assert.False(first);
		GameObject reflection = Named("Triangle 0 reflection").Single();
		Assert.Equal(new Vector3(0, -20, 0), reflection.transform.position);
		Assert.Equal(-1, reflection.transform.localScale.y);
		// Triangle now matches four objects: the two fragments and their two reflections.
		Run(4.5f);
		Assert.Equal(4, Named("Triangle").Length);
		Run(1.5f);
		Assert.Empty(Named("Triangle"));
	}

	[Fact]
	public void WithoutReflectionsAFragmentHasNoMirrorImage () {
		Spawner();
		Run(0);
		Named("glassBox(Clone)")[0].SendMessage("OnCollisionEnter", new Collision());
		Run(1);
		Assert.Equal(2, Named("Triangle").Length);
	}
}
