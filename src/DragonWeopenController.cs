/*
 * Turns screen touches into fireball throws and drives the fire-breath effect. Each frame, touches
 * that fall outside every UI button rect are passed to ThrowFireball. ThrowFireball sets the
 * "FireBall" animator flag and picks a target by raycast. The animation later calls
 * FireBallAnimationEvent, which spawns the ball and hands it that target. The breath works the
 * same way: FireBreathButton sets the animator flag and turns looping on, and the enable and
 * disable animation events show the effect and hide it a second later.
 */
using UnityEngine;

public class DragonWeopenController : MonoBehaviour
{
    public GameObject[] fireBreath;
    public GameObject[] fireBalls;
    public Transform fireBallInstantiationPoint;
    public LayerMask _layerMask;

    [SerializeField, ReadOnly]
    private Animator animtor;
    [SerializeField,ReadOnly]
    private Transform fireBallTarget;
    [SerializeField, ReadOnly]
    private Vector3 fireBallTargetPoint;
    private Ray ray;
    private RaycastHit hit;

    /// <summary>
    /// Reused buffer for the tag search around the raycast hit in ThrowFireball; the search radius
    /// is 10 world units.
    /// </summary>
    Collider[] overlapSphereColliders;
    float overlapSphereRadius = 10.0f;

    Vector2 insidePoints;

    // Use this for initialization
    void Start()
	{
        animtor = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update()
	{
        FireballInput();
	}




    void FireballInput()
    {
        if (Input.touches.Length > 0)
        {
            //first touche 
            Touch _touch = Input.GetTouch(0);

            // While either joystick axis is non-zero, touch 0 is treated as the steering finger
            // and skipped, so only the other touches can throw; with the joystick idle, every
            // touch can throw.
            for (int i = 0; i < Input.touches.Length; i++)
            {
                // if there is any movement stop fireball thing
                if (ETCInput.GetAxis("Vertical") != 0 || ETCInput.GetAxis("Horizontal") != 0)
                {
                    if (i != 0)
                        FireBallFunctionCalling(i, _touch);
                }
                else
                {
                    FireBallFunctionCalling(i, _touch);
                }
            }
        }
    }

    void FireBallFunctionCalling(int i, Touch t)
    {
        // Only a touch outside every UI button goes on, and the touch is reread by index, so the
        // passed-in t is replaced before use.
        if (ExclusionOfUIButtons(Input.GetTouch(i)))
        {
            t = Input.GetTouch(i);

            if (UserPrefs.isTutorialFinished)
            {
                ThrowFireball(t.position);
            }
            // Before the tutorial is finished, throwing is allowed only at tutorial step THIRD.
            if ((!UserPrefs.isTutorialFinished) && UserPrefs.tutorialStep == TUTORIAL_STEP.THIRD) // for tutorial 
            {
                ThrowFireball(t.position);
            }
        }
    }

    bool ExclusionOfUIButtons(Vector3 position)
    {
        for (int i = 0; i < References.Instance.UIButtons.Length; i++)
        {
            // A null camera is passed, so the screen point is mapped as for a screen-space overlay
            // canvas, and the rect test then uses that button's local coordinates. The method
            // returns false on the first button that contains the point and true if none do.
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(References.Instance.UIButtons[i], position,null, out insidePoints))
            {
                if (References.Instance.UIButtons[i].rect.Contains(insidePoints))
                {
                    return false;
                }
            }
        }
        return true;
    }

    bool ExclusionOfUIButtons(Touch t)
    {
        for (int i = 0; i < References.Instance.UIButtons.Length; i++)
        {
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(References.Instance.UIButtons[i], t.position, null,out insidePoints))
            {
                if (References.Instance.UIButtons[i].rect.Contains(insidePoints))
                {
                    return false;
                }
            }
        }
        return true;
    }

    public void FireBallButton()
    {
    }

    void ThrowFireball(Vector3 position)
    {
        animtor.SetBool("FireBall", true);
        // The raycast is limited to 500 units and _layerMask. On a miss nothing here changes, so
        // the next FireBallAnimationEvent reuses the previous target or point.
        ray = Camera.main.ScreenPointToRay(position);
        if (Physics.Raycast(ray, out hit, 500, _layerMask))
        {
            fireBallTarget = null;
            // The first collider in the sphere that carries one of these tags wins. Its
            // "TargetPoint" child is preferred as the aim point; otherwise its own transform is
            // used.
            overlapSphereColliders = Physics.OverlapSphere(hit.point, overlapSphereRadius);
            foreach(var item in overlapSphereColliders)
            {
                if (item.CompareTag("Enemy") || item.CompareTag("PoliceCar") || item.CompareTag("TrafficCar") || item.CompareTag("Humans") || item.CompareTag("NPC") || item.CompareTag("Heli") || item.CompareTag("Robot"))
                {
                    if (item.transform.FindChild("TargetPoint"))
                    {
                        fireBallTarget = item.transform.FindChild("TargetPoint").transform;
                    }
                    else
                        fireBallTarget = item.transform;
                    break;
                }
            }
            // With no tagged collider nearby, the ball will aim at the bare hit point instead.
            if (!fireBallTarget)
            {
                fireBallTargetPoint = hit.point;
            }
        }
    }

    public void FireBallAnimationEvent()
    {
        // The prefab is chosen by Variables.playerTextureIndex, so fireBalls needs an entry for
        // each index in use. A live fireBallTarget takes priority and the ball follows it;
        // otherwise the ball flies to the stored point.
        GameObject _ball = (GameObject)Instantiate(fireBalls[Variables.playerTextureIndex], fireBallInstantiationPoint.position, Quaternion.identity);
        if (fireBallTarget)
        {
            _ball.GetComponent<Fireball>().target = fireBallTarget;
        }
        else
            _ball.GetComponent<Fireball>().targetPoint = fireBallTargetPoint;
    }

    public void FireBreathButton()
    {
        animtor.SetBool("FireBreath", true);
        EnableParicleLoop(true);
    }
    public void FireBreathEnableAnimationEvent()
    {
        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManagerPlayer.FireBreathAttackSound);
        // A switch-off still pending from the last breath would cut this one short.
        CancelInvoke("DisableParticles");
        fireBreath[Variables.playerTextureIndex].SetActive(true);
    }

    public void FireBreathDisableAnimationEvent()
    {
        // Turning looping off lets running particles play out, and DisableParticles deactivates
        // the object a second later.
        EnableParicleLoop(false);
        Invoke("DisableParticles", 1.0f);
    }

    void DisableParticles()
    {
        fireBreath[Variables.playerTextureIndex].SetActive(false);
    }

    void EnableParicleLoop(bool value)
    {
        // Only the root and its direct children are changed; deeper particle systems keep their
        // loop setting.
        if (fireBreath[Variables.playerTextureIndex].GetComponent<ParticleSystem>())
            fireBreath[Variables.playerTextureIndex].GetComponent<ParticleSystem>().loop = value;

        for (int i = 0; i < fireBreath[Variables.playerTextureIndex].transform.childCount; i++)
        {
            if (fireBreath[Variables.playerTextureIndex].transform.GetChild(i).GetComponent<ParticleSystem>())
                fireBreath[Variables.playerTextureIndex].transform.GetChild(i).GetComponent<ParticleSystem>().loop = value;
        }
    }

}
