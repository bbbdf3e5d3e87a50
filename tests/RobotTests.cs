/*
 * Checks the robot's joystick movement, punches, jumps, rockets and first tutorial steps. Away
 * moves the robot to open ground at (150, 0, -150). Ahead then places one tagged object a set
 * distance in front of it, 1 unit up, so each attack has a known target.
 */
using UnityEngine;
using Xunit;

public class RobotTests : InLevelTest
{
	[Fact]
	public void TheJoystickRunsWalksBackAndTurnsTheRobotUntilTheTargetIsReached()
	{
		Enter(0);
		Transform robot = Away();
		Animator anim = Refs.Robot.GetComponent<Animator>();
		Do("axis Vertical 1", "wait 0.5");
		// Half a second forward from z -150 ends 3 to 5 units on. Backing off then ends between
		// -148 and -146.5 with the walk-back flag set.
		Assert.InRange(robot.position.z, -147f, -145f);
		Assert.True(anim.GetBool("isRun"));
		Do("axis Vertical -1", "wait 0.5");
		Assert.InRange(robot.position.z, -148f, -146.5f);
		Assert.True(anim.GetBool("isWalkBack") && !anim.GetBool("isRun"));
		Do("axis Vertical 0", "axis Horizontal 1", "wait 0.5");
		Assert.InRange(robot.eulerAngles.y, 40f, 50f);
		Assert.True(anim.GetBool("isIdle") && !anim.GetBool("isWalkBack"));
		// Once 100 points are awarded, forward input moves the robot less than 0.1.
		Refs._pointManager.PointsSystem(100);
		Vector3 at = robot.position;
		Do("axis Vertical 1", "wait 0.5");
		Assert.True(Vector3.Distance(at, robot.position) < 0.1f);
	}

	[Theory]
	[InlineData(0, "Props", "btn_Punch", 1)]
	[InlineData(0, "NPC", "btn_Jump", 1)]
	[InlineData(3, "Robot", "btn_Punch", 2)]
	public void APunchOrALandedJumpActsOnWhatIsInReachAndScores(int level, string tag, string button, int hits)
	{
		Enter(level);
		GameObject target = Ahead(tag);
		for (int i = 0; i < hits; i++)
		{
			// Points stay zero until the last hit, so the level 3 robot scores only on the second
			// punch.
			Assert.Equal(0, Variables.points);
			Do("click " + button, "wait 1");
		}
		Assert.Equal(Refs._pointManager.ReturnPoints(tag == "Props" ? target.name : tag), Variables.points);
		if (tag == "Props") Assert.False(target.GetComponent<Rigidbody>().isKinematic);
		else Assert.False(target.GetComponent<Animator>().enabled);
		Assert.Equal(button == "btn_Jump", Shown("BreakingGround(Clone)"));
	}

	[Fact]
	public void ARocketHitsWhatIsAheadOnceAndNothingWhileCoolingDown()
	{
		Enter(0);
		GameObject car = Ahead("PoliceCar");
		Do("press RocketShoot");
		Assert.Equal(40, Variables.points);
		Assert.True(car.GetComponent<ObjectProperties>().isHit && !car.GetComponent<TrafficAI>().enabled);
		GameObject prop = Ahead("Props");
		// The second press comes 0.3 s into the cooldown and hits nothing. After 0.8 s more, the
		// prop still 3 ahead is hit, while the car has been moved out to 5.
		Do("wait 0.3", "press RocketShoot", "wait 0.8");
		Assert.False(prop.GetComponent<ObjectProperties>().isHit);
		Ahead("PoliceCar", 5);
		Do("press RocketShoot");
		Assert.Equal(40 + Refs._pointManager.ReturnPoints(prop.name), Variables.points);
		Assert.True(prop.GetComponent<ObjectProperties>().isHit);
	}

	[Theory]
	[InlineData(0, "axis Vertical 1", "FireButtonPopup", "RocketShoot", 1)]
	[InlineData(1, "click btn_Punch", "StompAttackPopup", "btn_Jump", 3)]
	public void TheFirstMoveOrPunchTakesTheTutorialToItsNextStepAndSavesIt(int level, string command, string popup, string button, int step)
	{
		// Entered with the tutorial unfinished; Reload shows that the step the command reached was
		// saved.
		Enter(level, false);
		Assert.False(Shown(popup) || Shown(button));
		Do(command);
		Assert.True(Shown(popup) && Shown(button));
		Reload();
		Assert.Equal(step, UserPrefs.tutorialStep);
	}

	/// <summary>Takes the robot to open ground.</summary>
	static Transform Away()
	{
		Transform robot = Refs.Robot.transform;
		robot.position = new Vector3(150, 0, -150);
		return robot;
	}

	/// <summary>Takes the robot to open ground and puts the first object tagged tag in front of it.</summary>
	static GameObject Ahead(string tag, float distance = 3)
	{
		Transform robot = Away();
		GameObject target = Tagged(tag);
		target.transform.position = robot.position + robot.forward * distance + Vector3.up;
		return target;
	}
}
