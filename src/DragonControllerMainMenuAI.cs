using UnityEngine;

/// <summary>
/// Menu-scene copy of the flight model, driven by AIInput instead of the vertical joystick. It
/// always climbs and, while airborne, always pushes forward. Nothing in this class sets IsOnGround
/// to true, so the airborne branches run every step.
/// </summary>
public class DragonControllerMainMenuAI : MonoBehaviour
{
    public GameObject[] fireBalls;
    public GameObject[] fireBreath;
    public Transform fireBallInstantiationPoint;
    public Transform fireBallTarget;
    public AudioSource HelicopterSound;
    public Rigidbody HelicopterModel;

    #region Variables
    private float _engineForce;                     //Force to lift the helicopter. Please use the EngineForce property instead when trying to access this variable.
    public float TurnForce = 3;                     //Force to rotate us left/right.
    public float ForwardForce = 20;                 //Force to move us forward.
    public float ForwardTiltForce = 20;             //How much should we lean when accelerating ? (Only visual effect)
    public float TurnTiltForce = 30;                //How much should we lean when turning left/right ? (Only visual effect)
    /// <summary>
    /// Lift fades to zero at y = 30. EngineForce climbs 0, 5 … 30 and then stops, since 30 exceeds
    /// HeightLimit.
    /// </summary>
    public float EffectiveHeight = 30;
    private float HeightLimit = 25;
    public float turnTiltForcePercent = 1.5f;
    public float turnForcePercent = 1.3f;

    public float EngineForce                        //Property for _enginForce variable
    {
        get
        {
            return _engineForce;
        }
        set
        {
            _engineForce = value;
        }
    }

    private float hTurn;

    private Vector2 hMove = Vector2.zero;           //Storage for our movement force relative to our current heading.
    private Vector2 hTilt = Vector2.zero;           //Storage for our TILT-ing force	
    public bool IsOnGround = false;                    //Variable to know whether we are on ground or not.

    bool isStart = true;
    void Start()
    {
        
        isStart = false;
    }
    #endregion

    void Update()
    {
    }

    void OnEnable()
    {
        if (isStart)
            return;
    }

    void FixedUpdate()
    {
        LiftProcess();              //Gravity simulation process
        MoveProcess();              //Process our movement and rotation
        TiltProcess();              //Little tilting of the helicopter model.
        AIInput();             //Controlling of the dragon's movement, direction speed etc.
    }

    void MoveProcess()
    {
        // Same turn formula as the player's dragon: full rate at hMove.y 0 or less, and
        // turnTiltForcePercent minus 1 of that rate at full forward.
        float tempTurnF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
        hTurn = Mathf.Lerp(hTurn, tempTurnF, Time.fixedDeltaTime * TurnForce);

        HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
        HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0, hMove.y * ForwardForce * HelicopterModel.mass)); //moving the chopper forward
    }

    void LiftProcess()
    {
        float UpForce = 1 - Mathf.Clamp(HelicopterModel.transform.position.y / EffectiveHeight, 0, 1); //Checks the height of the dragon and gradually reduces the force on max height.
        UpForce = Mathf.Lerp(0, EngineForce, UpForce) * HelicopterModel.mass;

        HelicopterModel.AddRelativeForce(Vector3.up * UpForce);
    }

    void TiltProcess()
    {
        //We give some forcont he tilt to get a natural look. 
        hTilt.x = Mathf.Lerp(hTilt.x, hMove.x * TurnTiltForce, Time.deltaTime);
        hTilt.y = Mathf.Lerp(hTilt.y, hMove.y * ForwardTiltForce, Time.deltaTime);

        HelicopterModel.transform.localRotation = Quaternion.Euler(hTilt.y, HelicopterModel.transform.localEulerAngles.y, -hTilt.x);
    }

    //Others
    void OnCollisionEnter(Collision collide)
    {
    }

    void OnCollisionExit(Collision collide)
    {
    }

    /// <summary>
    /// Very first mobile implenetation
    /// Updating of besares is carriedout in fixed update so that  
    /// rotational and taneriant speed doesnt get slowed down
    /// </summary>
    public void AIInput()
    {
        float tempLeftRight = 0;
        float tempForwardBackward = 0;

        #region HeliTracking Old system
        //Checks whether the input is positive or negative.
        if (hMove.y > 0)
        {
            tempLeftRight = -Time.fixedDeltaTime;

        }
        else if (hMove.y < 0)
        {
            tempLeftRight = Time.fixedDeltaTime;

        }
        if (hMove.x > 0)
        {
            tempForwardBackward = -Time.fixedDeltaTime;
        }
        else if (hMove.x < 0)
        {
            tempForwardBackward = Time.fixedDeltaTime;
        }
        #endregion


        /////////////------------ new system --------------/////////////////

        if (EngineForce <= HeightLimit)
        {
            // Unconditional climb: adds 5 each step while EngineForce is at most HeightLimit.
            EngineForce += 5;
        }

        // Overrides the decay above, so hMove.y rises by fixedDeltaTime each step until it is
        // clamped at 1.
        if (!IsOnGround)
            tempLeftRight = Time.fixedDeltaTime;
        
        
        // Turning still reads the shared Horizontal joystick axis, so a joystick in the menu would
        // steer this dragon.
        if (ETCInput.GetAxis("Horizontal") > 0) // checked for right 
        {
            if (!IsOnGround)
                tempForwardBackward = Time.fixedDeltaTime;
            
      

            if (!IsOnGround)
            {
                float z = ((turnForcePercent - Mathf.Abs(hMove.y)) * HelicopterModel.mass);
                HelicopterModel.AddRelativeTorque(0, z, 0);

            }
    }

        else if (ETCInput.GetAxis("Horizontal") < 0) //checked for Left
        {
            if (!IsOnGround)
                tempForwardBackward = -Time.fixedDeltaTime;
            
            if (!IsOnGround)
            {
                float z = -((turnForcePercent - Mathf.Abs(hMove.y)) * HelicopterModel.mass);
                HelicopterModel.AddRelativeTorque(0, z, 0);
            }
        }

        #region General
        hMove.x += tempForwardBackward;
        //clamping x and y
        hMove.x = Mathf.Clamp(hMove.x, -1, 1);

        hMove.y += tempLeftRight;
        hMove.y = Mathf.Clamp(hMove.y, -1, 1);
        #endregion
    }

    public void FireBallAnimationEvent()
    {

        // Always spawns fireBalls[0], whatever the player texture, aimed at the fixed
        // fireBallTarget. FireballMainMenu does the homing.
        GameObject _ball = (GameObject)Instantiate(fireBalls[0], fireBallInstantiationPoint.position, Quaternion.identity);
        _ball.GetComponent<FireballMainMenu>().target = fireBallTarget;
    }
    public void FireBreathEnableAnimationEvent()
    {
        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManagerPlayer.FireBreathAttackSound);
        // fireBreath needs an entry for every value Variables.playerTextureIndex can take.
        EnableParicleLoop(true);
        fireBreath[Variables.playerTextureIndex].SetActive(true);
    }
    /// <summary>
    /// Looping stops first so the particles already emitted can finish, and the object is
    /// deactivated a second later. Invoke takes the method name as a string, so renaming
    /// DisableParticles breaks this without a compile error.
    /// </summary>
    public void FireBreathDisableAnimationEvent()
    {
        EnableParicleLoop(false);
        Invoke("DisableParticles", 1.0f);
    }
    void DisableParticles()
    {
        fireBreath[Variables.playerTextureIndex].SetActive(false);
    }
    /// <summary>
    /// Sets loop on the root and its direct children only. Deeper particle systems are left as they
    /// are.
    /// </summary>
    void EnableParicleLoop(bool value)
    {
        if (fireBreath[Variables.playerTextureIndex].GetComponent<ParticleSystem>())
            fireBreath[Variables.playerTextureIndex].GetComponent<ParticleSystem>().loop = value;

        for (int i = 0; i < fireBreath[Variables.playerTextureIndex].transform.childCount; i++)
        {
            if (fireBreath[Variables.playerTextureIndex].transform.GetChild(i).GetComponent<ParticleSystem>())
                fireBreath[Variables.playerTextureIndex].transform.GetChild(i).GetComponent<ParticleSystem>().loop = value;
        }
    }
}
