/*
 * Runs a ten-step mission chain from a single trigger marker. Walking into the marker on foot
 * picks the first unfinished mission, starts a timer and shows its title. Update then steers a 3D
 * arrow toward each goal, watches flags set by other scripts (ObjectPickup, GUIControls,
 * SaveGameScript, CarEnterExit and others) to detect progress, pays rewards, and ends or fails the
 * mission. Progress lives in public static booleans, so other scripts read and write the same
 * state and every instance shares it. Start must run first: it loads completion ints from
 * PlayerPrefs into those statics and clears leftover in-progress flags. Three countdowns (message
 * text, mission time, completion text) tick in Update and reset at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompleteMissions : MonoBehaviour
{

    /// <summary>
    /// Loads saved progress, sets up the scene objects that depend on it, and shows a one-time
    /// hint. PlayerPrefs.GetInt returns 0 for a missing key, so a mission that was never saved
    /// counts as not completed.
    /// </summary>
    void Start()
    {

        CompletedMission1Int = PlayerPrefs.GetInt("CompletedMission1Int");
        CompletedMission2Int = PlayerPrefs.GetInt("CompletedMission2Int");
        CompletedMission3Int = PlayerPrefs.GetInt("CompletedMission3Int");
        CompletedMission4Int = PlayerPrefs.GetInt("CompletedMission4Int");
        CompletedMission5Int = PlayerPrefs.GetInt("CompletedMission5Int");
        CompletedMission1xInt = PlayerPrefs.GetInt("CompletedMission1xInt");
        CompletedMission2xInt = PlayerPrefs.GetInt("CompletedMission2xInt");
        CompletedMission3xInt = PlayerPrefs.GetInt("CompletedMission3xInt");
        CompletedMission1x1Int = PlayerPrefs.GetInt("CompletedMission1x1Int");
        CompletedMission10Int = PlayerPrefs.GetInt("CompletedMission10Int");

        ShownMissionsTextInt = PlayerPrefs.GetInt("ShownMissionsTextInt");

        // Only a stored value of exactly 1 marks a mission done. These blocks only ever set flags
        // to true, so a static flag already true from earlier in the same run stays true even when
        // its saved int is 0.
        if (CompletedMission1Int == 1)
        {

            CompletedMission1 = true;

        }
        if (CompletedMission2Int == 1)
        {

            CompletedMission2 = true;

        }
        if (CompletedMission3Int == 1)
        {

            CompletedMission3 = true;

        }
        if (CompletedMission4Int == 1)
        {

            CompletedMission4 = true;

        }
        if (CompletedMission5Int == 1)
        {

            CompletedMission5 = true;
            // Once the last mission in the chain is done, the marker's MissionPoint is hidden on
            // load.
            MissionPoint.gameObject.SetActive(false);
        }

        if (CompletedMission1xInt == 1)
        {

            CompletedMission1x = true;

        }
        if (CompletedMission2xInt== 1)
        {

            CompletedMission2x = true;

        }

        if (CompletedMission3xInt== 1)
        {
            CompletedMission3x = true;
        }

        if (CompletedMission1x1Int== 1)
        {
            CompletedMission1x1 = true;
        }

        if (CompletedMission10Int== 1)
        {

            CompletedMission10 = true;

        }

        
        // The buggy exists in the world on load only after its mission is done; during that
        // mission OnTriggerEnter switches it on.
        if (CompletedMission4)
        {

            Buggy.gameObject.SetActive(true);                   

        }
        else
        {

            Buggy.gameObject.SetActive(false);
        }

        
        // Reads as "mission 1 not completed". The arrow is shown at startup only for a new player,
        // and Update aims it at the marker.
        if (!CompletedMission1 == true)
        {
            Arrow.SetActive(true);


        }
        else
        {
            Arrow.SetActive(false);
        }

        
       

        // First-run hint, shown once per save because the int is written as 1 right away. The two
        // static flags also stop it from showing twice in the same run. TextCountdown of 3 keeps
        // it on screen for three seconds of Update ticks.
        if (ShownMissionsTextInt == 0 && !ShownMissionsText && !ShowMissionsText)
        {
            ShowMissionsText = true;
            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Enter the red marker to start completing missions";
            ObjectPickup.StartPickupCountdown = false;
            TextCountdown = 3.0f;
            ShownMissionsText = true;
            PlayerPrefs.SetInt("ShownMissionsTextInt", 1);
        }
        

        // In-progress flags are static and could hold values from an earlier scene load, so they
        // are cleared and no mission counts as running when the scene starts. MissionsCompleting
        // itself is not reset here.
        CompletingMission1 = false;
        CompletingMission2 = false;
        CompletingMission3 = false;
        CompletingMission4 = false;
        CompletingMission5 = false;
        CompletingMission1x = false;
        CompletingMission2x = false;
        CompletingMission3x = false;
        CompletingMission1x1 = false;
        CompletingMission10 = false;

        TimeLeftText.enabled = false;

        // The helicopter mission's objects stay hidden until OnTriggerEnter starts that mission.
        Mission10.SetActive(false);

                                  
    }



    /// <summary>
    /// True while any mission is running. OnTriggerEnter refuses to start another while it is set,
    /// and the arrow targeting, marker hiding and time-out failure in Update all depend on it.
    /// </summary>
    static public bool MissionsCompleting = false;

    /// <summary>
    /// Countdown switches and status flags shared with other scripts. StartCountdown ticks
    /// TextCountdown, StartMissionCountdown ticks MissionTime, and StartCompletionCountdown ticks
    /// CompletionCountdown.
    /// </summary>
    static public bool StartCountdown, StartMissionCountdown, StartCompletionCountdown, MissionCompleted, GameOver, ShowMissionsText;
    /// <summary>
    /// Seconds the current message stays on screen. When it reaches zero, Update hides GameText and
    /// resets this to 4.
    /// </summary>
    public float TextCountdown = 4f;
    /// <summary>
    /// Seconds left in the running mission; at zero, with a mission running, the mission fails.
    /// Completion and failure set it back to 300, and the helicopter mission starts at 400.
    /// </summary>
    public float MissionTime = 300f;
    /// <summary>
    /// Seconds the completion or failure text stays up before Update hides it and resets this to 3.
    /// </summary>
    public float CompletionCountdown = 3.0f;

    public Text GameText, TimeLeftText;


    public TextAnchor Alignment;

    public GameObject Arrow;

    /// <summary>
    /// Cameras the arrow can be parented under, one per way the player can move. Update picks the
    /// one matching the current GUIControls mode.
    /// </summary>
    public Transform PlayerCamera, TruckCamera, BuggyCamera, AICamera1, AICamera2, AICamera3, AICamera4, AICamera5,
    AICamera6, AICamera7, AICamera8, AICamera9, AICamera10, AICamera11, AICamera12, AICamera13, AICamera14, AICamera15,
    AICamera16, AICamera17, HelicopterCamera;

    /// <summary>
    /// One in-progress flag per mission. The numbers shown on screen differ from the names:
    /// Mission1 is shown as mission 1, 1x as 2, 1x1 as 3, 2x as 4, 3x as 5, 2 as 6, 3 as 7, 10 as
    /// 8, 4 as 9 and 5 as 10.
    /// </summary>
    static public bool CompletingMission1, CompletingMission2, CompletingMission3, CompletingMission4, CompletingMission5, CompletingMission1x,
    CompletingMission2x, CompletingMission3x, CompletingMission1x1, CompletingMission10;

    /// <summary>
    /// Completed flag per mission; OnTriggerEnter reads these to choose the next mission.
    /// ShownMissionsText marks the first-run hint as already shown.
    /// </summary>
    static public bool CompletedMission1, CompletedMission2, CompletedMission3, CompletedMission4, CompletedMission5, CompletedMission1x, CompletedMission2x, CompletedMission3x, CompletedMission1x1,
    CompletedMission10, ShownMissionsText;

    public GameObject Mission1;

    public Transform Mission1Box, Mission1PointRed, MissionPoint, FinishPoint;

    static public bool DrivingPoliceCar;

    public Transform PoliceCar;

    public Transform Person, Mission3FinishPoint;

    public GameObject Mission3PickUpPoint;

    public Transform Buggy;

    public Transform Mission4FinishPoint;

    static public bool EnteredBuggy;

    public GameObject StartBuggy;

    public Transform Mission5Satchel, Mission5Car;

    public GameObject Mission5PickUpPoint;

    public GameObject Mission5BombInHand, Mission5Bomb, Mission5Fire;

    public GUITexture BlowBomb;

    /// <summary>
    /// SetBomb is set by a tap on the bomb button. BlowUpCar is set by a tap made after that from
    /// outside CarEnterExit's danger zone, and it ends mission 5.
    /// </summary>
    static public bool SetBomb, BlowUpCar;

    public Material CarBlownMaterial;

    public Transform House, GarageEnter, GarageExit, BuyCar1, Mission7Car, StuntEnter, Mission8Stunt;

    public GameObject Mission8Car;

    public Transform WeaponShopEnter, WeaponShopM4;

    public GameObject Mission10;

    public Transform Helicopter;

    public GameObject Mission10PickupPoint1, Mission10PickUpPoint2, Mission10PickUpPoint3, Mission10FinishPoint;

    /// <summary>
    /// True whenever the player drives a ground vehicle; Update recomputes it each frame. Missions
    /// start only when it is false.
    /// </summary>
    static public bool DrivingAnyCar;

    /// <summary>
    /// Hold the PlayerPrefs ints read in Start, where 1 means completed or shown.
    /// </summary>
    static public int CompletedMission1Int, CompletedMission2Int, CompletedMission3Int, CompletedMission4Int,
    CompletedMission5Int, CompletedMission1xInt, CompletedMission2xInt, CompletedMission3xInt, CompletedMission1x1Int, CompletedMission10Int, ShownMissionsTextInt;

    /// <summary>
    /// Runs each frame in a fixed order: key shortcuts, bomb touch input, arrow placement, arrow
    /// targeting, countdown ticks, then the checks that complete or fail missions. Several blocks
    /// can set the arrow direction or the text in one frame, and the last one to run wins.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.R))
        {
            CompletedMission1 = true;
            CompletedMission1x = true;
            CompletedMission1x1 = true;
            CompletedMission2 = true;
            CompletedMission2x = true;
            CompletedMission3 = true;
            CompletedMission3x = true;
            CompletedMission10 = false;
        }

        if (Input.GetKeyDown(KeyCode.T))
        {

            CompletedMission1x = true;
        }

        if (Input.GetKeyDown(KeyCode.Y))
        {
            CompletedMission2 = true;
        }

        if (Input.GetKeyDown(KeyCode.U))
        {
            CompletedMission2x = true;

        }

        if (Input.GetKeyDown(KeyCode.I))
        {

            CompletedMission3x = true;
        }

        // Default target while mission 1 is not done is the marker. Mission-specific LookAt calls
        // later in the frame override it.
        if (!CompletedMission1 == true)
        {
            Arrow.transform.LookAt(MissionPoint);
        }

        
        // Touch input only matters during mission 5. Both checks run on the same touch. A tap on
        // the button sets SetBomb, and then, with SetBomb true and the player outside the danger
        // zone, the second check detonates. So a tap that sets the bomb from outside the danger
        // zone also blows the car up.
        int TouchCount = Input.touchCount;


        for (int i = 0; i < TouchCount; i++)
        {
            if (CompletingMission5)
            {

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {

                    if (BlowBomb.HitTest(Input.GetTouch(i).position) && !BlowUpCar)
                    {

                        SetBomb = true;

                    }

                }

                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {

                    if (BlowBomb.HitTest(Input.GetTouch(i).position) && SetBomb)
                    {

                        if (!CarEnterExit.InDangerZone)

                        {

                            // Detonation shows the blast objects, swaps the car's material and
                            // disables the button. The BlowUpCar check later in this Update then
                            // completes mission 5.
                            BlowUpCar = true;

                            Mission5Bomb.SetActive(true);
                            Mission5Fire.SetActive(true);
                            Mission5Car.GetComponentInChildren<MeshRenderer>().material = CarBlownMaterial;
                            BlowBomb.enabled = false;


                        }
                    }

                }

            }

        }

        

        // Parents the arrow to the active camera at a fixed local offset so it stays in view. If
        // several GUIControls mode flags are true, the later block in this list wins.
        // DrivingAnyCar becomes false on foot and true in each car; flying the helicopter leaves
        // it unchanged.
        if (GUIControls.PlayerControlling)
        {
            Arrow.gameObject.transform.parent = PlayerCamera;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.5f, 1);
            DrivingAnyCar = false;
        }

        if (GUIControls.DrivingTruck)
        {
            Arrow.gameObject.transform.parent = TruckCamera;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 1, 2);
            DrivingAnyCar = true;
        }


        if (GUIControls.DrivingBuggy)
        {
            Arrow.gameObject.transform.parent = BuggyCamera;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.25f, 0.5f);
            DrivingAnyCar = true;
        }


        if (GUIControls.DrivingCar1)
        {
            Arrow.gameObject.transform.parent = AICamera1;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar2)
        {
            Arrow.gameObject.transform.parent = AICamera2;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar3)
        {
            Arrow.gameObject.transform.parent = AICamera3;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.25f, 0.5f);
            DrivingAnyCar = true;
            // DrivingPoliceCar follows DrivingCar3 exactly: it is set here and cleared by the next
            // block whenever DrivingCar3 is false.
            DrivingPoliceCar = true;
        }

        if (!GUIControls.DrivingCar3)
        {
            DrivingPoliceCar = false;
        }


        if (GUIControls.DrivingCar4)
        {
            Arrow.gameObject.transform.parent = AICamera4;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.45f, 0.85f);
            DrivingAnyCar = true;
        }


        if (GUIControls.DrivingCar5)
        {
            Arrow.gameObject.transform.parent = AICamera5;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.25f, 0.45f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar6)
        {
            Arrow.gameObject.transform.parent = AICamera6;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.25f, 0.5f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar7)
        {
            Arrow.gameObject.transform.parent = AICamera7;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar8)
        {
            Arrow.gameObject.transform.parent = AICamera8;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }
        if (GUIControls.DrivingCar9)
        {
            Arrow.gameObject.transform.parent = AICamera9;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar10)
        {
            Arrow.gameObject.transform.parent = AICamera10;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar11)
        {
            Arrow.gameObject.transform.parent = AICamera11;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar12)
        {
            Arrow.gameObject.transform.parent = AICamera12;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar13)
        {
            Arrow.gameObject.transform.parent = AICamera13;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar14)
        {
            Arrow.gameObject.transform.parent = AICamera14;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar15)
        {
            Arrow.gameObject.transform.parent = AICamera15;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar16)
        {
            Arrow.gameObject.transform.parent = AICamera16;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.DrivingCar17)
        {
            Arrow.gameObject.transform.parent = AICamera17;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.3f, 0.55f);
            DrivingAnyCar = true;
        }

        if (GUIControls.FlyingHelicopter)
        {
            Arrow.gameObject.transform.parent = HelicopterCamera;
            Arrow.gameObject.transform.localPosition = new Vector3(0, 0.09f, 0.19f);
        }

      
        

        // Aims the arrow at the next goal of whichever mission is running. For each mission, the
        // pickup, vehicle or building flags from other scripts pick out a single step.
        if (MissionsCompleting)
        {
            GameText.alignment = TextAnchor.MiddleCenter;

            // Mission 1 points to the box until it is picked up; after that, a block further down
            // points to FinishPoint.
            if (CompletingMission1 && !ObjectPickup.ObjectPickedUp)
            {

                Arrow.transform.LookAt(Mission1Box);

            }

            // Police car mission points to the police car until the player drives it; the
            // CompletingMission2 block near the end then points to FinishPoint.
            if (CompletingMission2 && !GUIControls.DrivingCar3)
            {

                Arrow.transform.LookAt(PoliceCar);

            }

            if (CompletingMission3 && !ObjectPickup.PickedUpPerson)
            {

                Arrow.transform.LookAt(Person);

            }
            // Mission 3 reveals its finish point only once the person is picked up.
            if (CompletingMission3 && ObjectPickup.PickedUpPerson)
            {

                Mission3FinishPoint.gameObject.SetActive(true);

                Arrow.transform.LookAt(Mission3FinishPoint);

            }

            // Buggy mission points to the buggy until the player drives it, then reveals
            // Mission4FinishPoint and points to it.
            if (CompletingMission4 && !GUIControls.DrivingBuggy)
            {

                Arrow.transform.LookAt(Buggy.transform);

            }

            if (CompletingMission4 && GUIControls.DrivingBuggy)
            {

                Mission4FinishPoint.gameObject.SetActive(true);

                Arrow.transform.LookAt(Mission4FinishPoint);

            }

            // Bomb mission points to the satchel until the bomb is picked up, then to the car.
            if (CompletingMission5 && !ObjectPickup.PickedUpBomb)
            {
                Arrow.transform.LookAt(Mission5Satchel);
            }

            if (CompletingMission5 && ObjectPickup.PickedUpBomb)
            {
                Arrow.transform.LookAt(Mission5Car);
            }


            // start mission 1x

            if (CompletingMission1x && !SaveGameScript.SavedInHouse2)
            {

                Arrow.transform.LookAt(House.transform);

            }

            // Car-buying mission: the four combinations of garage-entered and car-bought select,
            // in order, the garage entrance, the car to buy, the garage exit, and finally
            // Mission7Car once the player is outside with the car bought.
            if (CompletingMission2x && !GarageScript.EnteredGarage && !SaveGameScript.BoughtCar1)
            {

                Arrow.transform.LookAt(GarageEnter);
            }

            if (CompletingMission2x && GarageScript.EnteredGarage && !SaveGameScript.BoughtCar1)
            {

                Arrow.transform.LookAt(BuyCar1);


            }

            if (CompletingMission2x && GarageScript.EnteredGarage && SaveGameScript.BoughtCar1)
            {
                Arrow.transform.LookAt(GarageExit);
            }

            if (CompletingMission2x && !GarageScript.EnteredGarage && SaveGameScript.BoughtCar1)
            {



                Arrow.transform.LookAt(Mission7Car);

            }


            // Stunt mission: before paying and while not in car 15, the arrow points to
            // Mission7Car, or to Mission8Car once Bullet.Car17Exploded is set. In car 15 it points
            // to the stunt entrance, and after paying it points to the stunt itself.
            if (CompletingMission3x && !GUIControls.DrivingCar15 && !StuntsPay.Entered && !Bullet.Car17Exploded)
            {

                Arrow.transform.LookAt(Mission7Car);

            }
            else if (CompletingMission3x && !GUIControls.DrivingCar15 && !StuntsPay.Entered && Bullet.Car17Exploded)
            {

                Arrow.transform.LookAt(Mission8Car.transform);

            }

            if (CompletingMission3x && GUIControls.DrivingCar15 && !StuntsPay.Entered)
            {

                Arrow.transform.LookAt(StuntEnter);


            }


            if (CompletingMission3x && GUIControls.DrivingCar15 && StuntsPay.Entered)
            {

                Arrow.transform.LookAt(Mission8Stunt);

            }


            // Gun mission points to the shop entrance until the player is inside, then to the M4.
            if (CompletingMission1x1 && !GunStoreScript.EnteredGunStore)
            {

                Arrow.transform.LookAt(WeaponShopEnter);

            }

            if (CompletingMission1x1 && GunStoreScript.EnteredGunStore)
            {
                Arrow.transform.LookAt(WeaponShopM4);
            }


            // Helicopter mission points to the helicopter until the player flies it, then to
            // pickup points 1, 2 and 3 in turn, then to the finish point. Each step hides the
            // pickup point before it.
            if (CompletingMission10 && !GUIControls.FlyingHelicopter)
            {

                Arrow.transform.LookAt(Helicopter);


            }


            if (CompletingMission10 && GUIControls.FlyingHelicopter && !ObjectPickup.PickedUpBox1)
            {
                Arrow.transform.LookAt(Mission10PickupPoint1.transform);
            }


            if (CompletingMission10 && GUIControls.FlyingHelicopter && ObjectPickup.PickedUpBox1 && !ObjectPickup.PickedUpBox2)
            {

                Arrow.transform.LookAt(Mission10PickUpPoint2.transform);

                Mission10PickupPoint1.SetActive(false);

            }

            if (CompletingMission10 && GUIControls.FlyingHelicopter && ObjectPickup.PickedUpBox1 && ObjectPickup.PickedUpBox2 && !ObjectPickup.PickedUpBox3)
            {

                Arrow.transform.LookAt(Mission10PickUpPoint3.transform);

                Mission10PickUpPoint2.SetActive(false);

            }

            if (CompletingMission10 && GUIControls.FlyingHelicopter && ObjectPickup.PickedUpBox1 && ObjectPickup.PickedUpBox2 && ObjectPickup.PickedUpBox3 && !ObjectPickup.EnteredM10FinishPoint)
            {



                Arrow.transform.LookAt(Mission10FinishPoint.transform);


                Mission10PickUpPoint3.SetActive(false);

            }

        }


        




        // Countdown ticks. For example, a mission starts with TextCountdown at 4: it reaches 3
        // after about one second, which hides the marker below, and 0 after four seconds, when the
        // text is hidden and the counter is reset to 4.
        if (StartCountdown)
        {
            TextCountdown -= Time.deltaTime;
        }

        if (StartMissionCountdown)
        {
            MissionTime -= Time.deltaTime;

            // F1 formats one decimal place, for example "Time: 287.3s".
            TimeLeftText.text = "Time: " + MissionTime.ToString("F1") + "s";
        }



        if (StartCompletionCountdown)
        {
            CompletionCountdown -= Time.deltaTime;
        }

        if (TextCountdown <= 0)
        {
            TextCountdown = 4f;
            GameText.enabled = false;
            StartCountdown = false;
        }

        // Failure when time runs out with a mission running. Every in-progress flag and the box
        // and person pickup flags are cleared, and the marker is shown again so OnTriggerEnter can
        // start the same unfinished mission. The failure text stays up for CompletionCountdown
        // seconds.
        if (MissionTime <= 0 && MissionsCompleting)
        {
            GameOver = true;
            GameText.enabled = true;
            GameText.text = "Mission Failed";
            StartCompletionCountdown = true;
            StartMissionCountdown = false;
            MissionTime = 300f;
            Arrow.SetActive(false);
            TimeLeftText.enabled = false;
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
            MissionsCompleting = false;

            CompletingMission1 = false;
            CompletingMission2 = false;
            CompletingMission3 = false;
            CompletingMission4 = false;
            CompletingMission5 = false;
            CompletingMission1x = false;
            CompletingMission1x1 = false;
            CompletingMission2x = false;
            CompletingMission3x = false;
            CompletingMission10 = false;

            ObjectPickup.PickedUpPerson = false;
            ObjectPickup.ObjectPickedUp = false;

        }

        // Ends the completion or failure message and clears ObjectPickup's request for it, which
        // stops the reward block below from running again.
        if (CompletionCountdown <= 0)
        {
            GameText.enabled = false;
            CompletionCountdown = 3.0f;
            StartCompletionCountdown = false;
            ObjectPickup.CanStartCompletionCountdown = false;
        }

        // Hides the marker's own mesh and collider once a mission is running and the intro text
        // has been up for about a second, so the marker no longer fires OnTriggerEnter
        // mid-mission.
        if (TextCountdown <= 3 && MissionsCompleting)
        {
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = false;
        }

        // Mission 1 second leg: once the box is held, reveals the finish point and aims at it.
        // This runs after the targeting block, so it overrides that block's direction.
        if (ObjectPickup.ObjectPickedUp && !ObjectPickup.EnteredFinish && MissionsCompleting && CompletingMission1)
        {

            FinishPoint.gameObject.SetActive(true);

            Arrow.gameObject.transform.LookAt(FinishPoint);
        }

        // ObjectPickup raises StartPickupCountdown, and the matching mission block consumes it by
        // clearing it and showing its text for three seconds.
        if (ObjectPickup.StartPickupCountdown && CompletingMission1)
        {
            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "You picked up the box. Now deliver it to its destination.";
            ObjectPickup.StartPickupCountdown = false;
            TextCountdown = 3.0f;
        }


        // Mission 3's pickup text needs a vehicle. When the player is on foot and
        // ObjectPickup.PickedUpPersonButNoCar is set, the next block asks for a vehicle and clears
        // that flag, so the prompt shows once.
        if (ObjectPickup.StartPickupCountdown && CompletingMission3 && DrivingAnyCar)
        {
            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "You picked up the man. Now take him to the mountains";
            ObjectPickup.StartPickupCountdown = false;
            TextCountdown = 3.0f;
        }

        if (CompletingMission3 && !DrivingAnyCar && ObjectPickup.PickedUpPersonButNoCar)
        {
            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "You must get a vehicle to pick him up.";
            ObjectPickup.PickedUpPersonButNoCar = false;
            TextCountdown = 3.0f;
        }


        // EnteredBuggy turns on when the player enters the buggy and off when they leave it, so
        // each of these two messages shows once per change rather than every frame.
        if (CompletingMission4 && GUIControls.DrivingBuggy && EnteredBuggy == false)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Now drive the buggy to the city.";
            EnteredBuggy = true;
            TextCountdown = 3.0f;

        }

        if (EnteredBuggy && !GUIControls.DrivingBuggy && CompletingMission4)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Get Back in the buggy.";
            EnteredBuggy = false;
            TextCountdown = 3.0f;

        }

        // Also reveals the target car once the bomb is picked up.
        if (CompletingMission5 && ObjectPickup.StartPickupCountdown)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "You picked up the bomb. Now set it up under the car.";
            ObjectPickup.StartPickupCountdown = false;
            TextCountdown = 3.0f;
            Mission5Car.gameObject.SetActive(true);
        }


        // Shown once each time CarEnterExit raises StartTextCountdown while the player holds the
        // bomb inside the danger zone but outside the bomb zone.
        if (CompletingMission5 && CarEnterExit.InDangerZone && !CarEnterExit.InBombZone && CarEnterExit.StartTextCountdown && ObjectPickup.PickedUpBomb)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Go near the car and tap the button to set the bomb.";
            CarEnterExit.StartTextCountdown = false;
            TextCountdown = 2.0f;
        }

        // This runs every frame while the player is armed and in the danger zone, so the prompt
        // timer is reset to 1 each frame and the text stays up.
        if (CompletingMission5 && CarEnterExit.InDangerZone && SetBomb)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Get away from the car and tap the button to detonate the bomb.";
            CarEnterExit.StartTextCountdown = false;
            TextCountdown = 1.0f;
            Arrow.gameObject.SetActive(false);
            Mission5BombInHand.SetActive(false);

        }

        // Reward for missions finished through ObjectPickup's finish logic (1, police car, 3 and
        // buggy). The block repeats every frame while CanStartCompletionCountdown is set, which
        // lasts until CompletionCountdown reaches zero above.
        if (ObjectPickup.CanStartCompletionCountdown)
        {

            StartCompletionCountdown = true;
            Arrow.SetActive(false);
            TimeLeftText.enabled = false;
            MissionTime = 300f;
            TextCountdown = 1.5f;

            // Mission 2 pays only in the police car, where it completes below; each mission is
            // cleared there on the same frame, so its reward is paid once.
            if (CompletingMission1 || (CompletingMission2 && DrivingPoliceCar) || CompletingMission3)
            {
                GameText.enabled = true;
                GameText.text = "Mission Completed! +$5000";
                CompletionCountdown = 1.5f;
                GUIControls.TotalCoins += 5000;
            }

            if (CompletingMission4)
            {
                GameText.enabled = true;
                GameText.text = "Mission Completed. +$5000 You can now find the buggy in the mountains.";
                GUIControls.TotalCoins += 5000;
                CompletionCountdown = 3.0f;

            }

        }

        // Building mission completes once SaveGameScript.SavedInHouse2 is set. Of the missions in
        // this class, this is the one whose completion is written to PlayerPrefs here.
        if (SaveGameScript.SavedInHouse2 && CompletingMission1x)
        {

            CompletingMission1x = false;
            CompletedMission1x = true;
            GameText.enabled = true;
            GameText.text = "Mission Completed! Save the game to save the stats.";
            StartCompletionCountdown = true;
            CompletionCountdown = 3.0f;
            Arrow.SetActive(false);
            TimeLeftText.enabled = false;
            MissionTime = 300f;
            TextCountdown = 1.5f;
            MissionsCompleting = false;
            StartMissionCountdown = false;
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;

            PlayerPrefs.SetInt("CompletedMission1xInt", 1);

            GUIControls.TotalCoins += 5000;

        }



        // The car-buying mission ends once the bought car is being driven. It pays 5000; no
        // PlayerPrefs flag is written.
        if (CompletingMission2x && SaveGameScript.BoughtCar1 && GUIControls.DrivingCar15)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Mission Completed! +$5000";
            Arrow.SetActive(false);
            TextCountdown = 3.0f;
            CompletingMission2x = false;
            CompletedMission2x = true;
            GUIControls.TotalCoins += 5000;
            StartCompletionCountdown = true;
            CompletionCountdown = 1.5f;
            MissionTime = 300f;
            TextCountdown = 1.5f;
            MissionsCompleting = false;
            StartMissionCountdown = false;
            TimeLeftText.enabled = false;
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
        }

        // Stunt mission completes, after the stunt was paid for, when any of StuntCoins' three
        // payout flags is set.
        if (CompletingMission3x && StuntsPay.Entered)
        {

            if (StuntCoins.Add1500Coins || StuntCoins.Add1000Coins || StuntCoins.Add500Coins)
            {

                StartCountdown = true;
                GameText.enabled = true;
                GameText.text = "Mission Completed! +$5000";
                Arrow.SetActive(false);
                TextCountdown = 3.0f;
                CompletingMission3x = false;
                CompletedMission3x = true;
                GUIControls.TotalCoins += 5000;
                StartCompletionCountdown = true;
                CompletionCountdown = 1.5f;
                MissionTime = 300f;
                TextCountdown = 1.5f;
                MissionsCompleting = false;
                StartMissionCountdown = false;
                TimeLeftText.enabled = false;
                this.gameObject.GetComponent<MeshRenderer>().enabled = true;
                this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
            }
        }

        // Gun mission completes when Gun3 is bought and the M4 is held. Unlike the other
        // completions, it adds no coins.
        if (CompletingMission1x1 && SaveGameScript.BoughtGun3 && GUIControls.WithM4)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Mission Completed! To switch weapons, tap the gun in the top right corner.";
            Arrow.SetActive(false);
            TextCountdown = 3.0f;
            CompletingMission1x1 = false;
            CompletedMission1x1 = true;
            StartCompletionCountdown = true;
            CompletionCountdown = 1.5f;
            MissionTime = 300f;
            TextCountdown = 3f;
            MissionsCompleting = false;
            StartMissionCountdown = false;
            TimeLeftText.enabled = false;
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;

        }

        // Helicopter mission completes at its finish point, which is then hidden.
        if (CompletingMission10 && ObjectPickup.EnteredM10FinishPoint)
        {

            StartCountdown = true;
            GameText.enabled = true;
            GameText.text = "Mission Completed! +$5000!";
            Arrow.SetActive(false);
            TextCountdown = 3.0f;
            CompletingMission10 = false;
            CompletedMission10 = true;
            GUIControls.TotalCoins += 5000;
            StartCompletionCountdown = true;
            CompletionCountdown = 1.5f;
            MissionTime = 300f;
            TextCountdown = 3f;
            MissionsCompleting = false;
            StartMissionCountdown = false;
            TimeLeftText.enabled = false;
            Mission10FinishPoint.SetActive(false);
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;

        }



        // This is the final mission. It ends the mission and its timer and shows the closing text.
        if (BlowUpCar && CompletingMission5)
        {
            MissionsCompleting = false;
            StartMissionCountdown = false;
            StartCompletionCountdown = true;
            Arrow.SetActive(false);
            TimeLeftText.enabled = false;
            MissionTime = 300f;
            GameText.enabled = true;
            GameText.text = "Mission Completed.Thank you for playing!";
            CompletedMission5 = true;
            CompletingMission5 = false;
            // Both counters are set to 4, so the closing text stays up for four seconds.
            TextCountdown = 4.0f;
            CompletionCountdown = 4.0f;
        }


        // ObjectPickup reports the finish point reached. This consumes its flag, stops the mission
        // and timer, and shows the marker again. The blocks below record which mission finished
        // and hide its finish point; coins come from the CanStartCompletionCountdown block above.
        if (ObjectPickup.EnteredFinish)
        {
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
            ObjectPickup.EnteredFinish = false;
            MissionsCompleting = false;
            StartMissionCountdown = false;


            if (CompletingMission1)
            {
                MissionsCompleting = false;
                CompletedMission1 = true;
                CompletingMission1 = false;
                MissionTime = 300f;
                FinishPoint.gameObject.SetActive(false);
            }

            // If the police car mission is finished in any other vehicle, it stays active, and
            // its block below sets it running again on the same frame.
            if (CompletingMission2 && DrivingPoliceCar)
            {
                MissionsCompleting = false;
                CompletedMission2 = true;
                CompletingMission2 = false;
                MissionTime = 300f;
                FinishPoint.gameObject.SetActive(false);
            }

            if (CompletingMission3)
            {
                MissionsCompleting = false;
                CompletedMission3 = true;
                CompletingMission3 = false;
                MissionTime = 300f;
                Mission3FinishPoint.gameObject.SetActive(false);

            }

            if (CompletingMission4)
            {
                MissionsCompleting = false;
                CompletedMission4 = true;
                CompletingMission4 = false;
                MissionTime = 300f;
                Mission4FinishPoint.gameObject.SetActive(false);

            }

            if (CompletingMission5)
            {

                CompletingMission5 = false;
                CompletedMission5 = true;
                MissionTime = 300f;

            }

        }


        // Second check for the building mission. The earlier block clears CompletingMission1x, so
        // in a frame where that block ran, this one does not.
        if (SaveGameScript.SavedInHouse2 && CompletingMission1x)

        {

            CompletingMission1x = false;
            CompletedMission1x = true;
            MissionTime = 300f;
            StartMissionCountdown = false;
            PlayerPrefs.SetInt("CompletedMission1xInt", 1);

        }



        // While the police car mission runs, the arrow is forced on and the mission and its timer
        // keep running every frame. The finish point only appears once the player is in the police
        // car.
        if (CompletingMission2)
        {

            Arrow.gameObject.SetActive(true);
            MissionsCompleting = true;
            StartMissionCountdown = true;

            // Clears mission 1 so its arrow and finish-point blocks cannot act while the police
            // car mission runs.
            CompletingMission1 = false;
            CompletingMission2 = true;

            // FinishPoint appears, and the arrow aims at it, only while the player is in the
            // police car. This runs late in the frame, so it overrides the targeting block.
            if (GUIControls.DrivingCar3)
            {
                Arrow.gameObject.SetActive(true);
                FinishPoint.gameObject.SetActive(true);
                Arrow.gameObject.transform.LookAt(FinishPoint);
            }

        }

        

            // The bomb button appears while the player holds the bomb inside the bomb zone. It is
            // hidden outside the danger zone until the bomb is set; once set, it stays enabled so
            // the player can detonate from a distance.
            if (CompletingMission5 && CarEnterExit.InBombZone && ObjectPickup.PickedUpBomb)
            {

                BlowBomb.enabled = true;

            }

        

        if (CompletingMission5 && !CarEnterExit.InDangerZone && !SetBomb)
        {

            BlowBomb.enabled = false;

        }



    }





    /// <summary>
    /// Starts the next mission when the player walks into the marker on foot with no mission
    /// running. It turns on the text, timer and arrow, then checks the completed flags in chain
    /// order. Each block requires the missions before it to be done and its own to be undone, so a
    /// player progressing in order matches one block. That block sets its in-progress flag, clears
    /// the others, shows the title for four seconds and enables its objects.
    /// </summary>
    void OnTriggerEnter(Collider Player)
    {

        if (Player.tag == "Player" && !MissionsCompleting && !DrivingAnyCar)
        {
            MissionsCompleting = true;
            StartCountdown = true;
            GameText.enabled = true;
            StartMissionCountdown = true;
            TimeLeftText.enabled = true;
            GameOver = false;

            if (!CompletedMission1)
            {

                // Mission 1 shows its box and red point; the \n splits the title across two lines.
                Mission1Box.gameObject.SetActive(true);
                Mission1PointRed.gameObject.SetActive(true);
                GameText.text = "Mission 1: Get the box and\ntake it to its destination.";

                CompletingMission1 = true;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;

                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && !CompletedMission1x)
            {

                GameText.text = "Mission 2: Buy a building and save a game there.";

                CompletingMission1x = true;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission2x = false;
                CompletingMission3x = false;

                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && CompletedMission1x && !CompletedMission1x1)
            {

                GameText.text = "Mission 3: Buy a gun from the weapon store.";

                CompletingMission1x1 = true;
                CompletingMission1x = false;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission2x = false;
                CompletingMission3x = false;

                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && !CompletedMission2x)
            {

                GameText.text = "Mission 4: Buy a car from the garage.";
                CompletingMission2x = true;
                CompletingMission2 = false;
                CompletingMission1 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission3x = false;
                StartMissionCountdown = true;
                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2x && !CompletedMission3x)
            {

                GameText.text = "Mission 5: Get a car and complete a stunt.";
                CompletingMission3x = true;
                CompletingMission2 = false;
                CompletingMission1 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                StartMissionCountdown = true;
                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2x && CompletedMission3x && !CompletedMission2)
            {

                GameText.text = "Mission 6: Find and steal a police car and bring it back here.";
                CompletingMission2 = true;
                CompletingMission1 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;
                StartMissionCountdown = true;
                Arrow.gameObject.SetActive(true);

                TextCountdown = 4.0f;

            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2 && CompletedMission2x && CompletedMission3x && !CompletedMission3)
            {

                GameText.text = "Mission 7: Pick up the person and take him to the mountains.";
                CompletingMission3 = true;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission4 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;

                // Mission 7 places the person and the pickup point.
                Mission3PickUpPoint.SetActive(true);

                Person.gameObject.SetActive(true);
                TextCountdown = 4.0f;
                Arrow.gameObject.SetActive(true);


            }


            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2 && CompletedMission2x && CompletedMission3x && CompletedMission3 && !CompletedMission10)
            {

                GameText.text = "Mission 8: Get the helicopter and pick up the packages from the buildings.";
                CompletingMission10 = true;
                CompletingMission4 = false;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;
                // The helicopter mission gets 400 seconds instead of 300.
                MissionTime = 400f;

                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;
                Mission10.SetActive(true);

            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2 && CompletedMission3 && CompletedMission2x && CompletedMission3x && CompletedMission10 && !CompletedMission4)
            {
                GameText.text = "Mission 9: Find the buggy in the mountains so it can be yours.";
                CompletingMission4 = true;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission5 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;

                // The buggy is switched on here so the player can find it; Start shows it on load
                // only after this mission is done.
                Buggy.gameObject.SetActive(true);
                Arrow.gameObject.SetActive(true);
                TextCountdown = 4.0f;


            }

            if (CompletedMission1 && CompletedMission1x && CompletedMission1x1 && CompletedMission2 && CompletedMission3 && CompletedMission10 && CompletedMission4 && !CompletedMission5)
            {
                GameText.text = "Mission 10: Pick up the bomb and set it up under a car.";
                CompletingMission5 = true;
                CompletingMission1 = false;
                CompletingMission2 = false;
                CompletingMission3 = false;
                CompletingMission4 = false;
                CompletingMission1x = false;
                CompletingMission2x = false;
                CompletingMission3x = false;
                Arrow.gameObject.SetActive(true);
                // Mission 10 shows the bomb pickup point and satchel; the target car appears only
                // after the pickup, in Update.
                Mission5PickUpPoint.gameObject.SetActive(true);
                Mission5Satchel.gameObject.SetActive(true);
                TextCountdown = 4.0f;


            }

        }

        // A car entering the marker while the player drives shows a prompt to get out;
        // OnTriggerExit hides it when the car leaves.
        if (Player.tag == "PlayerCar" && DrivingAnyCar)
        {


            GameText.enabled = true;
            GameText.text = "Step out of the vehicle to complete missions";

        }

        // Restarts the text countdown when the player walks in holding the box, so the message on
        // screen times out again.
        if (Player.tag == "Player" && ObjectPickup.ObjectPickedUp)
        {
            StartCountdown = true;

        }





    }


    /// <summary>
    /// Hides the step-out prompt once the vehicle leaves the marker.
    /// </summary>
    void OnTriggerExit(Collider Player)

    {

        if (Player.tag == "PlayerCar" && DrivingAnyCar)
        {

            GameText.enabled = false;

        }

    }




}
