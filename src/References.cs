/*
 * A scene-wide singleton holding references that other scripts read, such as the current player,
 * the dragon form flag and the follow camera. Awake detaches Dragon and Robot, caches their
 * controllers, finds the HUD and Manager by tag and collects Road colliders. Start then fetches
 * the health controller and points manager, requests an ad, enables shadows and re-enables the
 * transformation controller after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class References : SingletonForScripts<References>
{
    [Header("Player Reference")]
    public GameObject currentPlayer;
    public GameObject Robot;
    public GameObject Dragon;
    public Transform rocketOverlapSphereTransform;
	public GameObject _transformationController;
    [ReadOnly]
    public DragonController _dragonController;
    [ReadOnly]
    public DragonWeopenController _dragonWeopenController;
    [ReadOnly]
    public RobotController _robotController;
    [ReadOnly]
    public PointsManager _pointManager;
    [ReadOnly]
    public EventHandlerHUD _eventHandlerHUD;
    [ReadOnly]
    public TutorialManager _tutorialManager;
    public bool isDragon;

    
    

    [Header("Effect Reference")]
    public GameObject carExplodeExplosion;
    public GameObject sparks;
    public GameObject breakingGroundEffect;

    [Header("UI Reference")]
    public GameObject gameJoystick;
    public Text pointsText;
    public RectTransform[] UIButtons;


    private GameObject[] all_ground_tag_gameobjects;
    [HideInInspector]
    public  Collider[] all_ground_colliders;
    [HideInInspector]
    HealthController _playerHealthController;

    [Header("Others")]
    public bool isLevelEnded;
    public bool carBreaks;
    public SmoothFollow _followTarget;
    int counter = 0;
    void Awake()
    {

        // Setting parent to null keeps their world pose but stops them moving with this object.
        Dragon.transform.parent = null;
        Robot.transform.parent = null;

        _dragonController = Dragon.GetComponent<DragonController>();
        _dragonWeopenController = Dragon.GetComponent<DragonWeopenController>();
        _robotController = Robot.GetComponent<RobotController>();
        // FindWithTag returns null when no object has the tag, and GetComponent on that null then
        // throws NullReferenceException.
        _eventHandlerHUD = GameObject.FindWithTag("Hud").GetComponent<EventHandlerHUD>();
        _tutorialManager = GameObject.FindWithTag("Manager").GetComponent<TutorialManager>();
        GetAllColliderOfTagGround();
    }
    void Start()
    {
        

        _playerHealthController = GameObject.FindWithTag("Manager").GetComponent<HealthController>();
        _pointManager = GetComponent<PointsManager>();
        SingeltonBase<AdsManager>.Instance.RequestForAd();

		Robot.GetComponent<FS_ShadowSimple> ().enabled = true;
		FindObjectOfType<TransformationController> ().TransformationObject.GetComponent<FS_ShadowSimple> ().enabled =true;
		Invoke ("ReactivateTransformationController",1);
    }

	void ReactivateTransformationController(){
		// Deactivating and then reactivating runs its components' OnDisable and OnEnable again.
		_transformationController.SetActive (false);
		_transformationController.SetActive (true);
	}

    private void GetAllColliderOfTagGround()
    {
        // Objects tagged Road are collected here; an entry is null for such an object without a
        // Collider.
        all_ground_tag_gameobjects = GameObject.FindGameObjectsWithTag("Road");

        all_ground_colliders = new Collider[all_ground_tag_gameobjects.Length];
        foreach (GameObject item in all_ground_tag_gameobjects)
        {
            // counter is a field starting at 0 that fills the array in order.
            all_ground_colliders[counter] = item.GetComponent<Collider>();
            counter++;
        }
    }

    public void DestroyRagdoll(GameObject ragdoll)
    {
        // The ragdoll is destroyed six seconds after this call.
        Destroy(ragdoll, 6f);
    }
    public void ReducePlayerHealth(float decreaseHealth)
    {
        // _playerHealthController is assigned in Start, so this needs Start to have run first.
        _playerHealthController.ReducePlayerHealth(decreaseHealth);
    }
}
