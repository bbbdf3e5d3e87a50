/*
 * Tracks player health and reports it to the HUD. When a hit brings health to zero or below, it
 * plays the death animation, ends the level and shows the level failure, and it does this only
 * once.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{

    [HideInInspector]
    public float health;
    public float maxHealth;
    private bool dead;

    // Use this for initialization
    void Start()
    {
        // The health set before Start becomes the maximum, so FillHealth later restores that
        // starting value.
        maxHealth = health;
        SingletonForScripts<References>.Instance._eventHandlerHUD.UpdatePlayerHealth(health, maxHealth);
        dead = false;
    }

    public void ReducePlayerHealth(float decreaseHealth)
    {

        if (dead)
        {
            return;
        }

        // The hit that takes health to zero or below is the death.
        if (health > 0)
        {
            health -= decreaseHealth;
        }
        if (health <= 0)
        {
             SingletonForScripts<References>.Instance.currentPlayer.GetComponent<Animator>().SetBool("dead", true);
            Death();
        }

        SingletonForScripts<References>.Instance._eventHandlerHUD.UpdatePlayerHealth(health, maxHealth);
    }

    public void Death()
    {
        // Setting dead first makes later ReducePlayerHealth calls return early, so the fail
        // sequence cannot repeat.
        dead = true;
        SingletonForScripts<References>.Instance.isLevelEnded = true;
        GameObject.FindWithTag("Manager").GetComponent<GameOverManager>().LevelFail();
        SingletonForScripts<References>.Instance._eventHandlerHUD.gameObject.SetActive(false);
    }

    public void FillHealth()
    {
        health = maxHealth;
    }

}
