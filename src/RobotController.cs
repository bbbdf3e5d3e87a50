using UnityEngine;

/// <summary>
/// The robot form: the joystick walks and turns it, and the punch, the jump's stomp and the rocket
/// hit what is in their reach. IsAttackMode is set when the level's target is reached and stops the
/// joystick control.
/// </summary>
public class RobotController : MonoBehaviour
{
    public bool IsAttackMode;

    public float runSpeed = 8;                      //Units a second forward.
    public float walkBackSpeed = 3;                 //Units a second backward.
    public float turnSpeed = 90;                    //Degrees a second.
    public float punchReach = 2;                    //The punch hits within this of a point this far ahead, at chest height.
    public float stompRadius = 4;                   //The landing hits within this of the feet.
    public float rocketRadius = 5;                  //The rocket hits within this of References.rocketOverlapSphereTransform.

    private Animator animator;
    private PlayerAnimation playerAnimation;

    void Start()
    {
        animator = GetComponent<Animator>();
        playerAnimation = new PlayerAnimation(animator);
    }

    void Update()
    {
        if (IsAttackMode || References.Instance.isLevelEnded)
            return;
        MobileInput();
        // The button named RocketShoot reports no press while its ComboAttackTimer cools it down.
        if (ETCInput.GetButtonDown("RocketShoot"))
        {
            Hit(Physics.OverlapSphere(References.Instance.rocketOverlapSphereTransform.position, rocketRadius));
        }
    }

    /// <summary>
    /// Vertical moves along the facing, Horizontal turns in place.
    /// </summary>
    void MobileInput()
    {
        float vertical = ETCInput.GetAxis("Vertical");
        float horizontal = ETCInput.GetAxis("Horizontal");

        transform.Rotate(0, horizontal * turnSpeed * Time.deltaTime, 0);
        if (vertical > 0)
        {
            transform.Translate(Vector3.forward * vertical * runSpeed * Time.deltaTime);
            playerAnimation.RunAnimation();
        }
        else if (vertical < 0)
        {
            transform.Translate(Vector3.forward * vertical * walkBackSpeed * Time.deltaTime);
            playerAnimation.WalkAnimation();
        }
        else
        {
            playerAnimation.IdleAnimation();
        }

        if (vertical != 0 || horizontal != 0)
            NextTutorialStep(TutorialManager.Tutorial_Status.Joystick, TutorialManager.Tutorial_Status.FireButton, 1);
    }

    public void Punch()
    {
        animator.SetBool("Kick", true);
        NextTutorialStep(TutorialManager.Tutorial_Status.PunchAttack, TutorialManager.Tutorial_Status.StompAttack, 3);
    }

    public void Jump()
    {
        animator.SetBool("jump", true);
    }

    public void PunchAnimationEvent()
    {
        Hit(Physics.OverlapSphere(transform.position + Vector3.up + transform.forward * punchReach, punchReach));
    }

    /// <summary>
    /// Sent when the jump lands, the level-complete jump included.
    /// </summary>
    public void StompAnimationEvent()
    {
        Instantiate(References.Instance.breakingGroundEffect, transform.position, Quaternion.identity);
        Hit(Physics.OverlapSphere(transform.position, stompRadius));
    }

    /// <summary>
    /// Acts by tag as a fireball's hit does. Objects already hit (ObjectProperties.isHit) are
    /// passed over, and an enemy robot ragdolls and scores on the hit that takes its health to 0, so
    /// each scores once.
    /// </summary>
    void Hit(Collider[] colliders)
    {
        foreach (Collider item in colliders)
        {
            GameObject target = item.gameObject;
            ObjectProperties properties = target.GetComponent<ObjectProperties>();
            if (properties && properties.isHit)
                continue;
            switch (target.tag)
            {
                case "Props":
                    if (!properties)
                        break;
                    References.Instance._pointManager.PointsSystem(target.name);
                    properties.PropsHitEffect();
                    break;
                case "TrafficCar":
                case "PoliceCar":
                    if (!properties)
                        break;
                    References.Instance._pointManager.PointsSystem(target.name);
                    properties.AICarBehaviourOnCollision();
                    break;
                case "NPC":
                    if (!properties)
                        break;
                    properties.isHit = true;
                    target.GetComponent<RagdollTest>().Kill();
                    References.Instance._pointManager.PointsSystem(target.tag);
                    References.Instance.DestroyRagdoll(target);
                    break;
                case "Robot":
                    EnemyHealthController enemy = target.GetComponent<EnemyHealthController>();
                    if (enemy.health <= 0)
                        break;
                    enemy.ReduceHealthEnemy();
                    if (enemy.health <= 0)
                    {
                        target.GetComponent<RagdollTest>().Kill();
                        References.Instance._pointManager.PointsSystem("Robot");
                        References.Instance.DestroyRagdoll(target);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Moves the tutorial from one step to the next, saving the step number between the ones
    /// TutorialManager saves for the level.
    /// </summary>
    void NextTutorialStep(TutorialManager.Tutorial_Status from, TutorialManager.Tutorial_Status to, int step)
    {
        if (References.Instance._tutorialManager._currentTutorialState == from)
        {
            References.Instance._tutorialManager.ChangeTutorialState(to);
            UserPrefs.tutorialStep = step;
            UserPrefs.Save();
        }
    }
}
