/*
 * Tests the animation scripts by setting Animator booleans and checking which ones stay set after
 * the scripts run. On turns the animator's state into one comparable string: the set names from
 * Flags, in Flags order, joined by spaces. The file also checks PlayerHealth arithmetic and the IK
 * script, which places the right hand only while active.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static EffectsKit;

public class AnimationTests : GameTest
{
	static readonly string[] Flags = { "isIdle", "isWalkBack", "isRun", "getHit", "isDie", "isAttack" };

	static string On(Animator anim) { return string.Join(" ", Flags.Where(anim.GetBool)); }

	[Fact]
	public void StateBehavioursClearTheirFlagsAsTheStatesPlay()
	{
		Animator anim = Go("Robot").AddComponent<Animator>();
		RuntimeAnimatorController states = anim.runtimeAnimatorController = new RuntimeAnimatorController();
		states.AddState("getHit", 0.5f).behaviours.Add(new Hit());
		states.AddState("jump", 0.5f).behaviours.Add(new JumpAndLand());
		states.AddState("Kick", 0.5f).behaviours.Add(new Kick());
		states.AddState("MonkeyAttack", 0.5f).behaviours.Add(new MonkeyAttack());
		// OrderBy on a bool key sorts false before true, so getHit is set last. The next assertion
		// then expects the Hit state's behaviour to have cleared every flag set before it.
		foreach (string f in Flags.OrderBy(x => x == "getHit")) anim.SetBool(f, true);
		Assert.Equal("getHit", On(anim));
		anim.SetBool("isIdle", true);
		anim.SetBool("jump", true);
		Assert.Equal("getHit", On(anim));
		anim.SetBool("Kick", true);
		Assert.False(anim.GetBool("Kick"));
		anim.SetTrigger("MonkeyAttack");
		// The state is 0.5 s long. The trigger is expected to still be on at 0.3 s and cleared by
		// 0.6 s.
		Engine.Run(0.3f);
		Assert.True(anim.GetBool("MonkeyAttack"));
		Engine.Run(0.3f);
		Assert.False(anim.GetBool("MonkeyAttack"));
	}

	[Theory]
	[InlineData("IdleAnimation", "isIdle")]
	[InlineData("RunAnimation", "isIdle isRun")]
	[InlineData("WalkAnimation", "isWalkBack")]
	[InlineData("GetHitAnimation", "getHit")]
	[InlineData("DeathAnimation", "isDie")]
	public void PlayerAnimationSetsOneStateAtATime(string method, string on)
	{
		Animator anim = Go("Player").AddComponent<Animator>();
		// Every flag starts true, so the expected string lists exactly the flags each method
		// leaves on.
		foreach (string f in Flags) anim.SetBool(f, true);
		typeof(PlayerAnimation).GetMethod(method).Invoke(new PlayerAnimation(anim), null);
		Assert.Equal(on, On(anim));
	}

	[Fact]
	public void PlayerHealthDiesAtZeroIgnoresFurtherDamageAndRegeneratesUpTo20()
	{
		PlayerHealth health = new PlayerHealth(30);
		health.reduceHealth(25);
		Assert.False(health.getDeathStatus());
		health.reduceHealth(10);
		health.reduceHealth(10);
		// Traced: 30 - 25 = 5 (alive), 5 - 10 = -5 (dead), and the third hit of 10 must change
		// nothing once dead.
		Assert.Equal(-5, health.getCurrentHealth());
		Assert.True(health.getDeathStatus());
		health.setCurrentHealth(18);
		for (int i = 0; i < 5; i++) health.regenerateHealth();
		// Starting from 18, five regenerations are expected to stop at the cap of 20.
		Assert.Equal(20, health.getCurrentHealth());
	}

	[Fact]
	public void IKPutsTheRightHandOnItsTargetOnlyWhileActive()
	{
		GameObject arm = Go("Arm");
		Animator anim = arm.AddComponent<Animator>();
		IKCtrl ik = arm.AddComponent<IKCtrl>().With("rightHandObj", Go("Target", null, 1, 2, 3).transform);
		// With ikActive left unset, the goal must stay at the zero vector after a frame.
		Engine.Run(0.05f);
		Assert.Equal(Vector3.zero, anim.GetIKPosition(AvatarIKGoal.RightHand));
		ik.With("ikActive", true);
		Engine.Run(0.05f);
		Assert.Equal(new Vector3(1, 2, 3), anim.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Null(arm.GetComponent<Rigidbody>());
	}
}
