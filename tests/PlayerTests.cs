/*
 * Exercises the dragon and robot in an entered level: flight and landing, switching forms,
 * fireballs, fire breath and the rocket cooldown. Most tests steer with axis, tap and click
 * commands and read the player through Refs. Throw spawns a fireball prefab directly, so scoring
 * by what is hit can be checked without flying.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : InLevelTest
{
	[Fact]
	public void TheDragonLiftsTurnsThrustsTiltsAndLandsAsTheRobot()
	{
		Enter(0);
		Do("click btn_Switch");
		Assert.True(Refs.isDragon && Refs.Dragon.activeInHierarchy && !Refs.Robot.activeInHierarchy);
		Transform dragon = Refs.Dragon.transform;
		// After 0.6 s of climbing, the dragon is above y 4 and past z 0.2, pitched between 1 and
		// 90 degrees.
		Do("axis Vertical 1", "wait 0.6");
		Assert.True(dragon.position.y > 4 && dragon.position.z > 0.2f);
		Assert.InRange(dragon.eulerAngles.x, 1f, 90f);
		Do("axis Horizontal 1", "wait 0.6");
		Assert.InRange(dragon.eulerAngles.y, 2f, 180f);
		Do("axis Horizontal 0", "axis Vertical -1");
		// Descends in 0.05 s steps until it lands, giving up after 300 steps, that is 15 seconds.
		for (int i = 0; i < 300 && Refs.isDragon; i++) Do("wait 0.05");
		Assert.True(Refs.Robot.activeInHierarchy && !Refs.Dragon.activeInHierarchy);
		Assert.True(Vector3.Distance(dragon.position, Refs.Robot.transform.position) < 0.5f && dragon.position.z > 5);
	}

	[Fact]
	public void TheDragonStopsTurningWithinTwoSecondsOfLettingGo()
	{
		Enter(0);
		Do("click btn_Switch", "axis Vertical 1", "wait 0.6", "axis Vertical 0", "axis Horizontal 1", "wait 1", "axis Horizontal 0", "wait 2");
		// Sampled 2 s after the turn input ends. The next second may change the heading by at most
		// one degree.
		float heading = Refs.Dragon.transform.eulerAngles.y;
		Do("wait 1");
		Assert.InRange(heading, 45f, 90f);
		Assert.InRange(Refs.Dragon.transform.eulerAngles.y - heading, -1f, 1f);
	}

	[Fact]
	public void SwitchAgainTurnsTheDragonBackIntoTheRobotWhereItFlies()
	{
		Enter(0);
		Do("click btn_Switch", "axis Vertical 1", "wait 0.5", "click btn_Switch");
		Assert.False(Refs.isDragon);
		Assert.True(Refs.Robot.activeInHierarchy && !Refs.Dragon.activeInHierarchy && Shown("TransformationObject"));
		Assert.True(Refs.Robot.transform.position.y > 3);
		Do("wait 1");
		Assert.False(Shown("TransformationObject"));
	}

	[Fact]
	public void ATapThrowsAFireballOfTheSkinThatHomesInOnThePoliceCarAndScores()
	{
		Enter(0);
		Variables.playerTextureIndex = 1;
		// Skin index 1 gives the Fireball1 clone, aimed at the police car. A second later the ball
		// is gone, 40 points are scored, the car's traffic AI is off and the car has been thrown
		// above y 2.
		Do("click btn_Switch", "axis Vertical 1", "wait 0.2", "axis Vertical 0", "tap 640 360", "wait 0.5");
		Fireball ball = Object.FindObjectOfType<Fireball>();
		Assert.Equal("Fireball1(Clone)", ball.name);
		Assert.Equal("PoliceCar", ball.target.name);
		Do("wait 1");
		Assert.False(ball);
		Assert.Equal(40, Variables.points);
		GameObject car = GameObject.Find("PoliceCar");
		Assert.True(car.GetComponent<ObjectProperties>().isHit && !car.GetComponent<TrafficAI>().enabled);
		Assert.True(car.transform.position.y > 2);
	}

	[Fact]
	public void TheDragonThrowsAgainAfterLandingDuringAThrow()
	{
		Enter(0);
		// With no climb, the dragon is back to the robot within a second of the tap. A fresh
		// switch and tap after that must still spawn a fireball.
		Do("click btn_Switch", "tap 640 360", "wait 1");
		Assert.False(Refs.isDragon);
		Do("wait 1", "click btn_Switch", "tap 640 360", "wait 0.6");
		Assert.NotNull(Object.FindObjectOfType<Fireball>());
	}

	/// <summary>
	/// The first row taps at 1060, 200 with no steering; the second taps at 640, 360 while the
	/// horizontal axis is held at 1. In both, the dragon's animator is left with no state.
	/// </summary>
	[Theory]
	[InlineData(0, 1060, 200)]
	[InlineData(1, 640, 360)]
	public void ATapOnAHudButtonOrWhileSteeringThrowsNothing(float axis, int x, int y)
	{
		Enter(0);
		Do("click btn_Switch", "axis Vertical 1", "wait 0.2", "axis Vertical 0", "axis Horizontal " + axis, "tap " + x + " " + y);
		Assert.Null(Refs.Dragon.GetComponent<Animator>().currentState);
	}

	[Theory]
	[InlineData("PoliceCar", 40, "CarExplosion(Clone)")]
	[InlineData("Taxi", 25, "CarExplosion(Clone)")]
	[InlineData("Bench", 10, "Sparks(Clone)")]
	[InlineData("Helicopter", 50, "CarExplosion(Clone)")]
	[InlineData("NPC", 15, null)]
	[InlineData("Ground", 0, "BreakingGround(Clone)")]
	[InlineData("Building", 0, "BreakingGround(Clone)")]
	public void AFireballScoresAndActsByTheTagOfWhatItHits(string name, int points, string effect)
	{
		Enter(0);
		GameObject target = GameObject.Find(name);
		Vector3 at = name == "Ground" ? new Vector3(10, 0, -10) : target.transform.position;
		Fireball ball = Throw(at, name == "Ground" ? null : target.transform);
		Do("wait 0.5");
		Assert.False(ball);
		Assert.Equal(points, Variables.points);
		if (effect != null) Assert.True(Shown(effect));
		// A hit NPC is destroyed, and any other scoring target is handed to physics. The
		// zero-point Ground and Building are not checked for this.
		if (name == "NPC") Assert.False(target);
		else if (points > 0) Assert.False(target.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void AnEnemyRobotLosesHealthToTwoFireballsAndRagdollsAndScoresOnTheThird()
	{
		Enter(3);
		GameObject enemy = GameObject.Find("EnemyRobot");
		for (int i = 1; i <= 3; i++)
		{
			Throw(enemy.transform.position + Vector3.up, enemy.transform);
			Do("wait 0.5");
			// Health after throw i is 25 for i = 1, and 0 for i = 2 and 3. The total after all
			// three is 50 points.
			Assert.Equal(i < 3 ? 50 - 25 * i : 0, enemy.GetComponent<EnemyHealthController>().health);
		}
		Assert.Equal(50, Variables.points);
		Assert.False(enemy.GetComponent<Animator>().enabled || enemy.GetComponent<Rigidbody>().isKinematic);
	}

	/// <summary>A low throw, from 1 above and 8 behind; at a character's TargetPoint, as the dragon's pick prefers.</summary>
	static Fireball Throw(Vector3 at, Transform target)
	{
		// Unity's bool test treats a missing target as false. When a TargetPoint child exists,
		// both the aim point and the target move to it.
		if (target && target.FindChild("TargetPoint")) at = (target = target.FindChild("TargetPoint")).position;
		// The ball starts 1 above and 8 behind the aim point; aiming at (0, 2, 5) spawns it at (0,
		// 3, -3).
		Fireball ball = ((GameObject)Object.Instantiate(Resources.Load("Prefabs/Fireball0"), at + new Vector3(0, 1, -8), Quaternion.identity)).GetComponent<Fireball>();
		ball.target = target;
		ball.targetPoint = at;
		return ball;
	}

	[Fact]
	public void TheFireBreathOfTheSkinLoopsThenStopsAndTurnsOffASecondLater()
	{
		Enter(0);
		Variables.playerTextureIndex = 2;
		Do("click btn_Switch", "axis Vertical 1", "click btn_FireBreath", "wait 0.5");
		// Skin index 2 selects the third fire breath, whose two particle systems loop while it
		// burns. By 2.7 s they have stopped looping, and one second later the breath is switched
		// off.
		GameObject breath = Refs._dragonWeopenController.fireBreath[2];
		ParticleSystem[] particles = breath.GetComponentsInChildren<ParticleSystem>();
		Assert.True(breath.activeInHierarchy && particles.Length == 2 && particles.All(p => p.loop));
		Assert.Contains(Effects.oneShots, c => c.name == "fireBreathAttack");
		Do("wait 2.2");
		Assert.True(breath.activeInHierarchy && particles.All(p => !p.loop));
		Do("wait 1");
		Assert.False(breath.activeInHierarchy);
	}

	[Fact]
	public void FireBreathAsTheRobotBeforeAnySwitchLeavesTheGameGoingOn()
	{
		Enter(3);
		Do("click btn_FireBreath", "click btn_Switch");
		Assert.Equal(GameManager.GameState.GAMEPLAY, State);
		Assert.True(Refs.isDragon);
	}

	[Fact]
	public void RocketShootDisablesItsButtonAndDrainsItsBarForTheCooldown()
	{
		Enter(0);
		GameObject rocket = GameObject.Find("RocketShoot");
		UnityEngine.UI.Image bar = rocket.GetComponent<ComboAttackTimer>().RefillBar;
		// Half a second into the cooldown, the button is off and the refill bar reads between 0.4
		// and 0.6. By 1.1 s the button is back and the bar is hidden.
		Do("press RocketShoot", "wait 0.5");
		Assert.False(rocket.GetComponent<ETCButton>().activated);
		Assert.True(bar.gameObject.activeInHierarchy);
		Assert.InRange(bar.fillAmount, 0.4f, 0.6f);
		Do("wait 0.6");
		Assert.True(rocket.GetComponent<ETCButton>().activated);
		Assert.False(bar.gameObject.activeInHierarchy);
	}

	[Theory]
	[InlineData(7, 1f)]
	[InlineData(8, 2f)]
	[InlineData(14, 3f)]
	public void TheRocketCooldownGrowsWithTheLevel(int level, float seconds)
	{
		Enter(level);
		ETCButton button = GameObject.Find("RocketShoot").GetComponent<ETCButton>();
		// Invariant formatting keeps a decimal point in the command whatever the culture. The
		// button must be off 0.1 s before the cooldown ends and back 0.1 s after it, for example
		// 0.9 s and 1.1 s at level 7.
		Do("press RocketShoot", System.FormattableString.Invariant($"wait {seconds - 0.1f}"));
		Assert.False(button.activated);
		Do("wait 0.2");
		Assert.True(button.activated);
	}
}
