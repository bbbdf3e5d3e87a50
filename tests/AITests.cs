/*
 * Checks the game's AI scripts by what they visibly do: traffic cars move and yield, the tutorial
 * flying car patrols and stops, NPCs switch their run, attack and idle animation flags, a range
 * wakes and freezes walkers, ragdolls are thrown and helicopters are destroyed. The first test
 * starts the real game through Play and host commands. The others build bare objects with Go and
 * Solid and advance time with Engine.Run.
 */
using UnityEngine;
using Xunit;
using static EffectsKit;

public class AITests : GameTest
{
	[Fact]
	public void TrafficDrivesAndTheFlyingCarPatrolsUntilThePlayerTouchesItInTheTutorial()
	{
		Play();
		Vector3 taxi = Tagged("TrafficCar").transform.position;
		GameObject car = Tagged("Manager").GetComponent<LoadingObjects>().tutorial_Space_Car;
		car.SetActive(true);
		Do("wait 3.5");
		// Positions are compared by value, so any movement of the traffic car during the 3.5
		// seconds passes.
		Assert.NotEqual(taxi, Tagged("TrafficCar").transform.position);
		// The patrol is checked only through x ranges: between 15 and 35 after 3.5 seconds, then
		// between -35 and 0 two seconds later.
		Assert.InRange(car.transform.position.x, 15f, 35f);
		Do("wait 2");
		Assert.InRange(car.transform.position.x, -35f, 0f);
		// The player is put one unit below the car; the car must then hold still for the next half
		// second and have its AIFlightControls disabled.
		Tagged("Player").transform.position = car.transform.position - Vector3.up;
		Do("wait 0.1");
		Vector3 stopped = car.transform.position;
		Do("wait 0.5");
		Assert.Equal(stopped, car.transform.position);
		Assert.False(car.GetComponent<AIFlightControls>().enabled);
	}

	[Fact]
	public void ATrafficCarPausesForACarOfItsPathInFrontOfIt()
	{
		GameObject path = Go("Path"), other = Go("OtherPath");
		Go("Far", null, 0, 0, 500, path);
		Go("Far", null, 0, 0, -500, other);
		GameObject car = Solid(Go("Car", "TrafficCar"), false, true);
		car.AddComponent<TrafficAI>().path = path.transform;
		Solid(Go("Detection", null, 0, 0, 4, car), true).AddComponent<CarInterDetection>();
		TrafficAI ahead = Go("Police", "PoliceCar", 0, 0, 100).AddComponent<TrafficAI>(), stranger = Go("Taxi", "TrafficCar", 0, 0, 100).AddComponent<TrafficAI>();
		ahead.path = path.transform;
		stranger.path = other.transform;
		foreach (TrafficAI c in new[] { ahead, stranger }) { Solid(c.gameObject); c.active = false; }
		// Three cases run in turn: a car of another path 4 units ahead, a car of the same path 4
		// units ahead, then that same car sent 900 units off (the null entry). The assertion c !=
		// ahead means the car may stop only in the second case.
		foreach (TrafficAI c in new[] { stranger, ahead, null })
		{
			(c ?? ahead).transform.position = c ? car.transform.position + new Vector3(0, 0, 4) : new Vector3(0, 0, 900);
			Engine.Run(0.05f);
			Assert.Equal(c != ahead, car.GetComponent<TrafficAI>().active);
		}
	}

	[Fact]
	public void NPCsRunAtAndAttackThePlayerAndTheRangeWakesAndFreezesThem()
	{
		GameObject npc = Solid(Go("NPC", null, 0, 0, 0, null, false), true, true);
		npc.GetComponent<BoxCollider>().size = new Vector3(20, 4, 20);
		Animator anim = npc.AddComponent<Animator>();
		npc.AddComponent<NPCAttackController>();
		npc.SetActive(true);
		GameObject player = Solid(Go("Player", "Player", 0, 0, 8));
		Engine.Run(0.2f);
		// The NPC must begin running with its Animator on and must advance towards the player
		// along z.
		Assert.True(anim.GetBool("IsRun") && anim.enabled);
		Assert.True(npc.transform.position.z > 0);
		player.transform.position = npc.transform.position + Vector3.forward;
		Engine.Run(0.1f);
		Assert.True(anim.GetBool("IsAttack") && !anim.GetBool("IsRun"));
		player.transform.position = new Vector3(0, 0, 90);
		// Once the player is 90 units away, the NPC goes idle within one second, and its Animator
		// is switched off 1.2 seconds after that.
		Engine.Run(1);
		Assert.True(anim.GetBool("IsIdle") && anim.enabled);
		Engine.Run(1.2f);
		Assert.False(anim.enabled);

		Solid(Go("Range", null, 50), true, true).AddComponent<NPCDisableEnableInSpecificRange>();
		GameObject walker = Solid(Go("Walker", null, 0, 0, 30));
		walker.AddComponent<Rigidbody>().useGravity = false;
		Behaviour[] parts = { walker.AddComponent<Animator>(), walker.AddComponent<DeAttachParent>() };
		foreach (Behaviour b in parts) b.enabled = false;
		// Both parts start disabled. The position (50,0,0) must turn them on, and (0,0,30) must
		// turn them off again and also leave the body kinematic.
		walker.transform.position = new Vector3(50, 0, 0);
		Engine.Run(0.1f);
		Assert.All(parts, b => Assert.True(b.enabled));
		walker.transform.position = new Vector3(0, 0, 30);
		Engine.Run(0.1f);
		Assert.All(parts, b => Assert.False(b.enabled));
		Assert.True(walker.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void RagdollsAreThrownAndHelicoptersFallAndGo()
	{
		Solid(Go("Player", "Player", 0, 0, 20));
		GameObject npc = Go("NPC", "NPC");
		Animator anim = npc.AddComponent<Animator>();
		Rigidbody body = npc.AddComponent<Rigidbody>();
		npc.AddComponent<CapsuleCollider>();
		npc.AddComponent<RagdollTest>().Kill();
		// No engine step has run yet, so the 400 in velocity.y is exactly what Kill set, before
		// any gravity or drag.
		Assert.False(anim.enabled || body.isKinematic);
		Assert.Equal(400f, body.velocity.y);
		HelicopterMovement heli = Solid(Go("Heli", "Heli", 0, 20, 0), false, true).AddComponent<HelicopterMovement>();
		heli.DestroyHelicopter();
		Engine.Run(1);
		Assert.True(heli.transform.position.y < 20);
		Engine.Run(4.1f);
		// A destroyed Object converts to false, so this asserts that the helicopter was destroyed
		// within 5.1 seconds of DestroyHelicopter.
		Assert.False(heli);
	}
}
