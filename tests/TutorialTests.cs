/*
 * Walks the tutorial levels entered unfinished, checking which popups and controls each step shows
 * and how steps advance and are saved. Also covers the tutorial-only chase popup and flying car.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : InLevelTest
{
	[Fact]
	public void TheThirdTutorialGoesFromSwitchToFireballToFireBreathOnAPoliceCarHit()
	{
		Enter(2, false);
		Assert.True(Shown("SwitchPlayerPopup") && Shown("btn_Switch"));
		Assert.False(Shown("btn_FireBreath"));
		Do("click btn_Switch", "axis Vertical 1", "wait 0.2", "axis Vertical 0");
		Assert.True(Shown("FireBallPopup"));
		// Lifting off moves to the fireball popup, saved as step THIRD. A police car hit 1.5 s
		// after the tap gives 40 points and the fire breath step, saved as FOURTH.
		Assert.Equal(TUTORIAL_STEP.THIRD, UserPrefs.tutorialStep);
		Do("tap 640 360", "wait 1.5");
		Assert.Equal(40, Variables.points);
		Assert.Equal(TutorialManager.Tutorial_Status.FireBreathAttack, Refs._tutorialManager._currentTutorialState);
		Assert.True(Shown("FireBreathPopup") && Shown("btn_FireBreath") && Shown("SpaceCar"));
		Assert.False(Shown("FireBallPopup"));
		Reload();
		Assert.Equal(TUTORIAL_STEP.FOURTH, UserPrefs.tutorialStep);
	}

	/// <summary>
	/// Levels 0 to 2 each show their own first popup and control. Level 3 shows no popup and marks
	/// the tutorial finished.
	/// </summary>
	[Theory]
	[InlineData(0, "JoystickPopup", "Joystick", "btn_Switch", false)]
	[InlineData(1, "PunchAttackPopup", "btn_Punch", "Joystick", false)]
	[InlineData(2, "SwitchPlayerPopup", "btn_Switch", "btn_Punch", false)]
	[InlineData(3, null, "btn_Switch", "SwitchPlayerPopup", true)]
	public void EachTutorialLevelShowsItsFirstStepAndLaterLevelsFinishIt(int level, string popup, string shown, string hidden, bool finished)
	{
		Enter(level, false);
		if (popup != null) Assert.True(Shown(popup));
		Assert.True(Shown(shown));
		Assert.False(Shown(hidden));
		Assert.False(Shown("FireBallPopup"));
		Reload();
		Assert.Equal(finished, UserPrefs.isTutorialFinished);
	}

	[Fact]
	public void AnNpcNearTheRobotInTheSecondTutorialShowsTheChasePopupOnceAndRunsAtIt()
	{
		Enter(1, false);
		GameObject chase = GameObject.Find("ChaseToKill");
		Assert.False(chase.GetComponent<Image>().enabled);
		Transform npc = GameObject.Find("NPC").transform;
		// Placing the robot 3 units from the NPC along z enables the chase popup within 0.2 s. A
		// distance under 2.9 shows the NPC ran toward the robot.
		Refs.Robot.transform.position = npc.position - new Vector3(0, 0, 3);
		Do("wait 0.2");
		Assert.True(chase.GetComponent<Image>().enabled);
		Assert.Equal("Chase To Kill", TextOf("ChaseToKill"));
		Assert.Single(Events, "Tutorial:ChaseEnabled");
		Assert.True(npc.GetComponent<Animator>().GetBool("IsRun"));
		Assert.True(Vector3.Distance(npc.position, Refs.Robot.transform.position) < 2.9f);
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void TheFlyingCarStopsOnContactOnlyDuringTheTutorial(bool tutorialDone, bool stops)
	{
		// Contact stops the space car, with controls disabled and a kinematic body, only while the
		// tutorial is unfinished.
		Enter(0, tutorialDone);
		GameObject car = Object.FindObjectOfType<LoadingObjects>().tutorial_Space_Car;
		car.SetActive(true);
		Do("wait 0.5");
		Refs.Robot.transform.position = car.transform.position;
		Do("wait 0.1");
		Assert.Equal(!stops, car.GetComponent<AIFlightControls>().enabled);
		Assert.Equal(stops, car.GetComponent<Rigidbody>().isKinematic);
	}
}
