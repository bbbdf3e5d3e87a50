/*
 * Menu-scene fireball that eases toward an assigned target at half the gameplay ball's rate. On
 * touching an object tagged "Heli" it plays an explosion, destroys that helicopter and removes
 * itself.
 */
using UnityEngine;

public class FireballMainMenu : MonoBehaviour
{

    [SerializeField, ReadOnly]
    public Transform target;
    public GameObject Explosion;
    // Use this for initialization
    void Start()
    {
        SingeltonBase<SoundManager>.Instance.playPlayerSound((int)SoundManagerPlayer.FireBallAttackSound);
    }

    // Update is called once per frame
    void Update()
    {
        // Without a target, this script does not move the ball.
        if (target)
        {
            transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * 5);
        }
      
    }

    void OnCollisionEnter(Collision collide)
    {
        switch (collide.gameObject.tag)
        {
            case "Heli":
                ExplosionOnDestroy();
                collide.gameObject.GetComponent<HelicopterMovementMainMenuAI>().DestroyHelicopter();
                break;
        }
        DestroyFireBall(collide);
    }

    void DestroyFireBall(Collision collide)
    {
        // Collisions with any other tag do not destroy the ball.
        if (collide.gameObject.CompareTag("Heli"))
        {
            Destroy(this.gameObject);
        }
    }
    void ExplosionOnDestroy()
    {
        SingeltonBase<SoundManager>.Instance.playOtherSound((int)SoundManagerOthers.BomExplosionSound);

        Instantiate(Explosion, transform.position, Quaternion.identity);
        
    }
}
