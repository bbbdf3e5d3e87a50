/*
 * Moves a spawned fireball toward a followed transform or a fixed point, and resolves what it hits
 * by tag. OnCollisionEnter applies the effect for the hit object's tag: points, damage,
 * destruction, hit effects or tutorial progress. DestroyFireBall then removes the ball if the tag
 * is one of its listed ones. The launch sound plays once in Start.
 */
using UnityEngine;

public class Fireball : MonoBehaviour
{
    [SerializeField,ReadOnly]
    public Transform target;
    [ReadOnly]
    [SerializeField]
    public Vector3 targetPoint;
	// Use this for initialization
	void Start()
    {
        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManagerPlayer.FireBallAttackSound);
	}
	
	// Update is called once per frame
	void Update()
    {
        // Each frame covers a 10 × deltaTime share of the remaining distance, so the ball slows
        // near the goal; at 60 fps that is about 17 percent per frame. When target is missing or
        // destroyed, the fixed targetPoint is used.
        if (target)
        {
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * 10);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, targetPoint, Time.deltaTime * 10);
        }
         
    }

    void OnCollisionEnter(Collision collide)
    {
        switch (collide.gameObject.tag)
        {
                #region FireBall BreathAttack On Anythings

            case "Props":
                // These early returns also skip DestroyFireBall, so a tagged object without
                // ObjectProperties leaves the ball intact.
                if (!collide.gameObject.GetComponent<ObjectProperties>())
                    return;
                // Points are only awarded while the object's isHit is false, but the hit effect
                // runs either way.
                if (!collide.gameObject.GetComponent<ObjectProperties>().isHit)
                {
                    References.Instance._pointManager.PointsSystem(collide.gameObject.name);
                }
                collide.gameObject.GetComponent<ObjectProperties>().PropsHitEffect();
                break;
            case "NPC":
                if (!collide.gameObject.GetComponent<ObjectProperties>())
                    return;
                // NPC points are keyed by the tag rather than the object name, unlike the props
                // and cars.
                collide.gameObject.GetComponent<RagdollTest>().Kill();
                if (!collide.gameObject.GetComponent<ObjectProperties>().isHit)
                {
                    References.Instance._pointManager.PointsSystem(collide.gameObject.tag);
                }
                Destroy(collide.gameObject);
                break;
            case "TrafficCar":
                if (!collide.gameObject.GetComponent<ObjectProperties>())
                    return;
                if (!collide.gameObject.GetComponent<ObjectProperties>().isHit)
                    References.Instance._pointManager.PointsSystem(collide.gameObject.name);
                collide.gameObject.GetComponent<ObjectProperties>().AICarBehaviourOnCollision();
                break;
            case "PoliceCar":
                // This runs before the ObjectProperties check, so a police car hit can advance the
                // tutorial even when the early return follows.
                FireballTutorial();
                if (!collide.gameObject.GetComponent<ObjectProperties>())
                    return;
                if (!collide.gameObject.GetComponent<ObjectProperties>().isHit)
                    References.Instance._pointManager.PointsSystem(collide.gameObject.name);
                collide.gameObject.GetComponent<ObjectProperties>().AICarBehaviourOnCollision();
                break;
            case "Robot":
                // A robot with health left loses health; a robot at zero or below is ragdolled and
                // scores "Robot" points.
                if (collide.gameObject.GetComponent<EnemyHealthController>().health > 0)
                {
                    collide.gameObject.GetComponent<EnemyHealthController>().ReduceHealthEnemy();
                }
                else
                {
                    collide.gameObject.GetComponent<RagdollTest>().Kill();
                    References.Instance._pointManager.PointsSystem("Robot");
                }
                break;
            #endregion

            case "Ground":
                // The effect is placed at the first contact's x and z, with the height fixed at
                // 0.15.
                Instantiate(References.Instance.breakingGroundEffect, new Vector3(collide.contacts[0].point.x, 0.15f, collide.contacts[0].point.z), Quaternion.identity);
                break;
            case "Building":
                // The building effect uses the pose of the fireball's "BreakingEffectPosition"
                // child, which must exist.
                Vector3 _pos = transform.FindChild("BreakingEffectPosition").transform.position;
                Quaternion _rot = transform.FindChild("BreakingEffectPosition").transform.rotation;
                GameObject _fireballBreakingEffect = (GameObject)(Instantiate(References.Instance.breakingGroundEffect, _pos, _rot));

                break;
            case "Heli":
                ExplosionOnDestroy();
                collide.gameObject.GetComponent<HelicopterMovement>().DestroyHelicopter();
                References.Instance._pointManager.PointsSystem("Heli");
                break;
        }
        DestroyFireBall(collide);
    }

    private void DestroyFireBall(Collision collide)
    {
        // Tags not listed here, including any that no case handles, leave the fireball alive.
        if (collide.gameObject.CompareTag("Robot")
            || (collide.gameObject.CompareTag("Heli")) 
            || collide.gameObject.CompareTag("Building") 
            || (collide.gameObject.CompareTag("Props")) 
            || (collide.gameObject.CompareTag("Ground")) 
            || (collide.gameObject.CompareTag("Human")) 
            || (collide.gameObject.CompareTag("Enemy"))
            || (collide.gameObject.CompareTag("TrafficCar"))
            || (collide.gameObject.CompareTag("PoliceCar"))
            || (collide.gameObject.CompareTag("NPC")))
        {
            Destroy(this.gameObject);
        }
    }

    void ExplosionOnDestroy()
    {
        SingeltonBase<SoundManager>.Instance.playOtherSound((int)SoundManagerOthers.BomExplosionSound);
        // The explosion prefab is optional; the sound plays regardless.
        if (References.Instance.carExplodeExplosion)
        {
            Instantiate(References.Instance.carExplodeExplosion, transform.position, Quaternion.identity);
        }
    }

   
    //tutorials functions
    void FireballTutorial()
    {
        //On Police Car
        if ((!UserPrefs.isTutorialFinished) && UserPrefs.tutorialStep == TUTORIAL_STEP.THIRD)
        {
            // Moving the step to FOURTH means later police car hits no longer trigger this, and
            // the new step is saved immediately.
            UserPrefs.tutorialStep = TUTORIAL_STEP.FOURTH;
            UserPrefs.Save();
            //Some  singles appear and remove
            References.Instance._tutorialManager.ChangeTutorialState(TutorialManager.Tutorial_Status.FireBreathAttack);
            FindObjectOfType<LoadingObjects>().tutorial_Space_Car.SetActive(true);
        }
    }
}
