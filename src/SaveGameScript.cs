/*
 * Persists and restores one save slot through PlayerPrefs, and runs the prompts for buying houses,
 * cars and guns and for watching a rewarded video. OnTriggerEnter records which zone the player
 * entered and raises a Show flag. Each frame, Update turns every raised flag into a visible panel
 * with time and audio paused, then polls touches against that panel's Yes and No buttons to apply
 * or cancel the action and resume play. Saving at an owned house writes the start house, coins,
 * ammo, ownership and mission progress, and Start reads them back on the next load. All of this
 * state lives in public statics that GUIControls, GunScript and CompleteMissions also read or
 * write.
 */
using UnityEngine;
using UnityEngine.UI;
using static UnityAds;

/// <summary>
/// Needs its GameObject to take part in trigger contacts for OnTriggerEnter to fire. Start
/// dereferences the inspector references (start markers, cars, car pointers, texts), so any left
/// unassigned throws there before the rest of Start runs.
/// </summary>
public class SaveGameScript : MonoBehaviour
{

    /// <summary>
    /// Start moves this object to the saved house's start position.
    /// </summary>
    public GameObject Player;
    /// <summary>
    /// Moved by the garage and gun store exit triggers, separately from Player.
    /// </summary>
    public GameObject PlayerG;

    /// <summary>
    /// Start activates each car object when its ownership key is 1 and deactivates it when the key
    /// is 0; a car purchase activates it during play.
    /// </summary>
    public GameObject Car1;
    public GameObject Car2;
    public GameObject Car3;
    /// <summary>
    /// Start activates a pointer for each car not owned, and buying that car deactivates it.
    /// </summary>
    public GameObject BuyCar1Pointred;
    public GameObject BuyCar2Pointred;
    public GameObject BuyCar3Pointred;

    public static bool EnoughCoins = true;
    /// <summary>
    /// Seconds left on the "Game Saved" message; Update counts it down and resets it to 1.5 once it
    /// reaches zero.
    /// </summary>
    public static float MessageTime = 1.5f;

    /// <summary>
    /// Start reads the ownership and start-house keys, rebuilds the in-memory flags and scene
    /// objects from them, then either loads saved coins and ammo or starts a new game.
    /// </summary>
    private void Start()
    {
        // Copies the marker positions into statics once, so the exit triggers and the start
        // placement use a Vector3 without touching the marker objects again.
        House1Start = House1StartPosition.transform.position;
        House2Start = House2StartPosition.transform.position;
        House3Start = House3StartPosition.transform.position;
        House4Start = House4StartPosition.transform.position;
        House5Start = House5StartPosition.transform.position;
        GarageExitPositionV3 = GarageExitPosition.transform.position;
        GunStoreExitPositionV3 = GunStoreExitPosition.transform.position;

        // PlayerPrefs.GetInt returns 0 for a key that was never written, so a first launch reads
        // every StartInHouse and Own value as 0.
        StartInHouse1Int = PlayerPrefs.GetInt("StartInHouse1");
        StartInHouse2Int = PlayerPrefs.GetInt("StartInHouse2");
        StartInHouse3Int = PlayerPrefs.GetInt("StartInHouse3");
        StartInHouse4Int = PlayerPrefs.GetInt("StartInHouse4");
        StartInHouse5Int = PlayerPrefs.GetInt("StartInHouse5");

        OwnHouse1Int = PlayerPrefs.GetInt("OwnHouse1");
        OwnHouse2Int = PlayerPrefs.GetInt("OwnHouse2");
        OwnHouse3Int = PlayerPrefs.GetInt("OwnHouse3");
        OwnHouse4Int = PlayerPrefs.GetInt("OwnHouse4");
        OwnHouse5Int = PlayerPrefs.GetInt("OwnHouse5");

        OwnCar1Int = PlayerPrefs.GetInt("OwnCar1");
        OwnCar2Int = PlayerPrefs.GetInt("OwnCar2");
        OwnCar3Int = PlayerPrefs.GetInt("OwnCar3");

        OwnGun1Int = PlayerPrefs.GetInt("OwnGun1");
        OwnGun2Int = PlayerPrefs.GetInt("OwnGun2");
        OwnGun3Int = PlayerPrefs.GetInt("OwnGun3");

        // The three texts start hidden; Update and the touch handlers enable them only while a
        // message or price is on screen.
        MessageText.enabled = false;
        CarPriceText.enabled = false;
        BoughtCarText.enabled = false;
        BoughtCarText.text = "You bought this car.\nYou can now find it outside";

        // Static fields outlive this component across scene loads, so the panel requests are
        // cleared here; otherwise a flag left true before a reload would reopen its panel on the
        // first Update.
        ShowBuyHouse = false;
        ShowSaveGame = false;
        ShowVideoGameObject = false;
        ShowVideoAmmoGameObject = false;
        ShowBuyCar = false;
        ShowBuyGun = false;

        // Time.timeScale is global and survives scene loads, and every panel sets it to 0, so it
        // is restored here before play begins.
        Time.timeScale = 1;

        // Zone flags are cleared for the same reason as the panel flags: a stale true would let a
        // Yes tap act on a zone the player is no longer in.
        InHouse1Area = false;
        InHouse2Area = false;
        InHouse3Area = false;
        InHouse4Area = false;
        InHouse5Area = false;
        InCar1Area = false;
        InCar2Area = false;
        InCar3Area = false;
        InGun1Area = false;
        InGun2Area = false;
        InGun3Area = false;

        // Only 0 and 1 are mapped; any other stored value matches neither branch and leaves the
        // static flag with whatever value it already held.
        if (OwnHouse1Int == 1)
        {
            OwnHouse1 = true;
        }
        else if (OwnHouse1Int == 0)
        {
            OwnHouse1 = false;
        }

        if (OwnHouse2Int == 1)
        {
            OwnHouse2 = true;
        }
        else if (OwnHouse2Int == 0)
        {
            OwnHouse2 = false;
        }

        if (OwnHouse3Int == 1)
        {
            OwnHouse3 = true;
        }
        else if (OwnHouse3Int == 0)
        {
            OwnHouse3 = false;
        }

        if (OwnHouse4Int == 1)
        {
            OwnHouse4 = true;
        }
        else if (OwnHouse4Int == 0)
        {
            OwnHouse4 = false;
        }

        if (OwnHouse5Int == 1)
        {
            OwnHouse5 = true;
        }
        else if (OwnHouse5Int == 0)
        {
            OwnHouse5 = false;
        }

        // Car ownership drives the scene as well as the flag: an owned car's object is activated,
        // an unowned one deactivated.
        if (OwnCar1Int == 1)
        {
            OwnCar1 = true;
            Car1.SetActive(true);
        }
        else if (OwnCar1Int == 0)
        {
            OwnCar1 = false;
            Car1.SetActive(false);

        }

        if (OwnCar2Int == 1)
        {
            OwnCar2 = true;
            Car2.SetActive(true);
        }
        else if (OwnCar2Int == 0)
        {
            OwnCar2 = false;
            Car2.SetActive(false);
        }

        if (OwnCar3Int == 1)
        {
            OwnCar3 = true;
            Car3.SetActive(true);
        }
        else if (OwnCar3Int == 0)
        {
            OwnCar3 = false;
            Car3.SetActive(false);
        }

        // Gun ownership only sets flags here; no gun object is toggled at load.
        if (OwnGun1Int == 1)
        {
            OwnGun1 = true;
        }
        else if (OwnGun1Int == 0)
        {
            OwnGun1 = false;
        }

        if (OwnGun2Int == 1)
        {
            OwnGun2 = true;
        }
        else if (OwnGun2Int == 0)
        {
            OwnGun2 = false;
        }

        if (OwnGun3Int == 1)
        {
            OwnGun3 = true;
        }
        else if (OwnGun3Int == 0)
        {
            OwnGun3 = false;
        }

        // The five checks run in order, each overwriting the player's position, so if more than
        // one key were 1 the highest-numbered house would win. The save handlers write exactly one
        // of the five keys as 1.
        if (StartInHouse1Int == 1)
        {
            StartInHouse1 = true;
            Player.transform.position = House1Start;
        }
        else if (StartInHouse1Int == 0)
        {
            StartInHouse1 = false;
        }

        if (StartInHouse2Int == 1)
        {
            StartInHouse2 = true;
            Player.transform.position = House2Start;
        }
        else if (StartInHouse2Int == 0)
        {
            StartInHouse2 = false;
        }

        if (StartInHouse3Int == 1)
        {
            StartInHouse3 = true;
            Player.transform.position = House3Start;
        }
        else if (StartInHouse3Int == 0)
        {
            StartInHouse3 = false;
        }

        if (StartInHouse4Int == 1)
        {
            StartInHouse4 = true;
            Player.transform.position = House4Start;
        }
        else if (StartInHouse4Int == 0)
        {
            StartInHouse4 = false;
        }

        if (StartInHouse5Int == 1)
        {
            StartInHouse5 = true;
            Player.transform.position = House5Start;
        }
        else if (StartInHouse5Int == 0)
        {
            StartInHouse5 = false;
        }

        // Runs after the ownership flags are set, so a pointer is activated exactly for the cars
        // still unowned.
        if (OwnCar1 == false)
        {
            BuyCar1Pointred.SetActive(true);
        }

        if (OwnCar2 == false)
        {
            BuyCar2Pointred.SetActive(true);
        }

        if (OwnCar3 == false)
        {
            BuyCar3Pointred.SetActive(true);
        }

        // Any start-house flag set means a previous save exists, so saved coins and ammo are
        // loaded; with none set the game is treated as new.
        if (StartInHouse1 || StartInHouse2 || StartInHouse3
                    || StartInHouse4 || StartInHouse5)
        {
            // These keys are written when the player saves at a house: TotalCoins by the save
            // handler in Update, the six ammo and clip counts by SaveGameStats.
            GUIControls.TotalCoins = PlayerPrefs.GetInt("TotalCoins");
            GunScript.PistolClipCount = PlayerPrefs.GetInt("PistolClipCountInt");
            GunScript.PistolAmmoCount = PlayerPrefs.GetInt("PistolAmmoCountInt");
            GunScript.AKClipCount = PlayerPrefs.GetInt("AKClipCountInt");
            GunScript.AKAmmoCount = PlayerPrefs.GetInt("AKAmmoCountInt");
            GunScript.M4ClipCount = PlayerPrefs.GetInt("M4ClipCountInt");
            GunScript.M4AmmoCount = PlayerPrefs.GetInt("M4AmmoCountInt");
        }
        else if (!StartInHouse1 && !StartInHouse2 && !StartInHouse3
        && !StartInHouse4 && !StartInHouse5)
        {
            // New-game values: 10000 coins, which is exactly one house's price, and one pistol
            // clip with 10 rounds; the AK and M4 start at zero.
            GUIControls.TotalCoins = 10000;
            GunScript.PistolClipCount = 1;
            GunScript.PistolAmmoCount = 10;
            GunScript.AKClipCount = 0;
            GunScript.AKAmmoCount = 0;
            GunScript.M4ClipCount = 0;
            GunScript.M4AmmoCount = 0;

            // The reset writes only to PlayerPrefs. The OwnHouse flags already read earlier in
            // this method keep their loaded values for the rest of this session.
            PlayerPrefs.SetInt("OwnHouse1", 0);
            PlayerPrefs.SetInt("OwnHouse2", 0);
            PlayerPrefs.SetInt("OwnHouse3", 0);
            PlayerPrefs.SetInt("OwnHouse4", 0);
            PlayerPrefs.SetInt("OwnHouse5", 0);

            PlayerPrefs.SetInt("StartInHouse1", 0);
            PlayerPrefs.SetInt("StartInHouse2", 0);
            PlayerPrefs.SetInt("StartInHouse3", 0);
            PlayerPrefs.SetInt("StartInHouse4", 0);
            PlayerPrefs.SetInt("StartInHouse5", 0);

            // Of the mission keys SaveGameStats writes, these six are zeroed here; 2x, 3x, 1x1 and
            // 10 are left as stored, as are the car and gun ownership keys.
            PlayerPrefs.SetInt("CompletedMission1Int", 0);
            PlayerPrefs.SetInt("CompletedMission1xInt", 0);
            PlayerPrefs.SetInt("CompletedMission2Int", 0);
            PlayerPrefs.SetInt("CompletedMission3Int", 0);
            PlayerPrefs.SetInt("CompletedMission4Int", 0);
            PlayerPrefs.SetInt("CompletedMission5Int", 0);
        }
    }

    /// <summary>
    /// Update first advances the two message timers, then shows every panel whose Show flag is set,
    /// then checks each touch against every panel's buttons.
    /// </summary>
    private void Update()
    {
        // Time.deltaTime is scaled by Time.timeScale, so this countdown stalls while a panel holds
        // time at 0. At 60 fps each frame subtracts about 0.0167, so 1.5 seconds takes about 90
        // frames.
        if (StartTextTimer)
        {
            MessageTime -= Time.deltaTime;
        }

        // This check is not gated on StartTextTimer, but MessageTime only drops to zero through
        // the countdown above. Resetting to 1.5 readies the timer for the next save message.
        if (MessageTime <= 0)
        {
            MessageText.enabled = false;
            StartTextTimer = false;
            MessageTime = 1.5f;
        }

        // The same 3-second message serves car purchases, gun purchases and the locked-car notice,
        // whichever text was set last. The text is enabled every frame while the timer runs.
        if (StartBoughtCarTextTimer)
        {
            BoughtCarText.enabled = true;
            BoughtCarTextTime -= Time.deltaTime;
        }

        // Resetting to 3 leaves the next message with its full duration.
        if (BoughtCarTextTime <= 0)
        {
            BoughtCarText.enabled = false;
            StartBoughtCarTextTimer = false;
            BoughtCarTextTime = 3f;
        }

        // Each Show flag is re-applied every frame while it stays true, so a panel stays up and
        // time stays frozen until a touch handler clears the flag.
        if (ShowVideoGameObject)
        {
            WatchVideo.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0;
        }

        if (ShowVideoAmmoGameObject)
        {
            WatchAmmoVideo.SetActive(true);
            AudioListener.pause = true;
            Time.timeScale = 0;
        }

        // The buy panel takes priority: while ShowBuyHouse is set, ShowSaveGame is forced off each
        // frame, so only the buy prompt's flag stays raised until the purchase is answered.
        if (ShowBuyHouse)
        {
            BuyBuilding.SetActive(true);
            ShowSaveGame = false;
            Time.timeScale = 0;
            AudioListener.pause = true;
        }

        if (ShowBuyCar)
        {
            BuyCar.SetActive(true);
            Time.timeScale = 0;
            AudioListener.pause = true;
            CarPriceText.enabled = true;
        }

        // The gun panel reuses CarPriceText, which OnTriggerEnter fills with the gun's price.
        if (ShowBuyGun)
        {
            BuyGun.SetActive(true);
            Time.timeScale = 0;
            AudioListener.pause = true;
            CarPriceText.enabled = true;
        }

        if (ShowSaveGame)
        {
            SaveGame.SetActive(true);
            Time.timeScale = 0;
            AudioListener.pause = true;
        }

        // Every handler is tested for each touch, with no early exit; the zone and Show flags are
        // what keep one tap from acting on the wrong panel.
        for (int f = 0; f < Input.touchCount; f++)
        {
            // The house-buy buttons react on the Ended phase while the save buttons react on
            // Began. A successful buy raises ShowSaveGame, and since that touch's Began phase came
            // in an earlier frame, the same tap cannot also press a save button.
            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingYes.HitTest(Input.GetTouch(f).position) && InHouse1Area
                    && ShowBuyHouse && OwnHouse1 == false)
                {

                    // A purchase needs at least 10000 coins. For example, 12500 coins leaves 2500
                    // after buying.
                    if (GUIControls.TotalCoins >= 10000)
                    {
                        GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                        // Ownership is held only in memory here; it reaches PlayerPrefs when the
                        // save panel raised on the next line is confirmed and SaveGameStats runs.
                        OwnHouse1 = true;
                        ShowSaveGame = true;
                    }

                    // The buy panel closes whether or not the coin check passed.
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingYes.HitTest(Input.GetTouch(f).position) && InHouse2Area
                    && ShowBuyHouse && OwnHouse2 == false)
                {
                    if (GUIControls.TotalCoins >= 10000)
                    {
                        GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                        OwnHouse2 = true;
                        ShowSaveGame = true;
                    }

                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingYes.HitTest(Input.GetTouch(f).position) && InHouse3Area
                    && ShowBuyHouse && OwnHouse3 == false)
                {
                    if (GUIControls.TotalCoins >= 10000)
                    {
                        GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                        OwnHouse3 = true;
                        ShowSaveGame = true;
                    }

                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingYes.HitTest(Input.GetTouch(f).position) && InHouse4Area
                    && ShowBuyHouse && OwnHouse4 == false)
                {
                    if (GUIControls.TotalCoins >= 10000)
                    {
                        GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                        OwnHouse4 = true;
                        ShowSaveGame = true;
                    }

                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingYes.HitTest(Input.GetTouch(f).position) && InHouse5Area
                    && ShowBuyHouse && OwnHouse5 == false)
                {
                    if (GUIControls.TotalCoins >= 10000)
                    {
                        GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                        OwnHouse5 = true;
                        ShowSaveGame = true;
                    }

                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                }
            }

            // Declining clears every house zone flag, so the player has to re-enter a house
            // trigger before any house prompt can act again.
            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingNo.HitTest(Input.GetTouch(f).position) && InHouse1Area
                    && ShowBuyHouse && OwnHouse1 == false)
                {
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    OwnHouse1 = false;

                    // Restores the time scale and audio that Update paused while the panel was
                    // shown.
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }

            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingNo.HitTest(Input.GetTouch(f).position) && InHouse2Area
                    && ShowBuyHouse && OwnHouse2 == false)
                {
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    OwnHouse2 = false;

                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }

            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingNo.HitTest(Input.GetTouch(f).position) && InHouse3Area
                    && ShowBuyHouse && OwnHouse3 == false)
                {
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    OwnHouse3 = false;

                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingNo.HitTest(Input.GetTouch(f).position) && InHouse4Area
                    && ShowBuyHouse && OwnHouse4 == false)
                {
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    OwnHouse4 = false;

                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Ended)
            {
                if (BuyBuildingNo.HitTest(Input.GetTouch(f).position) && InHouse5Area
                    && ShowBuyHouse && OwnHouse5 == false)
                {
                    BuyBuilding.SetActive(false);
                    ShowBuyHouse = false;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    OwnHouse5 = false;

                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }

            // Save Yes is only live in an owned house's zone while the save panel is up.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameYes.HitTest(Input.GetTouch(f).position) && InHouse1Area
                     && ShowSaveGame && OwnHouse1)
                {

                    // Writes the coin total and marks house 1 as the only start house, so the next
                    // Start places the player at House1Start and loads the saved coins and ammo.
                    PlayerPrefs.SetInt("TotalCoins", GUIControls.TotalCoins);
                    PlayerPrefs.SetInt("StartInHouse1", 1);
                    PlayerPrefs.SetInt("StartInHouse2", 0);
                    PlayerPrefs.SetInt("StartInHouse3", 0);
                    PlayerPrefs.SetInt("StartInHouse4", 0);
                    PlayerPrefs.SetInt("StartInHouse5", 0);
                    StartInHouse1 = true;

                    // SaveGameStats writes ammo, ownership and mission progress after the start
                    // keys, so one save records the complete state.
                    SaveGameStats();

                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    // Time is restored a few lines down in the same handler, so the message timer
                    // runs at normal speed and hides the text after 1.5 seconds.
                    MessageText.enabled = true;
                    StartTextTimer = true;

                    MessageText.text = "Game Saved";
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            // Same save sequence for house 2, except that the confirmation message and
            // SavedInHouse2 depend on CompleteMissions.CompletingMission1x.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameYes.HitTest(Input.GetTouch(f).position) && InHouse2Area
                     && ShowSaveGame && OwnHouse2)
                {

                    PlayerPrefs.SetInt("TotalCoins", GUIControls.TotalCoins);
                    PlayerPrefs.SetInt("StartInHouse2", 1);
                    PlayerPrefs.SetInt("StartInHouse1", 0);
                    PlayerPrefs.SetInt("StartInHouse3", 0);
                    PlayerPrefs.SetInt("StartInHouse4", 0);
                    PlayerPrefs.SetInt("StartInHouse5", 0);

                    SaveGameStats();

                    SaveGame.SetActive(false);
                    ShowSaveGame = false;

                    //Dont show text on this game
                    if (CompleteMissions.CompletingMission1x == false)
                    {
                        MessageText.enabled = true;
                        StartTextTimer = true;
                        MessageText.text = "Game Saved";
                    }
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;

                    // SavedInHouse2 is set only on this path, when saving at house 2 while
                    // CompletingMission1x is true.
                    if (CompleteMissions.CompletingMission1x == true)
                    {
                        SavedInHouse2 = true;
                    }
                }
            }

            // Same save sequence for house 3, with StartInHouse3 as the one key set to 1.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameYes.HitTest(Input.GetTouch(f).position) && InHouse3Area
                     && ShowSaveGame && OwnHouse3)
                {

                    PlayerPrefs.SetInt("TotalCoins", GUIControls.TotalCoins);
                    PlayerPrefs.SetInt("StartInHouse3", 1);
                    PlayerPrefs.SetInt("StartInHouse2", 0);
                    PlayerPrefs.SetInt("StartInHouse1", 0);
                    PlayerPrefs.SetInt("StartInHouse4", 0);
                    PlayerPrefs.SetInt("StartInHouse5", 0);

                    SaveGameStats();

                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    MessageText.enabled = true;
                    StartTextTimer = true;

                    MessageText.text = "Game Saved";
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            // Same save sequence for house 4.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameYes.HitTest(Input.GetTouch(f).position) && InHouse4Area
                     && ShowSaveGame && OwnHouse4)
                {

                    PlayerPrefs.SetInt("TotalCoins", GUIControls.TotalCoins);
                    PlayerPrefs.SetInt("StartInHouse4", 1);
                    PlayerPrefs.SetInt("StartInHouse1", 0);
                    PlayerPrefs.SetInt("StartInHouse2", 0);
                    PlayerPrefs.SetInt("StartInHouse3", 0);
                    PlayerPrefs.SetInt("StartInHouse5", 0);

                    SaveGameStats();

                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    MessageText.enabled = true;
                    StartTextTimer = true;

                    MessageText.text = "Game Saved";
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            // Same save sequence for house 5.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameYes.HitTest(Input.GetTouch(f).position) && InHouse5Area
                     && ShowSaveGame && OwnHouse5)
                {

                    PlayerPrefs.SetInt("TotalCoins", GUIControls.TotalCoins);
                    PlayerPrefs.SetInt("StartInHouse5", 1);
                    PlayerPrefs.SetInt("StartInHouse1", 0);
                    PlayerPrefs.SetInt("StartInHouse2", 0);
                    PlayerPrefs.SetInt("StartInHouse3", 0);
                    PlayerPrefs.SetInt("StartInHouse4", 0);

                    SaveGameStats();

                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    MessageText.enabled = true;
                    StartTextTimer = true;

                    MessageText.text = "Game Saved";
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            // Declining a save closes the panel, clears the house zones and resumes play without
            // writing to PlayerPrefs.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameNo.HitTest(Input.GetTouch(f).position) && InHouse1Area
                     && ShowSaveGame && OwnHouse1)
                {
                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameNo.HitTest(Input.GetTouch(f).position) && InHouse2Area
                     && ShowSaveGame && OwnHouse2)
                {
                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameNo.HitTest(Input.GetTouch(f).position) && InHouse3Area
                     && ShowSaveGame && OwnHouse3)
                {
                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameNo.HitTest(Input.GetTouch(f).position) && InHouse4Area
                     && ShowSaveGame && OwnHouse4)
                {
                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (SaveGameNo.HitTest(Input.GetTouch(f).position) && InHouse5Area
                     && ShowSaveGame && OwnHouse5)
                {
                    SaveGame.SetActive(false);
                    ShowSaveGame = false;
                    Time.timeScale = 1;
                    InHouse1Area = false;
                    InHouse2Area = false;
                    InHouse3Area = false;
                    InHouse4Area = false;
                    InHouse5Area = false;
                    AudioListener.pause = false;
                }
            }

            // The !ShowBuyHouse test keeps the video prompt from being answered while a house buy
            // prompt is on screen.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (WatchVideoYes.HitTest(Input.GetTouch(f).position) && !ShowBuyHouse
                     && ShowVideoGameObject)
                {
                    ShowVideoGameObject = false;
                    WatchVideo.SetActive(false);
                    AudioListener.pause = false;

                    // Unlike the No handler below, this path leaves Time.timeScale at 0 and hands
                    // over to RewardedVideo.ShowRewardedAd.
                    RewardedVideo.ShowRewardedAd();
                }
            }

            // Declining the video resumes time and audio.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (WatchVideoNo.HitTest(Input.GetTouch(f).position) && !ShowBuyHouse
                     && ShowVideoGameObject)
                {
                    ShowVideoGameObject = false;
                    WatchVideo.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }
            }

            // Same choice as the video prompt above, for the ammo video panel, with no
            // house-prompt check.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (WatchAmmoVideoYes.HitTest(Input.GetTouch(f).position)
                     && ShowVideoAmmoGameObject)
                {
                    ShowVideoAmmoGameObject = false;
                    WatchAmmoVideo.SetActive(false);
                    AudioListener.pause = false;

                    RewardedVideo.ShowRewardedAd();
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (WatchAmmoVideoNo.HitTest(Input.GetTouch(f).position)
                     && ShowVideoAmmoGameObject)
                {
                    ShowVideoAmmoGameObject = false;
                    WatchAmmoVideo.SetActive(false);
                    AudioListener.pause = false;
                    Time.timeScale = 1;
                }
            }

            // Each car's Yes handler is tied to its zone and to !OwnCar. A purchase sets OwnCar,
            // so the car's stand offers it no more, and records it in BoughtCar as well.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                // All three cars share the BuyCarYes button, so the zone flag set on entry decides
                // which car this tap buys.
                if (BuyCarYes.HitTest(Input.GetTouch(f).position)
                    && InCar1Area && ShowBuyCar && !OwnCar1)
                {
                    // BoughtCar marks the purchase for SaveGameStats. The car stays owned on the
                    // next launch only if the player saves at a house first.
                    BoughtCar1 = true;
                    OwnCar1 = true;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;

                    // Hides this car's pointer and starts the 3-second purchase message.
                    BuyCar1Pointred.SetActive(false);
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                    StartBoughtCarTextTimer = true;

                    Car1.SetActive(true);
                    BoughtCarText.text = "You bought this car.\nYou can now find it outside";

                    // The price was checked when the player entered the zone, and no check is
                    // repeated here. For example, 7000 coins leaves 2000.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 5000;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyCarYes.HitTest(Input.GetTouch(f).position)
                    && InCar2Area && ShowBuyCar && !OwnCar2)
                {
                    BoughtCar2 = true;
                    OwnCar2 = true;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;

                    BuyCar2Pointred.SetActive(false);
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                    StartBoughtCarTextTimer = true;

                    Car2.SetActive(true);
                    BoughtCarText.text = "You bought this car.\nYou can now find it outside";

                    // Car 2 costs 10000; for example, 13000 coins leaves 3000.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 10000;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyCarYes.HitTest(Input.GetTouch(f).position)
                    && InCar3Area && ShowBuyCar && !OwnCar3)
                {
                    BoughtCar3 = true;
                    OwnCar3 = true;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;

                    BuyCar3Pointred.SetActive(false);
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                    StartBoughtCarTextTimer = true;

                    Car3.SetActive(true);
                    BoughtCarText.text = "You bought this car.\nYou can now find it outside";

                    // Car 3 costs 15000; for example, 20000 coins leaves 5000.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 15000;
                }
            }

            // Declining resets this car's BoughtCar flag but not OwnCar, so a car bought earlier
            // stays owned.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyCarNo.HitTest(Input.GetTouch(f).position)
                     && InCar1Area && ShowBuyCar)
                {
                    BoughtCar1 = false;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyCarNo.HitTest(Input.GetTouch(f).position)
                     && InCar2Area && ShowBuyCar)
                {
                    BoughtCar2 = false;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyCarNo.HitTest(Input.GetTouch(f).position)
                     && InCar3Area && ShowBuyCar)
                {
                    BoughtCar3 = false;
                    BuyCar.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyCar = false;
                }
            }

            // Nothing here tests OwnGun1, so the pistol can be bought any number of times, and
            // each buy adds more ammo.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunYes.HitTest(Input.GetTouch(f).position)
                    && InGun1Area && ShowBuyGun)
                {
                    BoughtGun1 = true;
                    OwnGun1 = true;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                    // Gun purchases reuse the car message text and its 3-second timer.
                    StartBoughtCarTextTimer = true;

                    CarPriceText.enabled = false;
                    BoughtCarText.text = "You bought this gun." +
                        "To add ammo buy it again.";

                    ShowGun1 = true;

                    // The pistol costs 1000 and adds 10 rounds and one clip. From a new game's 1
                    // clip and 10 rounds, one purchase gives 2 clips, 20 rounds and 9000 coins.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 1000;
                    GunScript.PistolAmmoCount = GunScript.PistolAmmoCount + 10;
                    GunScript.PistolClipCount = GunScript.PistolClipCount + 1;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunYes.HitTest(Input.GetTouch(f).position)
                    && InGun2Area && ShowBuyGun)
                {
                    BoughtGun2 = true;
                    OwnGun2 = true;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                    StartBoughtCarTextTimer = true;

                    CarPriceText.enabled = false;
                    BoughtCarText.text = "You bought this gun." +
                        "To add ammo buy it again.";

                    ShowGun2 = true;

                    // The AK costs 1500 and adds 30 rounds and one clip per purchase.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 1500;
                    GunScript.AKAmmoCount = GunScript.AKAmmoCount + 30;
                    GunScript.AKClipCount = GunScript.AKClipCount + 1;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunYes.HitTest(Input.GetTouch(f).position)
                    && InGun3Area && ShowBuyGun)
                {
                    BoughtGun3 = true;
                    OwnGun3 = true;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                    StartBoughtCarTextTimer = true;

                    CarPriceText.enabled = false;
                    BoughtCarText.text = "You bought this gun." +
                        "To add ammo buy it again.";

                    ShowGun3 = true;

                    // The M4 costs 1500 and adds 30 rounds and one clip per purchase.
                    GUIControls.TotalCoins = GUIControls.TotalCoins - 1500;
                    GunScript.M4AmmoCount = GunScript.M4AmmoCount + 30;
                    GunScript.M4ClipCount = GunScript.M4ClipCount + 1;
                }
            }

            // Declining clears BoughtGun for the zone but leaves OwnGun and the ammo counts
            // untouched.
            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunNo.HitTest(Input.GetTouch(f).position)
                    && InGun1Area && ShowBuyGun)
                {
                    BoughtGun1 = false;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunNo.HitTest(Input.GetTouch(f).position)
                    && InGun2Area && ShowBuyGun)
                {
                    BoughtGun2 = false;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                }
            }

            if (Input.GetTouch(f).phase == TouchPhase.Began)
            {
                if (BuyGunNo.HitTest(Input.GetTouch(f).position)
                    && InGun3Area && ShowBuyGun)
                {
                    BoughtGun3 = false;
                    BuyGun.SetActive(false);
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    CarPriceText.enabled = false;
                    ShowBuyGun = false;
                }
            }
        }
    }

    /// <summary>
    /// Dispatches on the name of the collider entered; the else-if chain means at most one branch
    /// runs per contact. Each branch sets its zone flag and clears the others in its group, then
    /// raises the prompt Update will show.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // The five house branches share one pattern; only the house number changes.
        if (other.gameObject.name == "House 1")
        {
            InHouse1Area = true;
            InHouse2Area = false;
            InHouse3Area = false;
            InHouse4Area = false;
            InHouse5Area = false;

            // Unowned house: at 10000 coins or more the buy prompt opens, and below that the video
            // prompt opens instead. For example, 9999 coins gets the video prompt. The two coin
            // tests are complementary, so exactly one fires.
            if (OwnHouse1 == false)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyHouse = true;
                    ShowSaveGame = false;
                }

                // Time is frozen right away here; Update would also freeze it on the next frame
                // because ShowVideoGameObject is set.
                if (GUIControls.TotalCoins < 10000)
                {
                    ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }

            // An owned house offers saving instead of buying.
            if (OwnHouse1 == true)
            {
                ShowSaveGame = true;
                ShowBuyHouse = false;
            }
        }

        else if (other.gameObject.name == "House 2")
        {
            // House 2 follows the same buy, video or save choice as house 1.
            InHouse2Area = true;
            InHouse1Area = false;
            InHouse3Area = false;
            InHouse4Area = false;
            InHouse5Area = false;

            if (OwnHouse2 == false)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyHouse = true;
                    ShowSaveGame = false;
                }

                if (GUIControls.TotalCoins < 10000)
                {
                    ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }

            if (OwnHouse2 == true)
            {
                ShowSaveGame = true;
                ShowBuyHouse = false;
            }
        }

        else if (other.gameObject.name == "House 3")
        {
            // House 3 follows the same pattern.
            InHouse3Area = true;
            InHouse1Area = false;
            InHouse2Area = false;
            InHouse4Area = false;
            InHouse5Area = false;

            if (OwnHouse3 == false)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyHouse = true;
                    ShowSaveGame = false;
                }

                if (GUIControls.TotalCoins < 10000)
                {
                    ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }

            if (OwnHouse3 == true)
            {
                ShowSaveGame = true;
                ShowBuyHouse = false;
            }
        }

        else if (other.gameObject.name == "House 4")
        {
            // House 4 follows the same pattern.
            InHouse4Area = true;
            InHouse1Area = false;
            InHouse2Area = false;
            InHouse3Area = false;
            InHouse5Area = false;

            if (OwnHouse4 == false)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyHouse = true;
                    ShowSaveGame = false;
                }

                if (GUIControls.TotalCoins < 10000)
                {
                    ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }

            if (OwnHouse4 == true)
            {
                ShowSaveGame = true;
                ShowBuyHouse = false;
            }
        }

        else if (other.gameObject.name == "House 5")
        {
            // House 5 follows the same pattern.
            InHouse5Area = true;
            InHouse1Area = false;
            InHouse2Area = false;
            InHouse3Area = false;
            InHouse4Area = false;

            if (OwnHouse5 == false)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyHouse = true;
                    ShowSaveGame = false;
                }

                if (GUIControls.TotalCoins < 10000)
                {
                    ShowVideoGameObject = true;
                    Time.timeScale = 0;
                }
            }

            if (OwnHouse5 == true)
            {
                ShowSaveGame = true;
                ShowBuyHouse = false;
            }
        }

        else if (other.gameObject.name == "BuyCar1" && !OwnCar1)
        {
            // This branch is only reached while car 1 is unowned. Below 5000 coins the video
            // prompt opens instead of the buy prompt.
            InCar1Area = true;
            InCar2Area = false;
            InCar3Area = false;

            if (GUIControls.TotalCoins >= 5000)
            {
                ShowBuyCar = true;
                // The price shown on the car panel is set here, when the zone is entered, not when
                // the panel opens.
                CarPriceText.text = "$5000?";
            }

            if (GUIControls.TotalCoins < 5000)
            {
                ShowBuyCar = false;
                ShowVideoGameObject = true;
            }
        }

        else if (other.gameObject.name == "BuyCar2" && !OwnCar2)
        {
            // Car 2 is only offered once all five houses are owned, and then needs 10000 coins.
            InCar2Area = true;
            InCar1Area = false;
            InCar3Area = false;

            if (OwnHouse1 && OwnHouse2 && OwnHouse3 && OwnHouse4 && OwnHouse5)
            {
                if (GUIControls.TotalCoins >= 10000)
                {
                    ShowBuyCar = true;
                    CarPriceText.text = "$10000?";
                }

                if (GUIControls.TotalCoins < 10000)
                {
                    ShowBuyCar = false;
                    ShowVideoGameObject = true;
                }
            }

            // This test is the negation of the one above, so a player missing any house sees the
            // unlock notice through the 3-second message timer and no buy prompt.
            if (!OwnHouse1 || !OwnHouse2 || !OwnHouse3 || !OwnHouse4 || !OwnHouse5)
            {
                StartBoughtCarTextTimer = true;
                BoughtCarText.text = "You need to find and buy all the buildings in the" +
                    " city to unlock this car.";
            }
        }

        else if (other.gameObject.name == "BuyCar3" && !OwnCar3)
        {
            // Car 3 uses the same all-houses gate as car 2, with a 15000 price.
            InCar3Area = true;
            InCar2Area = false;
            InCar1Area = false;
            if (OwnHouse1 && OwnHouse2 && OwnHouse3 && OwnHouse4 && OwnHouse5)
            {
                if (GUIControls.TotalCoins >= 15000)
                {
                    ShowBuyCar = true;
                    CarPriceText.text = "$15000?";
                }

                if (GUIControls.TotalCoins < 15000)
                {
                    ShowBuyCar = false;
                    ShowVideoGameObject = true;
                }
            }

            if (!OwnHouse1 || !OwnHouse2 || !OwnHouse3 || !OwnHouse4 || !OwnHouse5)
            {
                StartBoughtCarTextTimer = true;
                BoughtCarText.text = "You need to find and buy all the buildings in the" +
                    " city to unlock this car.";
            }
        }

        else if (other.gameObject.name == "GarageExit")
        {
            // Moves PlayerG to the cached exit position and clears GarageScript's entered flag.
            PlayerG.transform.position = GarageExitPositionV3;
            GarageScript.EnteredGarage = false;
        }

        else if (other.gameObject.name == "BuyGun1")
        {
            // Gun zones do not check ownership, so the prompt opens on every visit that has enough
            // coins. The pistol needs 1000.
            InGun1Area = true;
            InGun2Area = false;
            InGun3Area = false;

            if (GUIControls.TotalCoins >= 1000)
            {
                ShowBuyGun = true;
                CarPriceText.text = "$1000?";
            }

            if (GUIControls.TotalCoins < 1000)
            {
                ShowBuyGun = false;
                ShowVideoGameObject = true;
            }
        }

        else if (other.gameObject.name == "BuyGun2")
        {
            // The AK zone needs 1500 coins.
            InGun2Area = true;
            InGun1Area = false;
            InGun3Area = false;

            if (GUIControls.TotalCoins >= 1500)
            {
                ShowBuyGun = true;
                CarPriceText.text = "$1500?";
            }

            if (GUIControls.TotalCoins < 1500)
            {
                ShowBuyGun = false;
                ShowVideoGameObject = true;
            }
        }

        else if (other.gameObject.name == "BuyGun3")
        {
            // The M4 zone needs 1500 coins.
            InGun3Area = true;
            InGun2Area = false;
            InGun1Area = false;

            if (GUIControls.TotalCoins >= 1500)
            {
                ShowBuyGun = true;
                CarPriceText.text = "$1500?";
            }

            if (GUIControls.TotalCoins < 1500)
            {
                ShowBuyGun = false;
                ShowVideoGameObject = true;
            }
        }

        else if (other.gameObject.name == "GunStoreExit")
        {
            // Moves PlayerG to the gun store exit and clears GunStoreScript's entered flag.
            PlayerG.transform.position = GunStoreExitPositionV3;
            GunStoreScript.EnteredGunStore = false;
        }
    }

    /// <summary>
    /// Called only from the five save handlers, after they write the coin total and start-house
    /// keys.
    /// </summary>
    private void SaveGameStats()
    {
        // The pistol, AK and M4 counts are written here; Start reads them back.
        PlayerPrefs.SetInt("PistolAmmoCountInt", GunScript.PistolAmmoCount);
        PlayerPrefs.SetInt("PistolClipCountInt", GunScript.PistolClipCount);
        PlayerPrefs.SetInt("AKAmmoCountInt", GunScript.AKAmmoCount);
        PlayerPrefs.SetInt("AKClipCountInt", GunScript.AKClipCount);
        PlayerPrefs.SetInt("M4AmmoCountInt", GunScript.M4AmmoCount);
        PlayerPrefs.SetInt("M4ClipCountInt", GunScript.M4ClipCount);

        // Ownership keys are only ever written as 1 here, never 0, so a saved ownership stays set
        // until Start's new-game branch zeroes it. That branch zeroes only the house keys.
        if (OwnHouse1)
        {
            PlayerPrefs.SetInt("OwnHouse1", 1);
        }

        if (OwnHouse2)
        {
            PlayerPrefs.SetInt("OwnHouse2", 1);
        }

        if (OwnHouse3)
        {
            PlayerPrefs.SetInt("OwnHouse3", 1);
        }

        if (OwnHouse4)
        {
            PlayerPrefs.SetInt("OwnHouse4", 1);
        }

        if (OwnHouse5)
        {
            PlayerPrefs.SetInt("OwnHouse5", 1);
        }

        // Cars are persisted from the session purchase flags (BoughtCar), guns from OwnGun, which
        // a purchase sets. The Own flags are what Start reads back on the next launch.
        if (BoughtCar1)
        {
            PlayerPrefs.SetInt("OwnCar1", 1);
        }

        if (BoughtCar2)
        {
            PlayerPrefs.SetInt("OwnCar2", 1);
        }

        if (BoughtCar3)
        {
            PlayerPrefs.SetInt("OwnCar3", 1);
        }

        // Guns are persisted from OwnGun, which a gun purchase sets in the same handler that adds
        // ammo.
        if (OwnGun1)
        {
            PlayerPrefs.SetInt("OwnGun1", 1);
        }

        if (OwnGun2)
        {
            PlayerPrefs.SetInt("OwnGun2", 1);
        }

        if (OwnGun3)
        {
            PlayerPrefs.SetInt("OwnGun3", 1);
        }

        // Each completed mission flag on CompleteMissions is persisted as 1; flags that are still
        // false write nothing, so the stored values are left as they were.
        if (CompleteMissions.CompletedMission1)
        {
            PlayerPrefs.SetInt("CompletedMission1Int", 1);
        }

        if (CompleteMissions.CompletedMission1x)
        {
            PlayerPrefs.SetInt("CompletedMission1xInt", 1);
        }

        if (CompleteMissions.CompletedMission2)
        {
            PlayerPrefs.SetInt("CompletedMission2Int", 1);
        }

        if (CompleteMissions.CompletedMission2x)
        {
            PlayerPrefs.SetInt("CompletedMission2xInt", 1);
        }

        if (CompleteMissions.CompletedMission3x)
        {
            PlayerPrefs.SetInt("CompletedMission3xInt", 1);
        }

        if (CompleteMissions.CompletedMission3)
        {
            PlayerPrefs.SetInt("CompletedMission3Int", 1);
        }

        if (CompleteMissions.CompletedMission4)
        {
            PlayerPrefs.SetInt("CompletedMission4Int", 1);
        }

        if (CompleteMissions.CompletedMission5)
        {
            PlayerPrefs.SetInt("CompletedMission5Int", 1);
        }

        if (CompleteMissions.CompletedMission1x1)
        {
            PlayerPrefs.SetInt("CompletedMission1x1Int", 1);
        }

        if (CompleteMissions.CompletedMission10)
        {
            PlayerPrefs.SetInt("CompletedMission10Int", 1);
        }
    }

    /// <summary>
    /// World positions cached from the markers in Start; as statics, any class can read them.
    /// </summary>
    public static Vector3 House1Start;
    public static Vector3 House2Start;
    public static Vector3 House3Start;
    public static Vector3 House4Start;
    public static Vector3 House5Start;
    public static Vector3 GarageExitPositionV3;
    public static Vector3 GunStoreExitPositionV3;

    /// <summary>
    /// Inspector-assigned markers whose positions Start copies into the static Vector3 fields
    /// above.
    /// </summary>
    public GameObject House1StartPosition;
    public GameObject House2StartPosition;
    public GameObject House3StartPosition;
    public GameObject House4StartPosition;
    public GameObject House5StartPosition;
    public GameObject GarageExitPosition;
    public GameObject GunStoreExitPosition;

    /// <summary>
    /// Raw PlayerPrefs values read in Start; 1 means set, and 0 (also returned for a missing key)
    /// means not set.
    /// </summary>
    public static int StartInHouse1Int;
    public static int StartInHouse2Int;
    public static int StartInHouse3Int;
    public static int StartInHouse4Int;
    public static int StartInHouse5Int;

    public static int OwnHouse1Int;
    public static int OwnHouse2Int;
    public static int OwnHouse3Int;
    public static int OwnHouse4Int;
    public static int OwnHouse5Int;

    public static int OwnCar1Int;
    public static int OwnCar2Int;
    public static int OwnCar3Int;

    public static int OwnGun1Int;
    public static int OwnGun2Int;
    public static int OwnGun3Int;

    /// <summary>
    /// In-memory house ownership; a purchase sets it and SaveGameStats persists it.
    /// </summary>
    public static bool OwnHouse1;
    public static bool OwnHouse2;
    public static bool OwnHouse3;
    public static bool OwnHouse4;
    public static bool OwnHouse5;

    public static bool BoughtCar1;
    public static bool BoughtCar2;
    public static bool BoughtCar3;

    /// <summary>
    /// Set by a gun purchase and cleared by that zone's No button.
    /// </summary>
    public static bool BoughtGun1;
    public static bool BoughtGun2;
    public static bool BoughtGun3;

    /// <summary>
    /// Set to true by a gun purchase; this class never clears these.
    /// </summary>
    public static bool ShowGun1;
    public static bool ShowGun2;
    public static bool ShowGun3;

    /// <summary>
    /// In-memory car ownership. It gates the car triggers and Yes handlers, so an owned car's zone
    /// offers nothing.
    /// </summary>
    public static bool OwnCar1;
    public static bool OwnCar2;
    public static bool OwnCar3;

    public static bool OwnGun1;
    public static bool OwnGun2;
    public static bool OwnGun3;

    /// <summary>
    /// Loaded from the StartInHouse keys; any of them being true makes Start load saved coins and
    /// ammo.
    /// </summary>
    public static bool StartInHouse1;
    public static bool StartInHouse2;
    public static bool StartInHouse3;
    public static bool StartInHouse4;
    public static bool StartInHouse5;

    /// <summary>
    /// House zone flags; OnTriggerEnter sets one and clears the other four, and most house handlers
    /// clear all five when their panel closes.
    /// </summary>
    public static bool InHouse1Area;
    public static bool InHouse2Area;
    public static bool InHouse3Area;
    public static bool InHouse4Area;
    public static bool InHouse5Area;

    /// <summary>
    /// Car zone flags, kept one-hot by the car branches of OnTriggerEnter.
    /// </summary>
    public static bool InCar1Area;
    public static bool InCar2Area;
    public static bool InCar3Area;

    /// <summary>
    /// Gun zone flags, kept one-hot by the gun branches of OnTriggerEnter.
    /// </summary>
    public static bool InGun1Area;
    public static bool InGun2Area;
    public static bool InGun3Area;

    /// <summary>
    /// Panel requests: OnTriggerEnter and the buy handlers raise them, Update shows the matching
    /// panel while they hold, and the Yes and No handlers clear them.
    /// </summary>
    public static bool ShowBuyHouse;
    public static bool ShowSaveGame;
    public static bool ShowVideoGameObject;
    public static bool ShowVideoAmmoGameObject;
    public static bool ShowBuyCar;
    public static bool ShowBuyGun;

    /// <summary>
    /// Panel roots that Update activates from the Show flags and the touch handlers deactivate.
    /// </summary>
    public GameObject BuyBuilding;
    public GameObject SaveGame;
    public GameObject WatchVideo;
    public GameObject WatchAmmoVideo;
    public GameObject BuyCar;
    public GameObject BuyGun;

    /// <summary>
    /// Message texts: CarPriceText holds the current car or gun price, BoughtCarText holds
    /// whichever purchase or unlock notice was set last.
    /// </summary>
    public Text MessageText;
    public Text CarPriceText;
    public Text BoughtCarText;

    /// <summary>
    /// Legacy GUITexture buttons; HitTest checks a touch's screen position against each texture's
    /// screen rectangle.
    /// </summary>
    public GUITexture BuyBuildingYes;
    public GUITexture BuyBuildingNo;

    public GUITexture SaveGameYes;
    public GUITexture SaveGameNo;

    public GUITexture WatchVideoYes;
    public GUITexture WatchVideoNo;

    public GUITexture WatchAmmoVideoYes;
    public GUITexture WatchAmmoVideoNo;

    public GUITexture BuyCarYes;
    public GUITexture BuyCarNo;

    public GUITexture BuyGunYes;
    public GUITexture BuyGunNo;

    /// <summary>
    /// While true, Update counts MessageTime down; Update clears it when the message hides.
    /// </summary>
    public static bool StartTextTimer;

    /// <summary>
    /// Seconds left on the purchase or unlock message; Update resets it to 3 when it runs out.
    /// </summary>
    public static float BoughtCarTextTime = 3;
    public static bool StartBoughtCarTextTimer;

    public static float ButtonTimer = 3;
    public static bool CanClickOnButtons = true;

    public static bool SavedInHouse2;

    public static bool StartButtonTimer;
}
