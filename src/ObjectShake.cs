/*
 * Jitters a transform around its resting local position while shakeDuration is positive. OnDeath
 * spawns a rubble effect once, disables this object's colliders and reparents it under a new
 * GameObject that carries a Rigidbody and is destroyed after ten seconds. buildingsHealth only
 * changes through descreseHealth.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour {
	public Transform camTransform;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	public float shakeDuration;
	private float destroyTime = 4f;
	private Vector3 originalPos;
	public float buildingsHealth;
	private Collider[] allColliders;

	private bool isParticleInstantiated;
	private bool isDestroyed;
	private GameObject temp;

	void Awake()
	{
		// Health is reset to 10 here, overriding any inspector value. At 0.1 per descreseHealth
		// call, it takes about 100 calls to reach zero.
		buildingsHealth = 10f;
		
		if (camTransform == null)
		{
			// With no transform assigned, the object shakes itself.
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}
	
	void OnEnable()
	{
		// The rest position is captured on every enable, so moving the object while it is disabled
		// changes where later shakes settle.
		originalPos = camTransform.localPosition;
	}
	
	void Update()
	{
		if (shakeDuration > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// decreaseFactor sets the countdown speed: a duration of 0.5 lasts half a second with
			// factor 1 and a quarter second with factor 2.
			shakeDuration -= Time.deltaTime * decreaseFactor;
			// The last frame of the shake puts the object back at rest.
			if (shakeDuration <= 0)
				camTransform.localPosition = originalPos;
		}
		else
		{
			// Clamps negative durations back to zero.
			shakeDuration = 0f;
		}
	}

	public void descreseHealth()
	{
		buildingsHealth = buildingsHealth - 0.1f;
	}

	#region particle explosion
	public void ParticleExplosion()
	{
		if(!isParticleInstantiated)
		{
			isParticleInstantiated = true;
		}
	}
	#endregion

	#region on death
	public void OnDeath()
	{
		// The flag limits the explosion and collider shutdown to one time per component.
		if(!isDestroyed)
		{
			GameObject particle = Instantiate(Resources.Load("Effects/FX_Explosion_Rubble"),transform.position,Quaternion.identity) as GameObject;
			particle.transform.parent = transform;
			// Parenting and zeroing the effect makes it follow the object.
			particle.transform.localPosition = Vector3.zero;
			isDestroyed = true;
			// GetComponents only returns colliders on this GameObject, so colliders on its
			// children stay enabled.
			allColliders = gameObject.GetComponents<Collider>();

			for(int i=0;i<allColliders.Length;i++)
			{
				allColliders[i].enabled = false;
			}

			AssignParentToThisGameObject();
		}
	}

	void IgnoreCollisionWithGround()
	{
		Debug.Log("IgnoringCollision1");
		allColliders = gameObject.GetComponents<Collider>();
		foreach(Collider col in SingletonForScripts<References>.Instance.all_ground_colliders)
		{
			Debug.Log("IgnoringCollision2");
			for(int i=0;i<allColliders.Length;i++)
			{
				Debug.Log("IgnoringCollision3");
				Physics.IgnoreCollision(allColliders[i],col);
			}
		}
	}

	void AssignParentToThisGameObject()
	{
		temp = new GameObject();
		temp.transform.position = Vector3.zero;
		// Assigning transform.parent keeps the world position, so the object stays in place but
		// now moves with the new parent's Rigidbody.
		transform.parent = temp.transform;
		
		if(!temp.GetComponent<Rigidbody>())
		{
			temp.AddComponent<Rigidbody>();
		}
		// Destroying the parent after ten seconds also destroys this object, since it is now a
		// child.
		Destroy(temp, 10f);
	}

	void OnApplicationQuit()
	{
		Destroy(temp);
	}
	#endregion
}
