/*
 * Guards a paid area. If the player or player car enters with at least 3000 coins, a notice
 * appears for a short time and this trigger's collider and mesh are turned off. With fewer coins
 * it sets SaveGameScript.ShowVideoGameObject and pauses the game by setting timeScale to zero.
 * While CompleteMissions.CompletingMission3x is set, none of this happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class StuntsEnter : MonoBehaviour
{
    public Text EnterText;

    public float TextTimer = 1.5f;

	public static bool ShowEnterText = false;

    void Start()
    {
		TextTimer = 1.5f;
        ShowEnterText = false;
    }

    void Update()
    {
        // TextTimer counts down from 1.5 seconds only while the notice is active. Once it reaches
        // zero, the text is hidden.
        if(ShowEnterText && !CompleteMissions.CompletingMission3x)
        {
            TextTimer -= Time.deltaTime;

            EnterText.enabled = true;
            EnterText.text = "If you enter you will be charged 3000 coins.";
        }

        if(TextTimer <= 0)
        {
            EnterText.enabled = false;
        }
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerCar")
        {
            if (!CompleteMissions.CompletingMission3x)
            {
                if (GUIControls.TotalCoins >= 3000)
                {
                    ShowEnterText = true;
                    GetComponent<CapsuleCollider>().enabled = false;
                    GetComponent<MeshRenderer>().enabled = false;
                }
                if (GUIControls.TotalCoins < 3000)
                {
                    SaveGameScript.ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }
        }
    }   
}
