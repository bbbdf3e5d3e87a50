using UnityEngine;

/// <summary>
/// Flies the player's dragon by adding forces to HelicopterModel every physics step. Joystick axes
/// nudge hMove, and MoveProcess and TiltProcess turn hMove into yaw torque, forward thrust and a
/// visual lean.
/// </summary>
public class DragonController : MonoBehaviour
{
    public AudioSource HelicopterSound;
    public Rigidbody HelicopterModel;
    public CapsuleCollider _capsuleCollider;             //smaller sized collider than the player's current collider.

    #region Variables
    private float _engineForce;                     //Force to lift the helicopter. Please use the EngineForce property instead when trying to access this variable.
    public float TurnForce = 3;                     //Force to rotate us left/right.
    public float ForwardForce = 10;                 //Force to move us forward.
    public float ForwardTiltForce = 20;             //How much should we lean when accelerating ? (Only visual effect)
    public float TurnTiltForce = 30;                //How much should we lean when turning left/right ? (Only visual effect)
    public float EffectiveHeight = 100;
    private float HeightLimit = 29;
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
    public bool IsOnGround = true;                    //Variable to know whether we are on ground or not.

    bool isStart = true;
    /// <summary>
    /// On the first enable OnEnable runs before Start, so isStart stays true until Start has
    /// captured the tuning values and flight state that later enables restore.
    /// </summary>
    private void Start()
    {
        _tempTurnForce = TurnForce; _tempForwardForce = ForwardForce; _tempForwardTiltForce = ForwardTiltForce; _tempTurnTiltForce = TurnTiltForce; _tempEffectiveHeight = EffectiveHeight; _tempturnTiltForcePercent = turnTiltForcePercent; _tempturnForcePercent = turnForcePercent;
        _tempengineForce = _engineForce;
        _tempEngineForce = EngineForce; _temphMove = hMove; _temphTilt = hTilt; _temphTurn = hTurn;
        isStart = false;
    }
    #endregion

    private float _tempTurnForce;
    private float _tempForwardForce;
    private float _tempForwardTiltForce;
    private float _tempTurnTiltForce;
    private float _tempEffectiveHeight;
    private float _tempturnTiltForcePercent;
    private float _tempturnForcePercent;
    private float _tempengineForce;
    private float _tempEngineForce;
    private Vector2 _temphMove;
    private Vector2 _temphTilt;
    private float _temphTurn;

    void Update()
    {
    }

    void OnEnable()
    {
        // Stops the lower capsule from colliding with anything not tagged Ground, so that capsule
        // only ever touches the ground. Only colliders that exist at this moment are covered.
        IgnoreCollisionFromLowerCapsuleCollider();
        //Reset the value of the axis of move joystick of first object
        ETCInput.ResetAxis("Vertical");
        ETCInput.ResetAxis("Horizontal");

        // Skipped on the first enable. On later enables it undoes changes made in flight, such as
        // ForwardForce zeroed in FixedUpdate, and returns hMove, hTilt and hTurn to their Start
        // values.
        if (!isStart)
        {
            TurnForce = _tempTurnForce; ForwardForce = _tempForwardForce; ForwardTiltForce = _tempForwardTiltForce; TurnTiltForce = _tempTurnTiltForce; EffectiveHeight = _tempEffectiveHeight; turnTiltForcePercent = _tempturnTiltForcePercent; turnForcePercent = _tempturnForcePercent;
            _engineForce = _tempengineForce;
            EngineForce = _tempEngineForce; hMove = _temphMove; hTilt = _temphTilt; hTurn = _temphTurn;
        }
    }

    void FixedUpdate()
    {
        LiftProcess();              //Gravity simulation process
        MoveProcess();              //Process our movement and rotation
        TiltProcess();              //Little tilting of the helicopter model.
        #region Flight Physics
        //If we are off the ground through the already impelemented physics or at a different location.
        if (!SingletonForScripts<References>.Instance.isDragon && !IsOnGround)
        {
            //Stop moving forward and reduce the engine force until the helicopter hits the ground (dropped by the player or any way) User can take advantage of this.
            ForwardForce = 0;
            // Lift drains by 0.52 per step down to 0, so the body falls. From an EngineForce of 30
            // that takes about 58 steps.
            EngineForce -= 00.52f;
            if (EngineForce < 0)
            {
                EngineForce = 0;
            }
        }
        else
        {
            // Joystick input is read only in dragon form or while on the ground.
            MobileInput();             //Controlling of the dragon's movement, direction speed etc.
        }
        //Done with the physics controlling the helicopter.
        #endregion
    }

    void MoveProcess()
    {
        // Full turn rate while hMove.y is 0 or less. At full forward the factor becomes
        // turnTiltForcePercent minus 1. Example: with TurnForce 3 and hMove.x 1, hMove.y 0 gives 3
        // and hMove.y 1 gives 3 * 0.5 = 1.5.
        float tempTurnF = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
        // Eases toward the target by fixedDeltaTime * TurnForce per step, so turning ramps up
        // instead of snapping.
        hTurn = Mathf.Lerp(hTurn, tempTurnF, Time.fixedDeltaTime * TurnForce);

        HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);
        // Max(0, …) keeps a negative hMove.y from pushing the body backwards.
        HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0, hMove.y * ForwardForce * HelicopterModel.mass)); //moving the chopper forward
    }

    void LiftProcess()
    {
        // The lift factor falls linearly from 1 at y = 0 to 0 at EffectiveHeight and is clamped
        // outside that band. Example: EffectiveHeight 100 and y 50 give half of EngineForce.
        float UpForce = 1 - Mathf.Clamp(HelicopterModel.transform.position.y / EffectiveHeight, 0, 1); //Checks the height of the dragon and gradually reduces the force on max height.
        // Scaling by mass makes the lift act like an acceleration, whatever the Rigidbody's mass.
        UpForce = Mathf.Lerp(0, EngineForce, UpForce) * HelicopterModel.mass;

        HelicopterModel.AddRelativeForce(Vector3.up * UpForce);
    }

    void TiltProcess()
    {
        //We give some forcont he tilt to get a natural look. 
        hTilt.x = Mathf.Lerp(hTilt.x, hMove.x * TurnTiltForce, Time.deltaTime);
        hTilt.y = Mathf.Lerp(hTilt.y, hMove.y * ForwardTiltForce, Time.deltaTime);

        // Keeps the yaw that physics produced and overwrites only pitch and roll with the smoothed
        // tilt.
        HelicopterModel.transform.localRotation = Quaternion.Euler(hTilt.y, HelicopterModel.transform.localEulerAngles.y, -hTilt.x);
    }

    //Others
    void OnCollisionEnter(Collision collide)
    {
        if (collide.gameObject.CompareTag("Ground"))
        {
            IsOnGround = true;
            // Every new ground contact triggers the switch to robot form.
            FindObjectOfType<TransformationController>().TransfromToRobotWhenGrounded();
        }
    }
    void OnCollisionExit(Collision collide)
    {
        if (collide.gameObject.CompareTag("Ground"))
        {
            IsOnGround = false;
        }
    }

    /// <summary>
    /// Very first mobile implenetation
    /// Updating of besares is carriedout in fixed update so that  
    /// rotational and taneriant speed doesnt get slowed down
    /// </summary>
    public void MobileInput()
    {
        // Runs each physics step. hMove first decays toward 0 by fixedDeltaTime per step, then
        // joystick input overrides that decay per axis. tempForwardBackward feeds hMove.x and
        // tempLeftRight feeds hMove.y.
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

        #region New Heli Tracking changes
        /////////////------------ new system --------------/////////////////

        if (ETCInput.GetAxis("Vertical") > 0) //left Up and right up taking care here
        {
            // Adds 5 only while EngineForce is at most HeightLimit, so from 0 it climbs 0, 5 … 30
            // and stops. A value drained to just under 29 can reach almost 34.
            if (EngineForce <= HeightLimit)
                EngineForce += 5;

            // In the air, holding up drives hMove.y toward 1 instead of letting it decay.
            if (!IsOnGround)
                tempLeftRight = Time.fixedDeltaTime;
        }

        else if (ETCInput.GetAxis("Vertical") < 0) // just reversed from above integers
        {
            EngineForce -= 00.52f;
            if (EngineForce < 0)
                EngineForce = 0;
        }



        if (ETCInput.GetAxis("Horizontal") > 0) // checked for right 
        {
            if (!IsOnGround)
                tempForwardBackward = Time.fixedDeltaTime;

            // Direct yaw torque on top of MoveProcess, weaker at speed. Example: turnForcePercent
            // 1.3 gives 1.3 * mass at hMove.y 0 and 0.3 * mass at hMove.y 1.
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



        #endregion

        #region General
        hMove.x += tempForwardBackward;
        //clamping x and y
        hMove.x = Mathf.Clamp(hMove.x, -1, 1);

        hMove.y += tempLeftRight;
        // Both axes of hMove stay within [-1, 1], so thrust and lean never exceed ForwardForce and
        // the tilt forces.
        hMove.y = Mathf.Clamp(hMove.y, -1, 1);
        #endregion
    }

    void IgnoreCollisionFromLowerCapsuleCollider()
    {
        Collider[] _stuff = FindObjectsOfType<Collider>();
        foreach (var _item in _stuff)
        {
            if (!_item.CompareTag("Ground"))
            {
                Physics.IgnoreCollision(_capsuleCollider, _item);
            }
        }
    }
}
