using UnityEngine;
using Xunit;
using static EffectsKit;

public class CameraTests : GameTest
{
	[Fact]
	public void CameraFollowsThePlayerAtTheSetDistanceAndHeightAndCullsLayersSooner()
	{
		Play();
		Tagged("Player").transform.position = new Vector3(20, 0, 30);
		Go("Occlusion").AddComponent<OcclusionController>();
		Go("Settings").AddComponent<CameraSetting>().SettingControls = true;
		Do("wait 0.1");
		Assert.Equal("(20.0, 0.0, 30.0)", GameObject.Find("CameraTarget").transform.position.ToString());
		// With the player at (20, 0, 30), the camera is expected 5 above and 10 behind on z. After
		// Distance(-4) and Height(1), the expected offset becomes 6 up and 6 behind, giving (20,
		// 6, 24).
		Assert.Equal("(20.0, 5.0, 20.0)", Camera.main.transform.position.ToString());
		CameraSetting settings = Object.FindObjectOfType<CameraSetting>();
		settings.Distance(-4);
		settings.Height(1);
		Do("wait 0.1");
		Assert.Equal("(20.0, 6.0, 24.0)", Camera.main.transform.position.ToString());
		float[] cull = Camera.main.layerCullDistances;
		// Layers 8, 10 and 17 are expected to get growing cull distances. Layer 9 stays at 0,
		// which means the camera's far plane is used.
		Assert.Equal(new[] { 70f, 85f, 100f, 0f }, new[] { cull[8], cull[10], cull[17], cull[9] });
	}

	[Fact]
	public void CameraMovesCloseInsideABuildingAndBackOutside()
	{
		// The rig is made inactive so that its collider, kinematic body and controller are all
		// attached before SetActive(true) activates them together.
		GameObject rig = Solid(Go("Rig", null, 0, 0, 0, null, false), true, true);
		GameObject body = Go("Body", null, 0, 2, -10, rig);
		rig.AddComponent<CameraCollisionController>().With("cameraBodyTransform", body.transform);
		rig.SetActive(true);
		GameObject building = Solid(Go("Building", "Building"));
		Engine.Run(1);
		// While the building overlaps the rig, the body's local z is expected to move from -10 to
		// -3. Moving the building 50 units away must restore -10.
		Assert.Equal("(0.0, 2.0, -3.0)", body.transform.localPosition.ToString());
		building.transform.position = new Vector3(50, 0, 0);
		Engine.Run(1);
		Assert.Equal("(0.0, 2.0, -10.0)", body.transform.localPosition.ToString());
	}

	[Fact]
	public void ShakeBubblesUnderwaterAndEasedFollow()
	{
		GameObject shaken = Go("Shaken", null, 1, 2, 3);
		shaken.AddComponent<ObjectShake>().shakeDuration = 0.5f;
		GameObject diver = Go("Diver", null, 0, 5, 0);
		ParticleSystem bubbles = Go("Bubbles", null, 0, 0, 0, diver).AddComponent<ParticleSystem>();
		diver.AddComponent<UnderWater>();
		Transform target = Go("Target", null, 10, 0, 0).transform;
		target.rotation = Quaternion.Euler(30, 90, 0);
		Go("Follower").AddComponent<FollowTargetCamera>().target = target;
		Engine.Run(0.2f);
		Assert.InRange(GameObject.Find("Follower").transform.position.x, 6.5f, 6.52f); // 10 physics steps each close a tenth of the gap: 10 (1 - 0.9^10)
		float offset = Vector3.Distance(shaken.transform.position, new Vector3(1, 2, 3));
		Assert.InRange(offset, 0.0001f, 0.7f);
		Assert.False(bubbles.isPlaying);
		Assert.Equal(new Color(0.1f, 0.3f, 0.4f, 0.7f), Camera.main.backgroundColor);
		// Moving the diver below y = 0 is what should start the bubbles and turn on fog with no
		// skybox.
		diver.transform.position = new Vector3(0, -1, 0);
		Engine.Run(2);
		Assert.True(bubbles.isPlaying);
		Assert.True(RenderSettings.fog && RenderSettings.skybox == null);
		Assert.Equal(new Color(0.1f, 0.3f, 0.4f, 0.7f), RenderSettings.fogColor);
		Vector3 still = shaken.transform.position;
		Engine.Run(0.1f);
		// By now the 0.5 s shakeDuration has passed, so the object must stay still.
		Assert.Equal(still, shaken.transform.position);
		Transform follower = GameObject.Find("Follower").transform;
		Assert.Equal("(10.0, 0.0, 0.0)", follower.position.ToString());
		// The target is rotated Euler(30, 90, 0), yet forward is expected to be (1, 0, 0). The
		// follower is expected to copy the yaw but not the 30 degree pitch.
		Assert.Equal("(1.0, 0.0, 0.0)", follower.forward.ToString());
	}
}
