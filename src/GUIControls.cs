/*
 * Runs the on-screen HUD and the player's moves between walking and driving in a Unity scene.
 * Start puts the shared static flags into the on-foot state. Each frame, Update syncs HUD textures
 * with flags, steps the weapon cycle, counts the ad timer, and passes every touch through the
 * pause, options, graphics, camera, aiming and enter/exit handlers. Much of the state is public
 * static bools, here and on CarEnterExit, Bullet, GunScript, SaveGameScript and CompleteMissions,
 * so it is shared across scripts and outlives a scene reload. Each exit ends with ResetAnimator,
 * which re-raises the held weapon's GunScript start flag.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

/// <summary>
/// Every flag this component drives is static, so a second active copy would run every handler
/// again on the same input. For example, one ChangeCam touch would advance the camera cycle two
/// steps.
/// </summary>
public class GUIControls : MonoBehaviour 
{ 
	
	/// <summary>
	/// Objects for player
	/// </summary>
	public GameObject Player; 
	public Transform Vehicle; 
	/// <summary>
	/// Start disables its CarControllerV2. The truck entry and exit branches switch it on and off
	/// again, and retag the cab and the first BoxCollider found on it or its children between
	/// PlayerCar and AICars.
	/// </summary>
	public GameObject TruckCab;
	public GameObject TruckTrailer;
	/// <summary>
	/// Moves between owners: entering a vehicle parents it to that vehicle with the vehicle's
	/// rotation, and exiting parents it back to Player at Player's position. Update shows it only
	/// while PlayerOnly is false.
	/// </summary>
	public GameObject PlayerArea;
	/// <summary>
	/// The tag search in Start replaces any Inspector value. Each entry must carry a CarCamera
	/// component, because the ChangeCam handler calls GetComponent&lt;CarCamera&gt;() on all of
	/// them.
	/// </summary>
	public GameObject[] CarCameras;

	//assign all the getout positions here (all the places where the player will be instantiated when he exits from the vehicle)
	public GameObject TruckGetOutPosition;
	/// <summary>
	/// Only each marker's world position is read. The matching exit branch places the player there
	/// with identity rotation, so the marker's own rotation has no effect.
	/// </summary>
	public GameObject BuggyGetOutPosition;
	public GameObject Car1GetOutPosition;
	public GameObject Car2GetOutPosition;
	public GameObject Car3GetOutPosition;
	public GameObject Car4GetOutPosition;
	public GameObject Car5GetOutPosition;
	public GameObject Car6GetOutPosition;
	public GameObject Car7GetOutPosition;
	public GameObject Car8GetOutPosition;
	public GameObject Car9GetOutPosition;
	public GameObject Car10GetOutPosition;
	public GameObject Car11GetOutPosition;
	public GameObject Car12GetOutPosition;
	public GameObject Car13GetOutPosition;
	public GameObject Car14GetOutPosition;
	public GameObject Car15GetOutPosition;
	public GameObject Car16GetOutPosition;
	public GameObject Car17GetOutPosition;
	public GameObject HelicoptergetOutPosition;

	/// <summary>
	/// The steering option handlers set fields on the CarControllerV2 of the truck cab, the buggy
	/// and all seventeen cars, found with GetComponent on these root objects. Every one must
	/// therefore be assigned and carry that script at its root.
	/// </summary>
	public GameObject Buggy;
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7;
	public GameObject Car8;
	public GameObject Car9;
	public GameObject Car10;
	public GameObject Car11;
	public GameObject Car12;
	public GameObject Car13;
	public GameObject Car14;
	public GameObject Car15;
	public GameObject Car16;
	public GameObject Car17;
	/// <summary>
	/// Start turns off its HelicopterControls script and AudioSource. Only the helicopter entry
	/// branch switches them on, and only its exit branch switches them off again.
	/// </summary>
	public GameObject Helicopter;

	/// <summary>
	/// AICameraN is the driving view for CarN. Entering Car1 to Car14 enables that car's camera and
	/// disables the other thirteen of AICamera1 to AICamera14. Car15 to Car17 only enable their own
	/// camera.
	/// </summary>
	public Camera AICamera1; 
	public Camera AICamera2; 
	public Camera AICamera3; 
	public Camera AICamera4; 
	public Camera AICamera5; 
	public Camera AICamera6; 
	public Camera AICamera7; 
	public Camera AICamera8; 
	public Camera AICamera9; 
	public Camera AICamera10; 
	public Camera AICamera11; 
	public Camera AICamera12; 
	public Camera AICamera13; 
	public Camera AICamera14; 
	public Camera AICamera15; 
	public Camera AICamera16; 
	public Camera AICamera17; 
	/// <summary>
	/// Needs a HelicopterCameraNew component and an AudioListener. The camera cycle sets its
	/// distance and height, and helicopter entry and exit toggle both the camera and its listener.
	/// </summary>
	public Camera HelicopterCamera; 

	/// <summary>
	/// Booleans for driving
	/// </summary>
	public static bool DrivingTruck;
	/// <summary>
	/// Each Driving flag is set by its vehicle's entry branch and cleared by its exit branch. Entry
	/// needs PlayerOnly and clears it, so this class doesn't raise a second Driving flag while one
	/// is still set.
	/// </summary>
	public static bool DrivingBuggy;
	public static bool DrivingCar1;
	public static bool DrivingCar2;
	public static bool DrivingCar3;
	public static bool DrivingCar4;
	public static bool DrivingCar5;
	public static bool DrivingCar6;
	public static bool DrivingCar7;
	public static bool DrivingCar8;
	public static bool DrivingCar9;
	public static bool DrivingCar10;
	public static bool DrivingCar11;
	public static bool DrivingCar12;
	public static bool DrivingCar13;
	public static bool DrivingCar14;
	public static bool DrivingCar15;
	public static bool DrivingCar16;
	public static bool DrivingCar17;
	public static bool FlyingHelicopter;
	/// <summary>
	/// Set on entry and not cleared anywhere in this class. Because they are static, they also keep
	/// their values across Restart's scene reload.
	/// </summary>
	public static bool DroveTruck;
	public static bool DroveBuggy;
	public static bool DroveCar1;
	public static bool DroveCar2;
	public static bool DroveCar3;
	public static bool DroveCar4;
	public static bool DroveCar5;
	public static bool DroveCar6;
	public static bool DroveCar7;
	public static bool DroveCar8;
	public static bool DroveCar9;
	public static bool DroveCar10;
	public static bool DroveCar11;
	public static bool DroveCar12;
	public static bool DroveCar13;
	public static bool DroveCar14;
	public static bool DroveCar15;
	public static bool DroveCar16;
	public static bool DroveCar17;
	/// <summary>
	/// These two flags decide what a SwitchVehicle touch does. With PlayerControlling and
	/// PlayerOnly set, it enters a vehicle; with VehicleControlling set and PlayerOnly clear, it
	/// leaves one.
	/// </summary>
	public static bool PlayerControlling;
	public static bool VehicleControlling;
	public static bool HelicopterControlling;

	/// <summary>
	/// Needs a CameraOrbit component, whose Distance the ChangeCam handler sets on each step of the
	/// cycle.
	/// </summary>
	public Camera PlayerCamera;
	/// <summary>
	/// Truck and buggy views. Each carries an AudioListener that is switched on and off together
	/// with the camera on entry and exit.
	/// </summary>
	public Camera TruckCamera;
	public Camera BuggyCamera;

	/// <summary>
	/// On-foot touch controls. They are shown while walking and hidden while driving, while flying
	/// or on the pause page.
	/// </summary>
	public GameObject PlayerControls;
	/// <summary>
	/// Helicopter-only controls. Helicopter entry shows them and helicopter exit hides them.
	/// </summary>
	public GameObject HelicopterControls;
	/// <summary>
	/// Holds the pause-related HUD. The graphics and controls subpages hide it; their Back buttons
	/// and Resume show it again.
	/// </summary>
	public GameObject PauseGameObject;
	public GameObject Graphics;
	public GameObject Controls;
	/// <summary>
	/// The main pause page. Pausing and the subpage Back buttons show it; Resume and opening a
	/// subpage hide it.
	/// </summary>
	public GameObject PauseMenuGameObject;
	/// <summary>
	/// Driving controls for ground vehicles. Start leaves it hidden, car entries show it, and
	/// exits, pausing and the helicopter entry hide it.
	/// </summary>
	public GameObject Canvas;

	/// <summary>
	/// HUD buttons tested with HitTest against each touch's screen position inside Update's touch
	/// loop. GunButton, AimTarget, SwitchVehicle and the weapon textures are also shown or hidden
	/// from flags each frame.
	/// </summary>
	public GUITexture PauseButton;
	public GUITexture ChangeCam;
	public GUITexture JumpButton;
	public GUITexture SwitchVehicle;
	public GUITexture GunButton;
	public GUITexture AimTarget;
	public GUITexture WeaponBox;
	public GUITexture PistolTexture;
	public GUITexture AKTexture;
	public GUITexture M4Texture;

	/// <summary>
	/// Pause menu buttons, grouped by page. Resume, Graphics, Controls, Restart and Quit act only
	/// while GamePaused; Wheel, Touch, Tilt and OptionsBack only while OptionsOpen; Low, Medium,
	/// High and GraphicsBack only while GraphicsOpen.
	/// </summary>
	public GUITexture PauseResume;
	public GUITexture PauseGraphics;
	public GUITexture PauseControls;
	public GUITexture PauseRestart;
	public GUITexture PauseQuit;
	public GUITexture OptionsWheel;
	public GUITexture OptionsTouch;
	public GUITexture OptionsTilt;
	public GUITexture OptionsBack;
	public GUITexture GraphicsLow;
	public GUITexture GraphicsMedium;
	public GUITexture GraphicsHigh;
	public GUITexture GraphicsBack;

	/// <summary>
	/// Booleans used for the pause menu etc. 
	/// </summary>
	public static bool GamePaused;
	/// <summary>
	/// GamePaused marks the main pause page, OptionsOpen the controls page and GraphicsOpen the
	/// graphics page. Opening either subpage clears GamePaused, and the subpage handlers keep
	/// writing Time.timeScale 0 as well.
	/// </summary>
	public static bool PausePositionMoved;
	public static bool GraphicsOpen;
	public static bool OptionsOpen;
	public static bool PlayerLost;
	public static bool PlayerWon;
	/// <summary>
	/// The main mode flag, true from the start: true while walking, false in any vehicle including
	/// the helicopter. GunButton, PlayerArea and the control-scheme default all follow it every
	/// frame.
	/// </summary>
	public static bool PlayerOnly=true;
	public static bool usingFrontCam;
	public static bool usingSideCam;
	public static bool usingBackCam;
	public static bool GameRestarted;
	/// <summary>
	/// Each options handler sets one of these three and clears the other two. Update falls back to
	/// touch when a vehicle is in use and none is set.
	/// </summary>
	public static bool UsingWheelControls;
	public static bool UsingTouchControls;
	public static bool UsingTiltControls;
	public static bool UsingFlyControls;
	public static bool ResumeWheelControls;
	/// <summary>
	/// Within this class exactly one is true at a time. Each ChangeCam touch moves Normal to Far,
	/// Far to Close, and Close back to Normal.
	/// </summary>
	public static bool UsingNormalCamera;
	public static bool UsingFarCamera;
	public static bool UsingCloseCamera;

	/// <summary>
	/// The ads timer.
	/// </summary>

	public float AdsTimer;

	/// <summary>
	/// The Coins in game
	/// </summary>
	public Text CoinsText;
	public TextAnchor Alignment;
    /// <summary>
    /// Static, so the balance survives a Restart reload within one run. Start clamps it to 0 to
    /// 10,000,000, but the Q and E keys in Update change it by 10000 and are not bounded until the
    /// next Start.
    /// </summary>
    public static int TotalCoins=10000;

	/// <summary>
	/// Booleans used for AimTarget and the timer for the aiming.
	/// </summary>
	public static bool IsAiming;
	/// <summary>
	/// The T key and the gun button write IsAiming and these timer flags; only the T key sets
	/// ResetAimTimer. The AimTarget texture reads GunScript.IsAiming, not this class's IsAiming.
	/// </summary>
	public static bool StartAimTimer;
	public static bool ResetAimTimer;

	/// <summary>
	/// The Bools for switching the weapon textures
	/// </summary>
	public static bool SwitchWeaponClicked;
	/// <summary>
	/// In this class, every block that changes the four With flags sets one and clears the other
	/// three, so after the weapon blocks exactly one is true. SwitchWeaponClicked is a pending
	/// request from X or the weapon box. It is cleared by the switch that consumes it or by the
	/// empty-ammo block.
	/// </summary>
	public static bool WithNoWeapon;
	public static bool WithPistol;
	public static bool WithAK;
	public static bool WithM4;
	
	public bool lookInCameraDirection = true; // should the character be looking in the same direction that the camera is facing	

	private Vector3 lookPos; 
	private Transform cam;  
	private Vector3 camForward; 

	/// <summary>
	/// Puts the scene into the on-foot state. The reset is needed because static fields keep their
	/// values through a scene reload, and Restart reloads this scene while the pause menu has
	/// Time.timeScale at 0.
	/// </summary>
	void Start ()
	{

		Time.timeScale = 1f; //standard timescale

		// Both settings subpages start hidden; only the pause page buttons open them.
		Graphics.SetActive (false);
		Controls.SetActive (false);
		Canvas.SetActive (true);

		PlayerWon = false;

		TruckCab.GetComponent<CarControllerV2> ().enabled = false; //turn off the script first

		AdsTimer = 0f; //reset the ads timer to start at the beginning


		// The Canvas is enabled above and then disabled here, so the game always starts on foot
		// with the driving controls hidden and no vehicle driven.
		Canvas.SetActive(false);
		// The mode flags and every Driving flag are reset. Otherwise a reload from the pause menu
		// while driving would carry them into the new scene.
		PlayerOnly=true;
		PlayerControlling=true;
		VehicleControlling=false;
		DrivingTruck=false;
		DrivingBuggy=false;
		DrivingCar1=false;
		DrivingCar2=false;
		DrivingCar3=false;
		DrivingCar4=false;
		DrivingCar5=false;
		DrivingCar6=false;
		DrivingCar7=false;
		DrivingCar8=false;
		DrivingCar9=false;
		DrivingCar10=false;
		DrivingCar11=false;
		DrivingCar12=false;
		DrivingCar13=false;
		DrivingCar14=false;
		DrivingCar15=false;
		DrivingCar16=false;
		DrivingCar17=false;
		FlyingHelicopter=false;

		// Hidden while on foot; from the first Update on, it tracks PlayerOnly.
		PlayerArea.SetActive(false);

		// FindGameObjectsWithTag returns active objects only. A CarCamera-tagged object that is
		// inactive at this moment stays out of the camera cycle for the rest of the scene.
		CarCameras = GameObject.FindGameObjectsWithTag("CarCamera");

		// The cycle restarts at Normal, but no distances are written here. Each camera keeps its
		// Inspector values until the first ChangeCam touch.
		UsingNormalCamera = true;
		UsingFarCamera = false;
		UsingCloseCamera = false;
		
		// OptionsOpen and GamePaused aren't set here; the Restart button clears both before
		// reloading.
		GraphicsOpen = false;

		// The coin label is always aligned upper right; the Alignment field's value isn't used for
		// it.
		CoinsText.alignment = TextAnchor.UpperRight;
		CoinsText.enabled = true;
		// For example, a balance of -20000 after E presses becomes 0 here on the next Start, and
		// 10,005,000 becomes 10,000,000.
		TotalCoins = Mathf.Clamp (TotalCoins, 0, 10000000);

		// The pistol is the starting weapon and is shown on the weapon box.
		GunButton.enabled = true;
		PistolTexture.enabled = true;
		WithNoWeapon = false;
		WithPistol = true;
		WithAK = false;
		WithM4 = false;

		//turn off helicopter at start

		Helicopter.GetComponent<HelicopterControls>().enabled=false;
		// Helicopter sound stays off until the helicopter entry branch enables it.
		Helicopter.GetComponent<AudioSource>().audio.enabled=false;
	}

	/// <summary>
	/// Runs once per frame in a fixed order: HUD sync, keys, weapon cycle, debug keys, ad timer,
	/// then the touch loop. The weapon blocks run before the loop, so a weapon-box touch switches
	/// weapons on the next frame. The X key, read earlier, switches in the same frame.
	/// </summary>
	void Update ()
	{

		// AimTarget mirrors GunScript.IsAiming. The crosshair therefore follows GunScript's state,
		// not the T key or gun button handled here.
		if(GunScript.IsAiming){
			AimTarget.enabled=true;}
		else if(!GunScript.IsAiming){
			AimTarget.enabled=false;}

		// Reapplied every frame, so anything the enter and exit handlers set on GunButton lasts
		// only until the next frame. The button is shown on foot and hidden in any vehicle.
		if(PlayerOnly){
			GunButton.enabled=true;}
		else if(!PlayerOnly){
			GunButton.enabled=false;}

		//using T to aim with the pistol

		if(Input.GetKeyDown(KeyCode.T)){
			// GetKeyDown and GetKeyUp are each true only on the frame of the press or release. One
			// press raises IsAiming and asks for a timer reset; the release asks for the timer to
			// start.
			IsAiming=true;
			ResetAimTimer=true;
			StartAimTimer=false;}
		if(Input.GetKeyUp(KeyCode.T)){
			IsAiming=false;
			StartAimTimer=true;
			ResetAimTimer=false;}

		//swap weapons using X

		if(Input.GetKeyDown(KeyCode.X)){
			// Only raises the request; the blocks below decide which weapon it leads to and
			// consume it.
			SwitchWeaponClicked=true;}
		
		// The no-weapon state is turned straight back into the pistol before the weapon blocks run
		// each frame, and GunScript is told to arm it.
		if(WithNoWeapon){
			PistolTexture.enabled=true;
			AKTexture.enabled=false;
			M4Texture.enabled=false;
			WithPistol=true;
			WithAK=false;
			WithM4=false;
			WithNoWeapon=false;

			GunScript.PistolArmed=true;
			GunScript.StartPistol=true;
		}

		// Pistol to AK. It needs gun 2 bought or owned and the pistol alone held, so it does
		// nothing from the AK or M4. Clearing SwitchWeaponClicked keeps the gun 3 and pistol
		// blocks below from using the same click in this frame.
		if(SaveGameScript.BoughtGun2 || SaveGameScript.OwnGun2){
            if((WithPistol && !WithAK && !WithM4) || SaveGameScript.ShowGun2){
				// ShowGun2 forces the switch without a click, whatever is held, and is cleared once
				// the AK is shown. It is a one-shot request.
				if(SwitchWeaponClicked || SaveGameScript.ShowGun2){
					AKTexture.enabled=true;
					PistolTexture.enabled=false;
					M4Texture.enabled=false;
					WithAK=true;
					WithPistol=false;
					WithM4=false;
					WithNoWeapon=false;
					SwitchWeaponClicked=false;
					
					GunScript.AKArmed=true;
					GunScript.StartAK=true;						
                    SaveGameScript.ShowGun2 = false;
                }
            }
        }

        // AK to M4, or pistol to M4 when gun 2 isn't bought. When gun 2 is bought, the AK block
        // above consumes a click on the pistol first, so that click never reaches here. With guns
        // 2 and 3 owned, three clicks go pistol, AK, M4, pistol, one step per click.
        if(SaveGameScript.BoughtGun3 || SaveGameScript.OwnGun3){
            // Without gun 2 bought, the M4 is reached directly from the pistol, giving a pistol to
            // M4 to pistol cycle. ShowGun3 forces the switch whatever is held.
            if( WithAK || (WithPistol && !SaveGameScript.BoughtGun2) || SaveGameScript.ShowGun3){
				// The !WithM4 check stops the M4 from being reselected while it is already held,
				// so the click falls through to the pistol block below.
				if(!WithM4 || SaveGameScript.ShowGun3){
					if(SwitchWeaponClicked || SaveGameScript.ShowGun3){
						M4Texture.enabled=true;
						PistolTexture.enabled=false;
						AKTexture.enabled=false;
						WithM4=true;
						WithPistol=false;
						WithAK=false;
						WithNoWeapon=false;
						SwitchWeaponClicked=false;
						
						GunScript.M4Armed=true;
						GunScript.StartM4=true;						
                        SaveGameScript.ShowGun3 = false;
                    }
                }
            }
        }

        // M4 to pistol, or AK to pistol when OwnGun3 is clear and the M4 block above didn't take
        // the click. It runs last, so a click reaches it only if neither block above consumed it.
        // ShowGun1 forces the pistol from any state and is then cleared.
        if((!WithPistol && (WithM4 || (!SaveGameScript.OwnGun3 && WithAK))) || SaveGameScript.ShowGun1){
            if(SwitchWeaponClicked || SaveGameScript.ShowGun1){
					PistolTexture.enabled=true;
					AKTexture.enabled=false;
					M4Texture.enabled=false;
					WithPistol=true;
					WithAK=false;
					WithM4=false;
					WithNoWeapon=false;
					SwitchWeaponClicked=false;
					
					GunScript.PistolArmed=true;
					GunScript.StartPistol=true;
                    SaveGameScript.ShowGun1 = false;
                }
            }

		// When every ammo and clip count is at or below zero, all weapon textures are hidden and
		// the pistol, AK and M4 start flags are cleared. While the counts stay at zero, the
		// no-weapon block at the top of the next frame re-arms the pistol and this block clears it
		// again. Each frame therefore ends with no weapon texture and WithNoWeapon set.
		if(GunScript.PistolAmmoCount<=0 && GunScript.PistolClipCount<=0 && GunScript.AKAmmoCount<=0 && GunScript.AKClipCount<=0 && GunScript.M4AmmoCount<=0 && GunScript.M4ClipCount<=0){

		
			PistolTexture.enabled=false;
			AKTexture.enabled=false;
			M4Texture.enabled=false;
			WithPistol=false;
			WithAK=false;
			WithM4=false;
			WithNoWeapon=true;
			SwitchWeaponClicked=false;
			GunScript.StartPistol=false;
			GunScript.StartAK=false;
			GunScript.StartM4=false;

			}


//display the Total Coins

		CoinsText.text = "$"+TotalCoins;

		// GetKey is true on every frame the key is held, so holding F clears all PlayerPrefs keys
		// again on each frame.
		if(Input.GetKey(KeyCode.F)){
			PlayerPrefs.DeleteAll();}

		// Holding G sets Time.timeScale to 2. It stays there after release until Resume or the
		// next Start sets 1, or a pause or settings handler sets 0. Meanwhile the ad timer runs
		// twice as fast.
		if(Input.GetKey(KeyCode.G)){
			Time.timeScale=2f;}

		// Each press adds 10000 coins and 3 rounds to the pistol and M4 counts in GunScript. The
		// AK count and the clip counts are unchanged.
		if(Input.GetKeyDown(KeyCode.Q)){
			TotalCoins=TotalCoins+10000;
			GunScript.PistolAmmoCount+=3;
			GunScript.M4AmmoCount+=3;
			
		}

		// No lower bound is applied here, so the balance can go negative. For example, 10000 minus
		// two presses shows as $-10000 until Start clamps it.
		if(Input.GetKeyDown(KeyCode.E)){
			TotalCoins=TotalCoins-10000;}

		// PlayerArea is active only while in a vehicle: it is shown whenever PlayerOnly is false
		// and hidden again on foot.
		if(PlayerOnly){
			PlayerArea.SetActive(false);}

		else{
			PlayerArea.SetActive(true);
		}


		// SwitchVehicle is shown exactly while CarEnterExit.ShowEnterExitButton is set, whatever
		// the touch handlers did to it earlier.
		if(CarEnterExit.ShowEnterExitButton)  
			{
				SwitchVehicle.enabled = true;  
				
			}
		if(!CarEnterExit.ShowEnterExitButton)  
			{
				SwitchVehicle.enabled = false;  
				
			}

		// Counts scaled seconds since Start. Time.deltaTime is 0 while timeScale is 0, so the
		// pause pages stop the count; at timeScale 2 it counts double.
		AdsTimer=AdsTimer+Time.deltaTime;

		// The condition holds on every frame inside the window. For example, at 60 fps a 3 s
		// window spans about 180 frames. The 1840, 1960 and 2080 windows are 0.1 s wide, so they
		// also hold on a frame that steps over them.
		if(AdsTimer >=40 && AdsTimer <= 43)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=120 && AdsTimer <= 123)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=230 && AdsTimer <= 233)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=330 && AdsTimer <= 333)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=440 && AdsTimer <= 443)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=550 && AdsTimer <= 553)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=670 && AdsTimer <= 673)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=760 && AdsTimer <= 763)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=880 && AdsTimer <= 883)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1000 && AdsTimer <= 1003)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		// This window and the one at 1600 are 1.5 s wide rather than 3 s. At 60 fps, ShowAd is
		// called about 90 times here instead of about 180.
		if(AdsTimer >=1110 && AdsTimer <= 1111.5f)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1240 && AdsTimer <= 1243)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1360 && AdsTimer <= 1363)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1480 && AdsTimer <= 1483)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1600 && AdsTimer <= 1601.5f)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1720 && AdsTimer <= 1723)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		// AdsTimer - Time.deltaTime is the timer's value on the previous frame. With 0.05 s
		// frames, the values 1840.03, 1840.08 and 1840.13 pass (their previous values are 1839.98,
		// 1840.03 and 1840.08). The value 1840.18 fails because its previous value, 1840.13, is
		// above 1840.1.
		if(AdsTimer >=1840 && AdsTimer - Time.deltaTime <= 1840.1f)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		if(AdsTimer >=1960 && AdsTimer - Time.deltaTime <= 1960.1f)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		// No window lies past this one. After about 2080 s of play, the only ShowAd call left in
		// this class is the pause button's.
		if(AdsTimer >=2080 && AdsTimer - Time.deltaTime <= 2080.1f)
		{
			UnityAds.RewardedVideo.ShowAd();
		}

		//in a vehicle with no control scheme chosen yet -> touch controls
		if(!PlayerOnly && !UsingTiltControls && !UsingWheelControls && !UsingTouchControls){
			// Makes touch the default scheme from the first frame a vehicle is in use; picking an
			// option later replaces it.
			UsingTouchControls=true;}

		//get all input touches

		for (int i = 0, c = Input.touchCount; i < c; ++i)
		{
			// The touch count is read once into c. Each handler below re-reads the same touch by
			// index and checks its own phase and texture, so a touch landing where two textures
			// overlap can run both handlers in one pass.
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Jump is pressed when a touch begins on the button.
				if (JumpButton.HitTest(Input.GetTouch(i).position))
				{
					CrossPlatformInputManager.SetButtonDown("Jump");
				}
			}
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				// Release is sent only for a touch that ends over the button. A finger that slides
				// off before lifting sends no ButtonUp here.
				if(JumpButton.HitTest(Input.GetTouch(i).position))
				{
					CrossPlatformInputManager.SetButtonUp("Jump");
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Opens the pause page only from play, not from a subpage or an already open pause
				// page. Time and all audio stop, both control sets hide, and an ad is shown on
				// each pause.
				if (PauseButton.HitTest(Input.GetTouch(i).position) && !OptionsOpen && !GamePaused)
				{
					PauseMenuGameObject.SetActive(true);
					Canvas.SetActive(false);	
					PlayerControls.SetActive(false);
					Time.timeScale = 0; 
					GamePaused = true;
					OptionsOpen=false;
					AudioListener.pause=true;
					UnityAds.RewardedVideo.ShowAd();
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Resume needs the main pause page. The PauseGameObject shown here is the one the
				// subpages hide.
				if (PauseResume.HitTest(Input.GetTouch(i).position) && GamePaused)
				{
					// On resume, the driving Canvas comes back when in a car, otherwise the
					// on-foot controls. The helicopter's controls stay up through the pause.
					if(VehicleControlling && !FlyingHelicopter)
					Canvas.SetActive(true);
					else if(PlayerOnly)
					{PlayerControls.SetActive(true);}

					// Restores timeScale 1, which also ends a G-key speed-up that was active
					// before the pause.
					AudioListener.pause=false;
					Time.timeScale = 1; 
					GamePaused = false;
					OptionsOpen=false;
					PauseMenuGameObject.SetActive(false);
					PauseGameObject.SetActive(true);	

				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Opens the graphics page from the main pause page. Clearing GamePaused switches
				// off the handlers gated on it, and GraphicsOpen enables Low, Medium, High and
				// Back. Time stays frozen.
				if (PauseGraphics.HitTest(Input.GetTouch(i).position) && GamePaused)
				{		
					Graphics.SetActive(true);
					Controls.SetActive(false);
					PauseMenuGameObject.SetActive(false);
					AudioListener.pause=true;
					Time.timeScale = 0; 
					PauseGameObject.SetActive(false);
					GamePaused = false;	
					GraphicsOpen=true;
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Opens the controls page. OptionsOpen enables Wheel, Touch, Tilt and Back, and
				// blocks Pause, Restart, Quit and the vehicle switch. Time stays frozen.
				if (PauseControls.HitTest(Input.GetTouch(i).position) && GamePaused)
				{
					Controls.SetActive(true);
					OptionsOpen=true;
					PauseMenuGameObject.SetActive(false);
					AudioListener.pause=true;
					Time.timeScale = 0; 
					PauseGameObject.SetActive(false);
					GamePaused = false;	

				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Restart needs the main pause page. Code after LoadLevel still runs in this call,
				// so the static mission flags below are cleared before the reloaded scene starts.
				// Start in that scene sets Time.timeScale back to 1.
				if (PauseRestart.HitTest(Input.GetTouch(i).position) && GamePaused && !OptionsOpen)
				{
					GamePaused=false;
					Application.LoadLevel(Application.loadedLevel); 
					AudioListener.pause=false;
					OptionsOpen=false;
					CompleteMissions.MissionsCompleting=false;
					CompleteMissions.CompletingMission1=false;
					CompleteMissions.CompletingMission2=false;
					CompleteMissions.CompletingMission3=false;
					CompleteMissions.CompletingMission4=false;
					CompleteMissions.CompletingMission5=false;

				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Quit needs the main pause page. It clears GamePaused and the mission flags,
				// which keep their values across scene loads, then loads the StartScreen scene by
				// name and unpauses audio.
				if (PauseQuit.HitTest(Input.GetTouch(i).position) && GamePaused && !OptionsOpen)
				{
					GamePaused=false;
					CompleteMissions.MissionsCompleting=false;
					CompleteMissions.CompletingMission1=false;
					CompleteMissions.CompletingMission2=false;
					CompleteMissions.CompletingMission3=false;
					CompleteMissions.CompletingMission4=false;
					CompleteMissions.CompletingMission5=false;
					Application.LoadLevel("StartScreen");
					AudioListener.pause=false;
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Wheel steering: wheel on and accelerometer off on every vehicle.
				if (OptionsWheel.HitTest(Input.GetTouch(i).position) && OptionsOpen && !GamePaused)
				{
					// The same two fields are set on the truck cab, the buggy and all seventeen
					// cars. No steering option affects the helicopter.
					TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car1.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car2.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car3.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car4.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car5.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car6.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car7.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car8.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car9.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car10.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car11.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car12.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car13.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car14.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car15.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car16.GetComponent<CarControllerV2> ().steeringWheelControl = true;
					Car17.GetComponent<CarControllerV2> ().steeringWheelControl = true;

					TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;

					// The scheme flags are written after every controller, so they match what was
					// just set on the vehicles.
					UsingWheelControls=true;
					UsingTouchControls=false;
					UsingTiltControls=false;

					// Time stays frozen because the controls page is still open. These lines only
					// bring back the current mode's control set beneath it: Canvas in a ground
					// vehicle, PlayerControls on foot, nothing for the helicopter.
					Time.timeScale = 0; 
					AudioListener.pause=true;
					if(VehicleControlling && !FlyingHelicopter)
						Canvas.SetActive(true);
					else if(PlayerOnly)
					PlayerControls.SetActive(true);
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if (OptionsTouch.HitTest(Input.GetTouch(i).position) && OptionsOpen && !GamePaused)
				{
					// Touch steering: both the wheel and the accelerometer are switched off on
					// every vehicle, so neither of the other two modes stays active.
					TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car1.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car2.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car3.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car4.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car5.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car6.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car7.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car8.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car9.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car10.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car11.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car12.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car13.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car14.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car15.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car16.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car17.GetComponent<CarControllerV2> ().steeringWheelControl = false;

					TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
					
					// UsingTouchControls is the same default that Update picks when no scheme has
					// been chosen.
					UsingTouchControls=true;
					UsingWheelControls=false;
					UsingTiltControls=false;
					
					Time.timeScale = 0; 
					AudioListener.pause=true;
					if(VehicleControlling && !FlyingHelicopter)
						Canvas.SetActive(true);
					else if(PlayerOnly)
						PlayerControls.SetActive(true);
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if (OptionsTilt.HitTest(Input.GetTouch(i).position) && OptionsOpen && !GamePaused)
				{
					// Tilt steering: accelerometer on and wheel off on every vehicle.
					TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
					Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;

					TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car1.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car2.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car3.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car4.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car5.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car6.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car7.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car8.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car9.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car10.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car11.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car12.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car13.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car14.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car15.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car16.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					Car17.GetComponent<CarControllerV2> ().steeringWheelControl = false;
					
					UsingTiltControls=true;
					UsingTouchControls=false;
					UsingWheelControls=false;
					
					// As with the other two options, time stays frozen here until Back and then
					// Resume.
					Time.timeScale = 0; 
					AudioListener.pause=true;
					if(VehicleControlling && !FlyingHelicopter)
						Canvas.SetActive(true);
					else if(PlayerOnly)
						PlayerControls.SetActive(true);
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Back from the controls page to the main pause page. GamePaused is set again so
				// Resume, Restart and Quit work; time stays at 0 and audio is unpaused.
				if (OptionsBack.HitTest(Input.GetTouch(i).position) && OptionsOpen && !GamePaused)
				{
					AudioListener.pause=false;
					Controls.SetActive(false); 
					PauseGameObject.SetActive(true);					
					PauseButton.enabled = true;
					ChangeCam.enabled = true;
					Time.timeScale = 0; 
					GamePaused = true;
					OptionsOpen=false;	
					PauseMenuGameObject.SetActive(true);
				}
			}

			// Else-if, so one touch picks one level. The index is a position in the project's
			// Quality Settings list, and true applies expensive changes such as anti-aliasing at
			// once. Time stays frozen while the page is open.
			if(Input.GetTouch(i).phase == TouchPhase.Began && GraphicsLow.HitTest(Input.GetTouch(i).position) && !GamePaused && GraphicsOpen)
			{
				QualitySettings.SetQualityLevel(0, true);
				Time.timeScale = 0;
				AudioListener.pause=true;
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Began && GraphicsMedium.HitTest(Input.GetTouch(i).position) && !GamePaused && GraphicsOpen)
			{
				QualitySettings.SetQualityLevel(1, true);
				Time.timeScale = 0;
				AudioListener.pause=true;
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Began && GraphicsHigh.HitTest(Input.GetTouch(i).position) && !GamePaused && GraphicsOpen)
			{
				QualitySettings.SetQualityLevel(2, true);
				Time.timeScale = 0;
				AudioListener.pause=true;
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Back from the graphics page to the main pause page, with GamePaused set again
				// and GraphicsOpen cleared. Audio stays paused and time stays at 0.
				if (GraphicsBack.HitTest(Input.GetTouch(i).position) && !GamePaused && GraphicsOpen)
				{
					AudioListener.pause=false;
					Graphics.SetActive(false); 
					PauseGameObject.SetActive(true);
					PauseButton.enabled = true;
					ChangeCam.enabled = true;
					AudioListener.pause=true;
					Time.timeScale = 0; 
					GamePaused = true;
					OptionsOpen=false;	
					PauseMenuGameObject.SetActive(true);
					GraphicsOpen=false;
				}
			}

			// Camera cycle. Else-if matters: without it, the Far branch would see UsingFarCamera
			// just set by this branch and run for the same touch, and so on round the cycle.
			// Normal to Far puts cars 5.5 away and 3 up, the player orbit at 2.5, and the
			// helicopter camera at 10 and 6.
			if(Input.GetTouch(i).phase == TouchPhase.Began && ChangeCam.HitTest(Input.GetTouch(i).position) && UsingNormalCamera)
			{
				// PlayerCamera's distance is set inside this loop. If Start found no CarCamera
				// objects, the player camera keeps its distance through the whole cycle.
				foreach (GameObject cams in CarCameras)
				{
					cams.GetComponent<CarCamera>().distance=5.5f;
					cams.GetComponent<CarCamera>().height=3f;

					PlayerCamera.GetComponent<CameraOrbit>().Distance=2.5f;
				}


				HelicopterCamera.GetComponent<HelicopterCameraNew>().distance=10f;
				HelicopterCamera.GetComponent<HelicopterCameraNew>().height=6f;


				UsingFarCamera=true;
				UsingNormalCamera=false;
				UsingCloseCamera=false;
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Began && ChangeCam.HitTest(Input.GetTouch(i).position) && UsingFarCamera)
			{
				// Far to Close: cars 3 away and 1.2 up, player orbit 1.2, helicopter 6 and 3.
				foreach (GameObject cams in CarCameras)
				{
					cams.GetComponent<CarCamera>().distance=3;
					cams.GetComponent<CarCamera>().height=1.2f;

					PlayerCamera.GetComponent<CameraOrbit>().Distance=1.2f;
				}



				HelicopterCamera.GetComponent<HelicopterCameraNew>().distance=6f;
				HelicopterCamera.GetComponent<HelicopterCameraNew>().height=3f;

				UsingCloseCamera=true;
				UsingFarCamera=false;
				UsingNormalCamera=false;
			}
			else if(Input.GetTouch(i).phase == TouchPhase.Began && ChangeCam.HitTest(Input.GetTouch(i).position) && UsingCloseCamera)
			{
				// Close back to Normal: cars 4 away and 2 up, player orbit 2, helicopter 8 and 5.
				foreach (GameObject cams in CarCameras)
				{
					cams.GetComponent<CarCamera>().distance=4f;
					cams.GetComponent<CarCamera>().height=2f;

					PlayerCamera.GetComponent<CameraOrbit>().Distance=2f;
				}

				HelicopterCamera.GetComponent<HelicopterCameraNew>().distance=8f;
				HelicopterCamera.GetComponent<HelicopterCameraNew>().height=5f;

				UsingNormalCamera=true;
				UsingCloseCamera=false;
				UsingFarCamera=false;
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// A touch starting on the gun button raises this class's IsAiming. The local
				// counter starts at 1 each time, so it always logs 2.
				if(GunButton.HitTest(Input.GetTouch(i).position))
				{
					IsAiming=true;

					int a = 1;

					a++;
					Debug.Log(a);
				}
			}

			// Lifting the finger over the gun button ends aiming and starts the aim timer. Unlike
			// the T key, the press requests no timer reset.
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(GunButton.HitTest(Input.GetTouch(i).position)){
					IsAiming=false;
					StartAimTimer=true;
				}
			}

			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Raises the switch request. The weapon blocks already ran this frame, so the
				// switch happens on the next frame.
				if(WeaponBox.HitTest(Input.GetTouch(i).position)){


					SwitchWeaponClicked=true;}
				
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Entering needs on-foot mode with GamePaused and OptionsOpen clear. Branches are
				// tried in the order truck, buggy, Car1 to Car17, helicopter, and only the first
				// whose conditions all hold runs. If two CarEnterExit permissions are set at once,
				// the earlier vehicle wins.
				if (SwitchVehicle.HitTest(Input.GetTouch(i).position) && PlayerControlling && PlayerOnly && !GamePaused && !OptionsOpen)
				{
					// The truck uses TruckZoneEntered instead of a MayEnter flag and is blocked by
					// Bullet.Car16Exploded. Its controller, camera, listener and sound go on, and
					// the driving Canvas replaces the on-foot controls.
					if(CarEnterExit.TruckZoneEntered && !Bullet.Car16Exploded)
					{
						Player.SetActive(false);
						TruckCab.GetComponent<CarControllerV2> ().enabled = true;
						TruckCamera.enabled = true;
						TruckCamera.GetComponent<AudioListener>().enabled=true;
						PlayerControls.SetActive(false);
						Canvas.SetActive(true);
						// The deactivated player is parented at the vehicle's origin, so its
						// transform moves with the vehicle while hidden.
						Player.transform.parent = TruckCab.transform;
						Player.transform.localPosition=Vector3.zero;
						// PlayerArea goes with the vehicle and takes its rotation; exit returns it
						// to Player.
						PlayerArea.transform.parent=TruckCab.transform;
						PlayerArea.transform.rotation=TruckCab.transform.rotation;

						DrivingTruck =true;
						PlayerOnly = false;
						DroveTruck=true;
						VehicleControlling = true;
						PlayerControlling=false;
						TruckCab.GetComponentInChildren<AudioSource>().audio.enabled=true;
						// The cab and the first BoxCollider on it or its children are tagged
						// PlayerCar while driven; exit sets both back to AICars.
						TruckCab.tag="PlayerCar";
						TruckCab.GetComponentInChildren<BoxCollider>().tag="PlayerCar";
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.BuggyZoneEntered && CarEnterExit.MayEnterBuggy && !Bullet.Car15Exploded){
						// The buggy needs both BuggyZoneEntered and MayEnterBuggy and is blocked
						// by Bullet.Car15Exploded. Otherwise the steps match the truck's.
						Player.SetActive(false);
						Buggy.GetComponent<CarControllerV2> ().enabled = true;
						BuggyCamera.enabled=true;
						BuggyCamera.GetComponent<AudioListener>().enabled=true;
						PlayerControls.SetActive(false);
						Canvas.SetActive(true);
						Player.transform.parent=Buggy.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Buggy.transform;
						PlayerArea.transform.rotation=Buggy.transform.rotation;

						DrivingBuggy =true;
						PlayerOnly = false;
						DroveBuggy=true;
						VehicleControlling = true;
						PlayerControlling=false;
						Buggy.GetComponentInChildren<AudioSource>().audio.enabled=true;
						Buggy.tag="PlayerCar";
						Buggy.GetComponentInChildren<BoxCollider>().tag="PlayerCar";
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar1 && !Bullet.Car6Exploded){
						// Car1 is blocked by Bullet.Car6Exploded. AICamera1 is the only one of
						// AICamera1 to AICamera14 left enabled, and the controller is found with
						// GetComponentInChildren.
						AICamera1.enabled=true;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car1.tag="PlayerCar";
						Car1.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera1.GetComponent<AudioListener>().enabled=true;
						Car1.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car1.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car1.transform;
						PlayerArea.transform.rotation=Car1.transform.rotation;
						Canvas.SetActive(true);
						// Car1 to Car14 are made non-kinematic on entry, so physics moves the
						// Rigidbody while the car is driven.
						Car1.rigidbody.isKinematic=false;
						DrivingCar1 =true;
						PlayerOnly = false;
						DroveCar1=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car1.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar2 && !Bullet.Car5Exploded){
						// Car2 follows Car1's steps with AICamera2 and is blocked by
						// Bullet.Car5Exploded.
						AICamera2.enabled=true;
						AICamera1.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car2.tag="PlayerCar";
						Car2.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera2.GetComponent<AudioListener>().enabled=true;
						Car2.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car2.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car2.transform;
						PlayerArea.transform.rotation=Car2.transform.rotation;
						Canvas.SetActive(true);
						Car2.rigidbody.isKinematic=false;
						DrivingCar2 =true;
						PlayerOnly = false;
						DroveCar2=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car2.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar3 && !Bullet.Car3Exploded){
						// Car3 is blocked by Bullet.Car3Exploded; same steps with AICamera3.
						AICamera3.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car3.tag="PlayerCar";
						Car3.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera3.GetComponent<AudioListener>().enabled=true;
						Car3.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car3.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car3.transform;
						PlayerArea.transform.rotation=Car3.transform.rotation;
						Canvas.SetActive(true);
						Car3.rigidbody.isKinematic=false;
						DrivingCar3 =true;
						PlayerOnly = false;
						DroveCar3=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car3.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar4 && !Bullet.Car1Exploded){
						// Car4 is blocked by Bullet.Car1Exploded; same steps with AICamera4.
						AICamera4.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car4.tag="PlayerCar";
						Car4.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera4.GetComponent<AudioListener>().enabled=true;
						Car4.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car4.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car4.transform;
						PlayerArea.transform.rotation=Car4.transform.rotation;
						Canvas.SetActive(true);
						Car4.rigidbody.isKinematic=false;
						DrivingCar4 =true;
						PlayerOnly = false;
						DroveCar4=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car4.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar5 && !Bullet.Car4Exploded){
						// Car5 is blocked by Bullet.Car4Exploded; same steps with AICamera5.
						AICamera5.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car5.tag="PlayerCar";
						Car5.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera5.GetComponent<AudioListener>().enabled=true;
						Car5.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car5.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car5.transform;
						PlayerArea.transform.rotation=Car5.transform.rotation;
						Canvas.SetActive(true);
						Car5.rigidbody.isKinematic=false;
						DrivingCar5 =true;
						PlayerOnly = false;
						DroveCar5=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car5.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar6 && !Bullet.Car2Exploded){
						// Car6 is blocked by Bullet.Car2Exploded; same steps with AICamera6.
						AICamera6.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car6.tag="PlayerCar";
						Car6.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera6.GetComponent<AudioListener>().enabled=true;
						Car6.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car6.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car6.transform;
						PlayerArea.transform.rotation=Car6.transform.rotation;
						Canvas.SetActive(true);
						Car6.rigidbody.isKinematic=false;
						DrivingCar6 =true;
						PlayerOnly = false;
						DroveCar6=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car6.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar7 && !Bullet.Car7Exploded){
						// From Car7 to Car14, each car is blocked by the Bullet exploded flag with
						// its own number and uses the AICamera with that number.
						AICamera7.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car7.tag="PlayerCar";
						Car7.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera7.GetComponent<AudioListener>().enabled=true;
						Car7.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car7.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car7.transform;
						PlayerArea.transform.rotation=Car7.transform.rotation;
						Canvas.SetActive(true);
						Car7.rigidbody.isKinematic=false;
						DrivingCar7 =true;
						PlayerOnly = false;
						DroveCar7=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car7.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar8 && !Bullet.Car8Exploded){
						AICamera8.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car8.tag="PlayerCar";
						Car8.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera8.GetComponent<AudioListener>().enabled=true;
						Car8.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car8.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car8.transform;
						PlayerArea.transform.rotation=Car8.transform.rotation;
						Canvas.SetActive(true);
						Car8.rigidbody.isKinematic=false;
						DrivingCar8 =true;
						PlayerOnly = false;
						DroveCar8=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car8.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar9 && !Bullet.Car9Exploded){
						AICamera9.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car9.tag="PlayerCar";
						Car9.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera9.GetComponent<AudioListener>().enabled=true;
						Car9.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car9.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car9.transform;
						PlayerArea.transform.rotation=Car9.transform.rotation;
						Canvas.SetActive(true);
						Car9.rigidbody.isKinematic=false;
						DrivingCar9 =true;
						PlayerOnly = false;
						DroveCar9=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car9.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}
					
					else if(CarEnterExit.MayEnterCar10 && !Bullet.Car10Exploded){
						AICamera10.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car10.tag="PlayerCar";
						Car10.GetComponentInChildren<BoxCollider>().tag="PlayerCar";

						AICamera10.GetComponent<AudioListener>().enabled=true;
						Car10.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car10.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car10.transform;
						PlayerArea.transform.rotation=Car10.transform.rotation;
						Canvas.SetActive(true);
						Car10.rigidbody.isKinematic=false;
						DrivingCar10 =true;
						PlayerOnly = false;
						DroveCar10=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car10.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar11 && !Bullet.Car11Exploded){
						AICamera11.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car11.tag="PlayerCar";
						Car11.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera11.GetComponent<AudioListener>().enabled=true;
						Car11.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car11.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car11.transform;
						PlayerArea.transform.rotation=Car11.transform.rotation;
						Canvas.SetActive(true);
						Car11.rigidbody.isKinematic=false;
						DrivingCar11 =true;
						PlayerOnly = false;
						DroveCar11=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car11.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar12 && !Bullet.Car12Exploded){
						AICamera12.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						Car12.tag="PlayerCar";
						Car12.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera12.GetComponent<AudioListener>().enabled=true;
						Car12.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car12.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car12.transform;
						PlayerArea.transform.rotation=Car12.transform.rotation;
						Canvas.SetActive(true);
						Car12.rigidbody.isKinematic=false;
						DrivingCar12 =true;
						PlayerOnly = false;
						DroveCar12=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car12.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar13 && !Bullet.Car13Exploded){
						AICamera13.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera14.enabled=false;

						Car13.tag="PlayerCar";
						Car13.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera13.GetComponent<AudioListener>().enabled=true;
						Car13.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car13.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car13.transform;
						PlayerArea.transform.rotation=Car13.transform.rotation;
						Canvas.SetActive(true);
						Car13.rigidbody.isKinematic=false;
						DrivingCar13 =true;
						PlayerOnly = false;
						DroveCar13=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car13.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar14 && !Bullet.Car14Exploded){
						AICamera14.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;

						Car14.tag="PlayerCar";
						Car14.GetComponentInChildren<BoxCollider>().tag="PlayerCar";


						AICamera14.GetComponent<AudioListener>().enabled=true;
						Car14.GetComponentInChildren<CarControllerV2>().enabled = true;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Player.transform.parent=Car14.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car14.transform;
						PlayerArea.transform.rotation=Car14.transform.rotation;
						Canvas.SetActive(true);
						Car14.rigidbody.isKinematic=false;
						DrivingCar14 =true;
						PlayerOnly = false;
						DroveCar14=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car14.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar15 && !Bullet.Car17Exploded){
						// Car15 is blocked by Bullet.Car17Exploded. Unlike Car1 to Car14, it
						// leaves the other AI cameras as they are, doesn't change its Rigidbody,
						// and finds its controller on the root with GetComponent.
						Player.SetActive(false);
						Car15.GetComponent<CarControllerV2>().enabled = true;

						AICamera15.enabled=true;

						AICamera15.GetComponent<AudioListener>().enabled=true;
						PlayerControls.SetActive(false);
						Canvas.SetActive(true);
						Player.transform.parent=Car15.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car15.transform;
						PlayerArea.transform.rotation=Car15.transform.rotation;
						DrivingCar15 =true;
						PlayerOnly = false;
						DroveCar15=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car15.tag="PlayerCar";
						Car15.GetComponentInChildren<BoxCollider>().tag="PlayerCar";
						Car15.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar16 && !Bullet.Car18Exploded){
						// Car16 is blocked by Bullet.Car18Exploded; same steps as Car15 with
						// AICamera16.
						Player.SetActive(false);
						Car16.GetComponent<CarControllerV2>().enabled = true;

						AICamera16.enabled=true;

						AICamera16.GetComponent<AudioListener>().enabled=true;
						PlayerControls.SetActive(false);
						Canvas.SetActive(true);
						Player.transform.parent=Car16.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car16.transform;
						PlayerArea.transform.rotation=Car16.transform.rotation;
						DrivingCar16 =true;
						PlayerOnly = false;
						DroveCar16=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car16.tag="PlayerCar";
						Car16.GetComponentInChildren<BoxCollider>().tag="PlayerCar";
						Car16.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterCar17 && !Bullet.Car19Exploded){
						// Car17 is blocked by Bullet.Car19Exploded; same steps as Car15 with
						// AICamera17.
						Player.SetActive(false);
						Car17.GetComponent<CarControllerV2>().enabled = true;

						AICamera17.enabled=true;

						AICamera17.GetComponent<AudioListener>().enabled=true;
						PlayerControls.SetActive(false);
						Canvas.SetActive(true);
						Player.transform.parent=Car17.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Car17.transform;
						PlayerArea.transform.rotation=Car17.transform.rotation;
						DrivingCar17 =true;
						PlayerOnly = false;
						DroveCar17=true;
						VehicleControlling=true;
						PlayerControlling=false;
						Car17.tag="PlayerCar";
						Car17.GetComponentInChildren<BoxCollider>().tag="PlayerCar";

						Car17.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=true;
						
					}

					else if(CarEnterExit.MayEnterHelicopter && !FlyingHelicopter)
						{

						// The helicopter is checked last and needs MayEnterHelicopter with
						// FlyingHelicopter clear; no Bullet flag applies. It disables AICamera1 to
						// AICamera14 like the cars, but uses its own controls object instead of
						// the Canvas and hides the gun button.
						HelicopterCamera.enabled=true;
						AICamera1.enabled=false;
						AICamera2.enabled=false;
						AICamera3.enabled=false;
						AICamera4.enabled=false;
						AICamera5.enabled=false;
						AICamera6.enabled=false;
						AICamera7.enabled=false;
						AICamera8.enabled=false;
						AICamera9.enabled=false;
						AICamera10.enabled=false;
						AICamera11.enabled=false;
						AICamera12.enabled=false;
						AICamera13.enabled=false;
						AICamera14.enabled=false;

						HelicopterCamera.GetComponent<AudioListener>().enabled=true;
						Helicopter.GetComponent<HelicopterControls>().enabled = true;
						// Shows the helicopter's own controls. Canvas is hidden below because it
						// belongs to ground vehicles.
						HelicopterControls.SetActive(true);
						Player.transform.parent=Helicopter.transform;
						Player.transform.localPosition=Vector3.zero;
						PlayerArea.transform.parent=Helicopter.transform;
						PlayerArea.transform.rotation=Helicopter.transform.rotation;
						Player.SetActive(false);
						PlayerControls.SetActive(false);
						Canvas.SetActive(false);

						FlyingHelicopter =true;
						PlayerOnly = false;
						HelicopterControlling=true;
						PlayerControlling=false;
						Helicopter.GetComponentInChildren<AudioSource>().audio.enabled=true;
						GunButton.enabled=false;
						// Update sets SwitchVehicle from ShowEnterExitButton every frame, so
						// forcing the flag here keeps the switch button visible for the exit
						// touch.
						CarEnterExit.ShowEnterExitButton=true;
						SwitchVehicle.enabled = true;
						// VehicleControlling is what the exit handler checks, so the helicopter
						// can be left with the same button.
						VehicleControlling=true;

						
					}

					// Skips the rest of the loop body for this touch. Entry has just set
					// VehicleControlling and cleared PlayerOnly, so without this the exit handler
					// below would match the same touch and leave the vehicle at once.
					continue;
				}
			}
			
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Leaving needs vehicle mode with GamePaused and OptionsOpen clear. The branches
				// are separate ifs, but each re-checks VehicleControlling and !PlayerOnly, which
				// the first matching branch flips, so one touch leaves at most one vehicle.
				if (SwitchVehicle.HitTest(Input.GetTouch(i).position) && VehicleControlling && !PlayerOnly && !GamePaused && !OptionsOpen)
				{
					// Undoes the truck entry: player back on; truck controller, camera and
					// listener off; on-foot controls back; player moved from the cab to
					// TruckGetOutPosition.
					if(DrivingTruck && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						TruckCab.GetComponent<CarControllerV2> ().enabled = false;
						TruckCamera.enabled = false;
						TruckCamera.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity; //reset instantiating rotation
						Player.transform.position=TruckGetOutPosition.transform.position; //instantiate at truckcab getout position
						// PlayerArea goes back under Player and is snapped to its position and
						// rotation, undoing the rotation it took on entry.
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						PlayerControlling=true;
						VehicleControlling=false;
						TruckCab.GetComponentInChildren<AudioSource>().audio.enabled=false;
						// Both the cab and its first BoxCollider go back to AICars, as before
						// entry.
						TruckCab.tag="AICars";
						TruckCab.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						// Runs after Player is active again, to re-raise the held weapon's start
						// flag.
						ResetAnimator();

					}

					// The buggy exit matches the truck's, using BuggyCamera and
					// BuggyGetOutPosition.
					if(DrivingBuggy && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Buggy.GetComponent<CarControllerV2> ().enabled = false;
						BuggyCamera.enabled = false;
						BuggyCamera.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=BuggyGetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingBuggy =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Buggy.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Buggy.tag="AICars";
						Buggy.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;
						ResetAnimator();

					}
					
					// Car1 to Car17 leave the same way, each with its own AICamera and get-out
					// marker.
					if(DrivingCar1 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car1.GetComponent<CarControllerV2> ().enabled = false;
						AICamera1.enabled=false;
						AICamera1.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car1GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar1 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car1.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car1.tag="AICars";
						Car1.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar2 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car2.GetComponent<CarControllerV2> ().enabled = false;
						AICamera2.enabled=false;
						AICamera2.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car2GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar2 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car2.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car2.tag="AICars";
						Car2.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar3 && VehicleControlling && !PlayerOnly)
					{
						// Leaving Car3 sets MayEnterCar3 and clears MayEnterCar4. As far as these
						// two flags go, the entry chain next picks Car3, not Car4.
						CarEnterExit.MayEnterCar3=true;
						CarEnterExit.MayEnterCar4=false;
						Player.SetActive(true);
						Car3.GetComponent<CarControllerV2> ().enabled = false;
						AICamera3.enabled=false;
						AICamera3.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car3GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar3 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car3.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car3.tag="AICars";
						Car3.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar4 && VehicleControlling && !PlayerOnly)
					{
						// Leaving Car4 does the reverse of the Car3 exit: MayEnterCar4 is set and
						// MayEnterCar3 cleared.
						CarEnterExit.MayEnterCar4=true;
						CarEnterExit.MayEnterCar3=false;
						Player.SetActive(true);
						Car4.GetComponent<CarControllerV2> ().enabled = false;
						AICamera4.enabled=false;
						AICamera4.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car4GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar4 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car4.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car4.tag="AICars";
						Car4.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar5 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car5.GetComponent<CarControllerV2> ().enabled = false;
						AICamera5.enabled=false;
						AICamera5.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car5GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar5 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car5.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car5.tag="AICars";
						Car5.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar6 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car6.GetComponent<CarControllerV2> ().enabled = false;
						AICamera6.enabled=false;
						AICamera6.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car6GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar6 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car6.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car6.tag="AICars";
						Car6.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar7 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car7.GetComponent<CarControllerV2> ().enabled = false;
						AICamera7.enabled=false;
						AICamera7.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car7GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar7 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car7.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car7.tag="AICars";
						Car7.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar8 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car8.GetComponent<CarControllerV2> ().enabled = false;
						AICamera8.enabled=false;
						AICamera8.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car8GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar8 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car8.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car8.tag="AICars";
						Car8.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar9 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car9.GetComponent<CarControllerV2> ().enabled = false;
						AICamera9.enabled=false;
						AICamera9.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car9GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar9 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car9.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car9.tag="AICars";
						Car9.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar10 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car10.GetComponent<CarControllerV2> ().enabled = false;
						AICamera10.enabled=false;
						AICamera10.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car10GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar10 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car10.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car10.tag="AICars";
						Car10.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar11 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car11.GetComponent<CarControllerV2> ().enabled = false;
						AICamera11.enabled=false;
						AICamera11.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car11GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar11 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car11.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car11.tag="AICars";
						Car11.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar12 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car12.GetComponent<CarControllerV2> ().enabled = false;
						AICamera12.enabled=false;
						AICamera12.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car12GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar12 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car12.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car12.tag="AICars";
						Car12.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar13 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car13.GetComponent<CarControllerV2> ().enabled = false;
						AICamera13.enabled=false;
						AICamera13.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car13GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar13 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car13.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car13.tag="AICars";
						Car13.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar14 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car14.GetComponent<CarControllerV2> ().enabled = false;
						AICamera14.enabled=false;
						AICamera14.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car14GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingTruck =false;
						DrivingCar14 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car14.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car14.tag="AICars";
						Car14.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					// Car15's exit turns off only its own camera and listener, matching an entry
					// that left the other AI cameras untouched.
					if(DrivingCar15 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car15.GetComponent<CarControllerV2> ().enabled = false;
						AICamera15.enabled=false;
						AICamera15.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car15GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar15 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car15.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car15.tag="AICars";
						Car15.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar16 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car16.GetComponent<CarControllerV2> ().enabled = false;
						AICamera16.enabled=false;
						AICamera16.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car16GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar16 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car16.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car16.tag="AICars";
						Car16.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					
					if(DrivingCar17 && VehicleControlling && !PlayerOnly)
					{
						Player.SetActive(true);
						Car17.GetComponent<CarControllerV2> ().enabled = false;
						AICamera17.enabled=false;
						AICamera17.GetComponent<AudioListener>().enabled=false;
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity;
						Player.transform.position=Car17GetOutPosition.transform.position;
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						DrivingCar17 =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Car17.GetComponentInChildren<AudioSource>().audio.enabled=false;
						Car17.tag="AICars";
						Car17.GetComponentInChildren<BoxCollider>().tag="AICars";
						GunButton.enabled=false;	
						ResetAnimator();
					}
					//leave the helicopter

					if(FlyingHelicopter && VehicleControlling && !PlayerOnly)
					{
						// Reverses the helicopter entry: it hides the helicopter controls, shows
						// PlayerControls and turns the helicopter sound off. No tags are restored,
						// since entry didn't retag the helicopter.
						Player.SetActive(true);
						Helicopter.GetComponent<HelicopterControls> ().enabled = false;
						HelicopterCamera.enabled = false;
						HelicopterCamera.GetComponent<AudioListener>().enabled=false;
						HelicopterControls.SetActive(false);
						PlayerControls.SetActive(true);
						Canvas.SetActive(false);
						Player.transform.parent=null;
						Player.transform.rotation=Quaternion.identity; //reset instantiating rotation
						Player.transform.position=HelicoptergetOutPosition.transform.position; //instantiate at helicopter getout position
						PlayerArea.transform.parent=Player.transform;
						PlayerArea.transform.position=Player.transform.position;
						PlayerArea.transform.rotation=Player.transform.rotation;
						PlayerOnly = true;
						FlyingHelicopter =false;
						PlayerControlling=true;
						VehicleControlling=false;
						Helicopter.GetComponent<AudioSource>().audio.enabled=false;
						GunButton.enabled=true;	
						VehicleControlling=false;	
						ResetAnimator();
					}
				}
			}
		}
	}
		
	/// <summary>
	/// Sets GunScript's start flag for whichever weapon is held when the player leaves a vehicle.
	/// The checks are separate ifs, but the weapon blocks in Update leave only one With flag set,
	/// so at most one start flag is raised.
	/// </summary>
	void ResetAnimator(){
		if(WithNoWeapon){
			WithNoWeapon=true;}
		if(WithPistol){
			GunScript.StartPistol=true;}
		if(WithAK){
			
			GunScript.StartAK=true;}
		if(WithM4){
			GunScript.StartM4=true;}
	}
	
	
}
