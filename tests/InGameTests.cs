using UnityEngine;
using Xunit;

public class InGameTests : Scene {

	[Fact]
	public void APlatformWithoutAnimationLosesItsRigidbody () {
		platformScript platform = Make<platformScript>("platform");
		platform.gameObject.AddComponent<Rigidbody>();
		Run(0);
		Assert.Null(platform.rigidbody);
	}

	[Fact]
	public void InLevel3_8ThePlatformClipsSpeedUpOverFiveSeconds () {
		Application.LoadLevel("level_3_8");
		Run(0);
		platformScript platform = Make<platformScript>("platform");
		platform.gameObject.AddComponent<Rigidbody>();
		Animation clips = Clips(platform.gameObject, "level_3_8_1", "level_3_8_2");
		Run(2.375f);
		Assert.Equal((0.5f, 0.5f), (clips["level_3_8_1"].speed, clips["level_3_8_2"].speed));
		Assert.NotNull(platform.rigidbody);
		Run(5);
		Assert.Equal(1f, clips["level_3_8_2"].speed);
	}

	[Fact]
	public void AShakeMovesTheMainCameraThenItComesBackToRest () {
		Transform camera = Make<cameraShakeScript>("camera", "MainCamera").transform;
		camera.position = new Vector3(1, 2, 3);
		platformScript platform = Make<platformScript>("platform");
		Run(0);
		platform.gameObject.SendMessage("shakeCamera");
		Run(0.25f);
		Vector3 offset = camera.position - new Vector3(1, 2, 3);
		Assert.NotEqual(new Vector3(), offset);
		Assert.All(new[] { offset.x, offset.y, offset.z }, d => Assert.InRange(d, -0.1f, 0.1f));
		Run(1);
		Assert.Equal(new Vector3(1, 2, 3), camera.position);
	}
}
