/*
 * Shows the stunt reward amount for one second whenever StuntCoins.StartTextTimer is set, then
 * hides the text and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsText : MonoBehaviour {

	public Text CoinText;
	public float TextTimer = 1.0f;
	public static bool StartedTextTimer = false;

	// Use this for initialization
	void Start () {
		TextTimer = 1.0f;
		StartedTextTimer = false;
		CoinText.enabled = false;
	}

	
	// Update is called once per frame
	void Update () {

		if(StuntCoins.StartTextTimer == true)
		{
			CoinText.enabled = true;

			TextTimer -= Time.deltaTime;

			// When several flags are set in the same frame, the last one checked wins, so +$500
			// overrides +$1000 and +$1500.
			if(StuntCoins.Add1500Coins == true)
			{
				CoinText.text = "+$1500";
				StuntCoins.Add1500Coins = false;


			}
			
			if(StuntCoins.Add1000Coins == true)
			{
				CoinText.text = "+$1000";
				StuntCoins.Add1000Coins = false;

			}
			
			if(StuntCoins.Add500Coins == true)
			{
				CoinText.text = "+$500";
				StuntCoins.Add500Coins = false;
				

			}
		}

		if(TextTimer <= 0)
		{
			StuntCoins.StartTextTimer = false;
			CoinText.enabled = false;
			TextTimer = 1.0f;
		}

	}
}
