/*
 * Provides EffectsKit, which builds scene objects in a known state, and tests the small effect,
 * timing and UI scripts. Go creates objects, Solid adds physics, Src reaches into SoundManager's
 * private audio sources, and With sets named fields. Each test wires components together, then
 * runs Engine.Run or Engine.Frame to advance time and checks active state, positions, alpha or
 * particle playback. The tests rely on the stub's rule that components added to an inactive object
 * only activate when SetActive(true) is called.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EffectsKit;

/// <summary>Builds the objects a component expects on the stand-in engine.</summary>
public static class EffectsKit
{
	/// <summary>
	/// Steps run in a fixed order: parent without moving, then tag, then local position, then
	/// activation last. Passing on = false therefore gives an inactive object, and components added
	/// to it wait for SetActive(true). The coordinates are local, so with a parent they are offsets
	/// from it.
	/// </summary>
	public static GameObject Go(string name, string tag = null, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool on = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (tag != null) g.tag = tag;
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(on);
		return g;
	}

	/// <summary>A box collider, and a kinematic body when asked.</summary>
	public static GameObject Solid(GameObject g, bool trigger = false, bool body = false)
	{
		// The collider is added before the optional body, so a body added later finds the collider
		// already there.
		g.AddComponent<BoxCollider>().isTrigger = trigger;
		if (body) g.AddComponent<Rigidbody>().isKinematic = true;
		return g;
	}

	/// <summary>SoundManager's source "sfx", "bgm" or "env".</summary>
	public static AudioSource Src(string name)
	{
		// Reads a private instance field such as "sfxAudioSource" by reflection. An unknown name
		// makes GetField return null, and GetValue then throws.
		return (AudioSource)typeof(SoundManager).GetField(name + "AudioSource", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SoundManager.Instance);
	}
}

public class EffectsTests : GameTest
{
	[Fact]
	public void PlayerContactSparksSprayWaterAndBreaksTheBoat()
	{
		// The water starts inactive, so the test can check that the hydrant spawns an active
		// "Water(Clone)" while the original stays inactive.
		GameObject water = Go("Water", null, 0, 0, 0, null, false);
		GameObject[] hit = { Go("Fence", null, 0), Go("Wall", null, 10), Go("Hurdle", null, 20), Go("Hydrant", null, 30), Go("Boat", null, 40) };
		hit[0].AddComponent<FenceController>();
		hit[1].AddComponent<GenericSolidObjectController>();
		hit[2].AddComponent<HurdleEffectController>();
		hit[3].AddComponent<HydrantWaterController>().waterEffect = water;
		hit[4].AddComponent<PlayerTriggersWithBoat>();
		GameObject player = Solid(Go("Player", "Player", 0, 0, -50), false, true);
		// The player is moved onto each object in turn, with a 0.05 s run for each contact. The
		// objects sit 10 apart on x, so each contact is separate.
		foreach (GameObject g in hit)
		{
			Solid(g);
			player.transform.position = g.transform.position;
			Engine.Run(0.05f);
		}
		// Three sparks are expected, from the fence, wall and hurdle. The third sits at the
		// hurdle's (20, 0, 0).
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Sparks").Length);
		Assert.Equal(new Vector3(20, 0, 0), GameObject.FindGameObjectsWithTag("Sparks")[2].transform.position);
		GameObject spray = GameObject.Find("Water(Clone)");
		Assert.True(spray && spray.transform.position == hit[3].transform.position && !water.activeInHierarchy);
		Assert.Contains(Src("sfx").oneShots, c => c.name == "waterSplash");
		// This uses the implicit bool operator, so it passes once the boat has been destroyed.
		Assert.False(hit[4]);
		Assert.True(Shown("wood_animation_for_boat_ 1(Clone)"));
		Engine.Run(3);
		Assert.False(spray.activeInHierarchy || Shown("wood_animation_for_boat_ 1(Clone)"));
	}

	[Fact]
	public void BuildingLosesHealthAndFallsAsRubbleOnce()
	{
		GameObject building = Solid(Go("Building", "Building", 0, 5, 0));
		ObjectShake shake = building.AddComponent<ObjectShake>();
		// A hundred decrements are expected to bring health to zero, give or take 0.01 of float
		// rounding.
		for (int i = 0; i < 100; i++) shake.descreseHealth();
		Assert.InRange(shake.buildingsHealth, -0.01f, 0.01f);
		shake.OnDeath();
		// Calling OnDeath a second time must not spawn a second rubble effect.
		shake.OnDeath();
		Assert.Single(GameObject.FindGameObjectsWithTag("FX_Explosion_Rubble"));
		Assert.Equal(building.transform, GameObject.FindWithTag("FX_Explosion_Rubble").transform.parent);
		Assert.False(building.GetComponent<Collider>().enabled);
		Engine.Run(1);
		Assert.True(building.transform.position.y < 5);
		// After about 10.1 s in total, the building itself is expected to be destroyed.
		Engine.Run(9.1f);
		Assert.False(building);
	}

	[Fact]
	public void EffectsCleanUpAndStopOnTime()
	{
		GameObject burst = Go("Burst"), holder = Go("Holder"), debris = Go("Debris"), stopper = Go("Stopper"), mover = Go("Mover");
		burst.AddComponent<ParticleSystem>().loop = false;
		burst.AddComponent<DestroyParticles>();
		Go("Child", null, 0, 0, 0, holder).AddComponent<ParticleSystem>().loop = false;
		holder.transform.GetChild(0).gameObject.AddComponent<DestroyChildParticles>();
		debris.AddComponent<Destroy>();
		stopper.AddComponent<ParticleSystem>();
		stopper.AddComponent<StopParticles>();
		MoveFrom move = mover.AddComponent<MoveFrom>();
		move.EndPoint = new Vector3(10, 0, 0);
		// The timeline being checked: at 0.1 s the mover is partway to x = 10; by 1.5 s it is gone
		// while the other three remain; by 2.5 s those three are gone; the looping stopper plays
		// until some time between 2.5 s and 3.1 s.
		Engine.Run(0.1f);
		Assert.InRange(mover.transform.position.x, 1f, 9f);
		Engine.Run(1.4f);
		Assert.True(burst && holder && debris && !mover);
		Engine.Run(1);
		Assert.False(burst || holder || debris);
		Assert.True(stopper.GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(0.6f);
		Assert.False(stopper.GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void SpinsWheelsAndFootprintsFollowTheirObjects()
	{
		Go("Spinner").AddComponent<RotateEffect>();
		Go("Mark").AddComponent<ExclamationMarkController>();
		GameObject wheel = Go("Wheel", "FW");
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		collider.rpm = 15;
		collider.steerAngle = 20;
		wheel.AddComponent<WheelRotate1>().wheel = collider;
		GameObject foot = Go("Foot");
		foot.transform.rotation = Quaternion.Euler(0, 90, 0);
		ParticleSystem right = Go("Right", null, 0, 0, 0, foot).AddComponent<ParticleSystem>(), left = Go("Left", null, 0, 0, 0, foot).AddComponent<ParticleSystem>();
		right.Stop();
		foot.AddComponent<FootPrint>().With("RightFootPrint", right).With("LeftFootPrint", left).SendMessage("LeaveRightFootPrint");
		Assert.True(right.isPlaying);
		// The foot's 90 degree yaw is expected as π/2 radians, checked to 3 decimals. The left
		// print was never triggered, so it stays at 0.
		Assert.Equal(Mathf.PI / 2, right.startRotation, 3);
		Assert.Equal(0f, left.startRotation);
		Engine.Run(0.5f);
		// Either sign is accepted, so only the speed is checked: 30 degrees of z in 0.5 s.
		Assert.Contains(GameObject.Find("Spinner").transform.localEulerAngles.ToString(), new[] { "(0.0, 0.0, 30.0)", "(0.0, 0.0, 330.0)" });
		Assert.Equal("(0.0, 10.0, 0.0)", GameObject.Find("Mark").transform.localEulerAngles.ToString());
		// Worked through: 15 rpm is 15 × 360 / 60 = 90 degrees per second, so 0.5 s gives 45
		// degrees on x. The steer angle of 20 appears as y.
		Assert.Equal("(45.0, 20.0, 0.0)", wheel.transform.localEulerAngles.ToString());
	}

	[Fact]
	public void CarMaterialAndSceneColourArePickedAtRandom()
	{
		Material[] paints = { new Material("Never"), new Material("Paint") };
		GameObject car = Go("Car");
		car.AddComponent<MeshRenderer>();
		car.AddComponent<MaterialChange>().CarMaterial = paints;
		SceneColour scene = Go("Scene").AddComponent<SceneColour>();
		scene.Dawn = new Color(1, 0.5f, 0, 1);
		scene.DawnSkyBox = new Material("Dawn");
		scene.DustSkyBox = new Material("Dust");
		Engine.Run(0.05f);
		// The assertion expects index 1 every time, so the random pick must never return the first
		// material.
		Assert.Equal(paints[1], car.GetComponent<MeshRenderer>().material);
		// Exactly one of dawn and dust must be chosen, and the skybox and ambient colour must
		// match that choice.
		Assert.NotEqual(scene.isDawn, scene.isDust);
		Assert.Equal(scene.isDawn ? scene.DawnSkyBox : scene.DustSkyBox, RenderSettings.skybox);
		Assert.Equal(scene.isDawn ? scene.Dawn : scene.Dust, RenderSettings.ambientSkyColor);
	}

	[Fact]
	public void ObjectsSwitchOnAndOffByDeviceLevelTimeAndEvents()
	{
		// The check is made when the component is added, so the memory size is changed before each
		// AddComponent. 1499 is expected to deactivate the object and 1500 to keep it.
		Variables.deviceMemorySize = 1499;
		GameObject low = Go("Low");
		low.AddComponent<DeviceSpecificationCheck>();
		Variables.deviceMemorySize = 1500;
		GameObject enough = Go("Enough");
		enough.AddComponent<DeviceSpecificationCheck>();
		Assert.False(low.activeInHierarchy);
		Assert.True(enough.activeInHierarchy);

		GameObjectInvoke invoke = Go("Invoker").AddComponent<GameObjectInvoke>();
		string[] fields = { "DynamicObjects1", "DynamicObjects2", "BreakableObjects", "NavMesh1", "NavMesh2" };
		// Five objects named after the fields, plus the rig, all inactive. parts[i] matches
		// fields[i] for i < 5, and parts[5] is the rig.
		GameObject[] parts = fields.Select(f => Go(f, null, 0, 0, 0, null, false)).Append(Go("Rig", null, 0, 0, 0, null, false)).ToArray();
		for (int i = 0; i < fields.Length; i++) invoke.With(fields[i], parts[i]);
		invoke.AIRig = new[] { parts[5] };
		foreach (string m in new[] { "AIRigEnabled", "NavMesh1Enabled", "NavMesh2Enabled", "DynamicObjects1Func", "DynamicObjects2Func", "BreakableObjectsFunc" })
			invoke.SendMessage(m);
		Assert.All(parts, p => Assert.True(p.activeInHierarchy));

		UserPrefs.currentLevel = 1;
		GameObject bases = Go("Bases");
		for (int i = 0; i < 3; i++) Go("Base" + i, null, 0, 0, 0, bases);
		bases.AddComponent<JumpBaseObjectsController>();
		Engine.Run(0.05f);
		// With currentLevel 1, only child index 1 is expected to be active. After 20 more seconds
		// it is expected to be off again.
		Assert.Equal(new[] { false, true, false }, Enumerable.Range(0, 3).Select(i => bases.transform.GetChild(i).gameObject.activeInHierarchy));
		Engine.Run(20);
		Assert.False(bases.transform.GetChild(1).gameObject.activeInHierarchy);

		GameObject robot = Go("Robot"), effect = Go("Effect", null, 0, 0, 0, null, false);
		Animator anim = robot.AddComponent<Animator>();
		Rigidbody[] bodies = { robot.AddComponent<Rigidbody>(), Go("Arm", null, 0, 0, 0, robot).AddComponent<Rigidbody>() };
		foreach (Rigidbody b in bodies) b.isKinematic = true;
		AtciveRigidbody ragdoll = robot.AddComponent<AtciveRigidbody>();
		ragdoll.Effect = ragdoll.Fire = effect;
		ragdoll.SendMessage("ActiveRigbody");
		// The message must disable the animator and free every body, including the one on the
		// child.
		Assert.False(anim.enabled || bodies[0].isKinematic || bodies[1].isKinematic);
		Assert.True(effect.activeInHierarchy);
	}

	[Fact]
	public void TouchJoystickHintArrowAndHudHiding()
	{
		Go("Touch").AddComponent<JoyStickInsantiate>();
		Input.SimulateTouch(new Vector2(100, 200));
		// One frame after the touch, a joystick appears at the touch point. It is expected gone
		// one frame later.
		Engine.Frame(1 / 60f);
		Assert.Equal("(100.0, 200.0, 0.0)", GameObject.FindWithTag("Single Joystick").transform.position.ToString());
		Engine.Frame(1 / 60f);
		Assert.Null(GameObject.FindWithTag("Single Joystick"));

		Go("Player", "Player");
		GameObject near = Go("Near", "Hud", 10), far = Go("Far", "Hud", 0, 0, 50);
		ArrowController arrow = Go("Arrow").AddComponent<ArrowController>();
		Engine.Run(0.05f);
		arrow.EnableHintArrow(new List<int>());
		Engine.Run(0.05f);
		// The arrow sits at the origin, so forward (1, 0, 0) points at Near at x = 10 rather than
		// Far at z = 50.
		Assert.Equal("(1.0, 0.0, 0.0)", arrow.transform.forward.ToString());
		Go("Hider").AddComponent<HideHud>().SendMessage("hidehud");
		// Only the nearby Hud object is hidden; the one 50 units away stays active.
		Assert.False(near.activeInHierarchy);
		Assert.True(far.activeInHierarchy);
	}

	[Fact]
	public void FadesPulsesAndTheFpsCounter()
	{
		Go("Complete", "LevelComplete");
		CanvasGroup fade = Go("Fade").AddComponent<CanvasGroup>(), feed = Go("Feed").AddComponent<CanvasGroup>();
		fade.gameObject.AddComponent<LevelCompleteFade>();
		FeedPlayerController pulse = feed.gameObject.AddComponent<FeedPlayerController>();
		Image image = Go("Image", null, 0, 0, 0, null, false).AddComponent<Image>();
		FaddingMenu fader = Go("Fader").AddComponent<FaddingMenu>();
		fader.FadingImage = image.gameObject;
		Text fps = Go("Fps").AddComponent<Text>();
		fps.gameObject.AddComponent<CSharpFPS>();
		Engine.Run(0.05f);
		Assert.InRange(fade.alpha, 0.078f, 0.2f);
		Assert.Equal(0f, feed.alpha);
		fader.FadeInOutEffect();
		pulse.startFade = true;
		// FadeInOutEffect shows the image fully opaque at once. By 0.4 s it is expected to be
		// transparent, and by 0.8 s inactive.
		Assert.True(image.gameObject.activeInHierarchy && image.color.a == 1f);
		Engine.Run(0.4f);
		Assert.True(image.gameObject.activeInHierarchy && image.color.a == 0f);
		Engine.Run(0.4f);
		Assert.False(image.gameObject.activeInHierarchy);
		// After steady simulated frames the counter is expected to read exactly 60 with two
		// decimals.
		Assert.Equal("FPS = 60.00", fps.text);
		Assert.True(Shown("Complete"));
		Engine.Run(0.6f);
		Assert.False(Shown("Complete"));
		float low = 1, high = 0;
		// 180 frames at 60 Hz is 3 s. Over that time the pulsing alpha is expected to swing
		// between about 0.2 and 0.8.
		for (int i = 0; i < 180; i++)
		{
			Engine.Frame(1 / 60f);
			low = Mathf.Min(low, feed.alpha);
			high = Mathf.Max(high, feed.alpha);
		}
		Assert.InRange(low, 0.18f, 0.2f);
		Assert.InRange(high, 0.8f, 0.82f);
	}
}
