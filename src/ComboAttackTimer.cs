/*
 * Runs a cooldown for a combo button. A press of the RocketShoot input, or a call to UsedCombo,
 * starts the timer. While it runs, the ETCButton is disabled and a refill bar drains until
 * ComboAttackTime seconds have passed, and then the button is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboAttackTimer : MonoBehaviour
{
    public Image RefillBar;
    private bool CanComboAttack = true;
    public float ComboAttackTime;
    private float currentTime;
    public bool rocketShoot1;


    void Start()
    {
        // Only the object named RocketShoot gets a level-based cooldown; level 10, for example,
        // falls in the 8 to 13 band and gets 2 seconds.
        if (gameObject.name == "RocketShoot")
        {
            if (UserPrefs.currentLevel < 8)
            {
                ComboAttackTime = 1f;
            }
            else if (UserPrefs.currentLevel >= 8 && UserPrefs.currentLevel < 14)
            {
                ComboAttackTime = 2f;

            }
            else
            {
                ComboAttackTime = 3f;
            }
        }
    }


    void Update()
    {

        if (ETCInput.GetButtonDown("RocketShoot") && rocketShoot1 == true)
        {
            UsedCombo();
        }

        if (CanComboAttack == false)
        {
            this.gameObject.GetComponent<ETCButton>().activated = false;
            ComboTimmer();
        }
    }


    void ComboTimmer()
    {
        if (currentTime <= ComboAttackTime)
        {
            if (CanComboAttack == false)
            {
                currentTime += Time.deltaTime;
                if (currentTime >= ComboAttackTime)
                {
                    CanComboAttack = true;
                    currentTime = 0;
                    RefillBar.gameObject.SetActive(false);
                    this.gameObject.GetComponent<ETCButton>().activated = true;

                }
                // The bar empties as time grows; with a 2 second cooldown, 0.5 seconds in gives 1
                // - 0.25 = 0.75.
                RefillBar.fillAmount = 1 - (currentTime / ComboAttackTime);
            }

        }
    }

    public void UsedCombo()
    {
        CanComboAttack = false;
        RefillBar.gameObject.SetActive(true);
        RefillBar.fillAmount = 1f;
    }

}
