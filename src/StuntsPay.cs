/*
 * Handles the charge for the paid area, and behaves differently by object name. An object named
 * Trigger makes the Pay collider a trigger only when the coin total allows entry. An object named
 * Pay takes 3000 coins when the player goes through.
 */
using UnityEngine;

public class StuntsPay : MonoBehaviour
{
    public Collider Pay;

    public static bool Over3000;

    /// <summary>
    /// Static and reset in Start, so the charge happens at most once per scene load, across all
    /// instances.
    /// </summary>
    public static bool Entered = false;

    void Start()
    {
        Entered = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameObject.name == "Pay" && GUIControls.TotalCoins >= 3000 && !Entered)
        {
            if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerCar")
            {
                Entered = true;

                if (!CompleteMissions.CompletingMission3x)
                {
                    GUIControls.TotalCoins -= 3000;
                }
            }
        }

        if (gameObject.name == "Trigger")
        {
            if (GUIControls.TotalCoins >= 3000 && !Entered)
            {
                Pay.isTrigger = true;
                Over3000 = true;
            }
            if (GUIControls.TotalCoins < 3000 && !Entered)
            {
                Pay.isTrigger = false;
                Over3000 = false;
            }
        }

    }    
}
