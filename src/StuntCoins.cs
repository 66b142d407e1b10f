/*
 * Adds a fixed number of coins to the shared total when the player car touches a pickup. The
 * amount depends on the pickup object's name. It also sets static flags that other scripts can
 * read to show a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class StuntCoins : MonoBehaviour
{
    public static bool StartTextTimer = false;

    /// <summary>
    /// These are static, so all pickups share one flag per amount. Start clears them.
    /// </summary>
    public static bool Add1500Coins;
    public static bool Add1000Coins;
    public static bool Add500Coins;

    void Start()
    {
        Add1500Coins = false;
        Add1000Coins = false;
        Add500Coins = false;
    }

    void OnTriggerEnter(Collider other)
    {
        // Only the player car collects coins. For example, an object named 500Coins adds 500 to
        // GUIControls.TotalCoins.
        if (other.transform.tag == "PlayerCar")
        {
            if (gameObject.name == "1500Coins")
            {
                GUIControls.TotalCoins += 1500;
                StartTextTimer = true;
                Add1500Coins = true;
            }
            if (gameObject.name == "1000Coins")
            {
                GUIControls.TotalCoins += 1000;
                StartTextTimer = true;
                Add1000Coins = true;
            }
            if (gameObject.name == "500Coins")
            {
                GUIControls.TotalCoins += 500;
                StartTextTimer = true;
                Add500Coins = true;
            }     

        }
    }
}
