/*
 * Runs the game's whole screen flow from one MonoBehaviour. A two-level state machine lives in
 * static fields: loopMainState picks splash, menu, credits, in-game, pause or game over, and
 * loopSubState steps each one through enter, update and exit. Awake measures the screen, picks a
 * platform code, subscribes ad, billing and alert callbacks, loads saved preferences and lays out
 * the UI before the first frame. Each Update first turns touches or clicks into per-frame request
 * flags by raycasting button colliders, then lets the current state consume those flags, fade the
 * black overlay and name its successor in loopNewState before switching. The asset and UI helpers
 * branch on loopMainState and loopPrevState, so callers set those fields before calling them. The
 * public static request flags (needGamePauseState, needGameOverState, needHowToPlayPause) are read
 * at the next in-game update, whoever sets them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System;

using UnityEngine;
using System.Collections;

/// <summary>
/// Serializable MonoBehaviour whose inspector-assigned renderers, text meshes and helper scripts
/// must all be set, because Awake reads a component from each one without null checks.
/// </summary>
[Serializable]
public class LoopHandler : MonoBehaviour
{
	// variables
	[System.NonSerialized]
	public static int PLATFORM_IOS;
	[System.NonSerialized]
	public static int PLATFORM_ANDROID = 1;
	[System.NonSerialized]
	public static int PLATFORM_WINPHONE = 2;
	[System.NonSerialized]
	public static int PLATFORM_PSVITA = 3;
	[System.NonSerialized]
	public static int PLATFORM_DESKTOP = 4;
	[System.NonSerialized]
	public static float xWidth;
	[System.NonSerialized]
	public static float yHeight;
	/// <summary>
	/// Aspect-ratio buckets that Awake snaps the measured ratio onto. AdjustToCurrentScreen and the
	/// menu jewel size compare deviceScreenAR to these with ==, so the values here and the ones
	/// Awake assigns must stay identical.
	/// </summary>
	[System.NonSerialized]
	public static float SCREEN_AR_3_2 = 1.5f;
	[System.NonSerialized]
	public static float SCREEN_AR_4_3 = 1.33f;
	[System.NonSerialized]
	public static float SCREEN_AR_5_3 = 1.66f;
	[System.NonSerialized]
	public static float SCREEN_AR_5_3_B = 1.7f;
	[System.NonSerialized]
	public static float SCREEN_AR_16_9 = 1.77f;
	[System.NonSerialized]
	public static float SCREEN_AR_16_10 = 1.6f;
	[System.NonSerialized]
	public static float SCREEN_AR_9_5 = 1.8f;
	[System.NonSerialized]
	public static int devicePlatform;
	[System.NonSerialized]
	public static float deviceScreenAR;
	/// <summary>
	/// Per-state timers in seconds, advanced by the clamped frameSpeed. In the splash, timer1
	/// counts the logo hold. In the menu, timer1 to timer4 limit the quit, purchase and more-games,
	/// social, and clear buttons to one press per 2 seconds, and timer5 paces the slice hint pulse.
	/// </summary>
	private float timer1 = 0;
	private float timer2 = 0;
	private float timer3 = 0;
	private float timer4 = 0;
	private float timer5 = 0;
	[System.NonSerialized]
	public static int SPLASH_STATE = 0;
	[System.NonSerialized]
	public static int MAIN_STATE = 1;
	[System.NonSerialized]
	public static int CREDITS_STATE = 2;
	[System.NonSerialized]
	public static int INGAME_STATE = 3;
	[System.NonSerialized]
	public static int PAUSE_STATE = 4;
	[System.NonSerialized]
	public static int GAMEOVER_STATE = 5;
	[System.NonSerialized]
	public static int ENTER_STATE = 0;
	[System.NonSerialized]
	public static int UPDATE_STATE = 1;
	[System.NonSerialized]
	public static int EXIT_STATE = 2;
	/// <summary>
	/// Marker meaning "no state", used for loopPrevState before the first transition and for
	/// loopNewState whenever no transition is pending.
	/// </summary>
	[System.NonSerialized]
	public static int NONE = -1;
	[System.NonSerialized]
	public static int loopMainState = SPLASH_STATE;
	[System.NonSerialized]
	public static int loopSubState = ENTER_STATE;
	/// <summary>
	/// loopPrevState is the state just left; ActivateUI hides that state's objects, and the menu
	/// and in-game ENTER phases use it to choose music and cleanup. loopNewState is the target
	/// picked during UPDATE, read during EXIT, and reset to NONE once the switch is done.
	/// </summary>
	[System.NonSerialized]
	public static int loopPrevState = NONE;
	[System.NonSerialized]
	public static int loopNewState = NONE;
	/// <summary>
	/// True while the black overlay fades out at the start of play. The in-game update does nothing
	/// else until the fade ends, and time-slow taps are ignored meanwhile.
	/// </summary>
	private bool needInGameFadeIn = false;
	/// <summary>
	/// Records which way the last time-slow tap points. True means slow motion was already on when
	/// the effect spawned, so the next in-game update turns it off; false means the tap should turn
	/// it on.
	/// </summary>
	private bool canDisableTimeSlow = false;
	[System.NonSerialized]
	public static int currentFingerID = -1;
	[System.NonSerialized]
	public static bool gameInPause = false;
	[System.NonSerialized]
	public static bool needGamePauseState = false;
	[System.NonSerialized]
	public static bool needGameOverState = false;
	[System.NonSerialized]
	public static bool needHowToPlayPause = false;
	/// <summary>
	/// Phase of the menu's slice hint pulse: 0 while its alpha rises, 1 while it falls.
	/// </summary>
	private int textSliceState = 0;
	[System.NonSerialized]
	public static int enableHowToPlay = 1;
	[System.NonSerialized]
	public static int enableMusic = 1;
	[System.NonSerialized]
	public static int enableSound = 1;
	/// <summary>
	/// Number of tutorial entries; InitUserData sizes howToTextsNeededList from it, and each index
	/// maps to one "howTo{i}-show" PlayerPrefs key.
	/// </summary>
	[System.NonSerialized]
	public static int HOW_TO_COUNT = 9;
	/// <summary>
	/// One state value per tutorial text. The menu toggle writes 2 to every entry (tutorial off) or
	/// 0 (tutorial on). InitUserData turns a stored 1 into 0 and forces the tutorial off when no
	/// entry is 0.
	/// </summary>
	[System.NonSerialized]
	public static int[] howToTextsNeededList = null;
	/// <summary>
	/// Phases in seconds for the purchase button pulse (angleRot1) and the menu jewel bob
	/// (angleRot2). Both are reset to 0 on each menu entry.
	/// </summary>
	private float angleRot1 = 0;
	private float angleRot2 = 0;
	/// <summary>
	/// Base values for the menu animations, set at the end of AdjustToCurrentScreen: the jewel
	/// rests at y -0.05, and the purchase button pulses around the scale it had after layout.
	/// </summary>
	private float defaultJewelYPos = 0;
	private Vector3 defaultPurchaseButtonScale = Vector3.zero;
	/// <summary>
	/// The splash leaves its 2-second hold only while this is true; otherwise it stays on the logo.
	/// </summary>
	private bool isAppLicensed = true;
	/// <summary>
	/// Chooses the tablet banner size in ShowBannerAd; Awake sets it from the screen's physical
	/// diagonal, or from its pixel size when the DPI is unknown.
	/// </summary>
	bool isTablet = false;
	/// <summary>
	/// Set when the first Android banner is created, so later show calls only unhide it.
	/// PurchaseSucceededEvent clears it after destroying the banner.
	/// </summary>
	private bool isBannerCreated = false;
	/// <summary>
	/// On iOS, when true, the credits panel stops at y -0.055 instead of 0.
	/// </summary>
	private bool isIADAvailable = false;
	/// <summary>
	/// Set only by BillingSupportedEvent. The purchase button and the restore path do nothing on
	/// Android until it is true.
	/// </summary>
	private bool isInAppBillingSupported = false;
	/// <summary>
	/// In-memory copy of the "content_1_no.ads" PlayerPrefs value. When true, the code skips
	/// banners and interstitials and hides the purchase button.
	/// </summary>
	private bool isContent1Unlocked = false;
	[System.NonSerialized]
	public static int CHARTBOOST = 1;
	[System.NonSerialized]
	public static int STANDARD = 0;
	/// <summary>
	/// Set when the more-games button is pressed. The more-apps cache callbacks show or open
	/// anything only while it is set, and clear it afterwards.
	/// </summary>
	private bool requestMoreApps = false;
	/// <summary>
	/// Counter that rations interstitials. 0 means one may be shown; after a show it counts up on
	/// each later call until it passes the frequency and wraps to 0.
	/// </summary>
	private int interstitialShowInterval = 0;
	/// <summary>
	/// Seconds since the last interstitial was shown, or -1 when not running. Update adds
	/// frameSpeed to it only while it is not -1.
	/// </summary>
	private float interstitialTimer = -1;
	/// <summary>
	/// Minimum gap in seconds between interstitials once the timer is running, plus how many calls
	/// the menu and game-over paths must skip between shows.
	/// </summary>
	private float INTERSTITIAL_TTL = 100;
	private int INTERSTITIAL_MENU_FREQUENCY = 2;
	private int INTERSTITIAL_INGAME_FREQUENCY = 2;
	/// <summary>
	/// Gate the SMS and email share buttons on iOS. On other platforms the email condition used
	/// throughout is always true, so the email button is always loaded, shown and hidden.
	/// </summary>
	private bool isSmsSupported = false;
	private bool isEmailSupported = false;
	/// <summary>
	/// Switches store-specific paths: which social service is initialised, whether the purchase
	/// button shows, and where the more-games button and the quit prompt lead.
	/// </summary>
	private bool isSamsungAndroidMarket = false;
	/// <summary>
	/// Set in Start only when a remote reply reads exactly "yes"; it re-enables the ad and
	/// more-apps paths that isSamsungAndroidMarket would otherwise skip.
	/// </summary>
	private bool samsungExtraAds = false;
	/// <summary>
	/// Read only by ActivateUI, where it keeps the social button visible when
	/// isSamsungAndroidMarket is set.
	/// </summary>
	private bool samsungSocialGaming = false;

	/// <summary>
	/// Scene references set in the inspector. Awake reads .transform or GetComponent on most of
	/// these straight away, so an unassigned one makes Awake throw.
	/// </summary>
	public MeshRenderer eLANBEVIALogoRenderer;
	public MeshRenderer eGameTitleRenderer;
	public MeshRenderer eJewelFlareRenderer;
	public MeshRenderer eLifeBgRenderer;
	public MeshRenderer eTimeBgRenderer;
	public MeshRenderer bgStaticRenderer;
	public MeshRenderer bgChessboardRenderer;
	public MeshRenderer bgBlackRenderer;
	public MeshRenderer buttonPurchaseRenderer;
	public MeshRenderer buttonMoreGamesRenderer;
	public MeshRenderer buttonSocialGamingRenderer;
	public MeshRenderer buttonCreditsRenderer;
	public MeshRenderer buttonQuitRenderer;
	public MeshRenderer buttonBackRenderer;
	public MeshRenderer buttonClearRenderer;
	public MeshRenderer buttonHowToRenderer;
	public MeshRenderer buttonMusicRenderer;
	public MeshRenderer buttonSoundRenderer;
	public MeshRenderer buttonMenuRenderer;
	public MeshRenderer buttonResumeRenderer;
	public MeshRenderer buttonPauseRenderer;
	public MeshRenderer buttonSlowTimeRenderer;
	public MeshRenderer buttonShareSMSRenderer;
	public MeshRenderer buttonShareEmailRenderer;
	public MeshRenderer buttonHowToOffRenderer;
	public MeshRenderer buttonMusicOffRenderer;
	public MeshRenderer buttonSoundOffRenderer;
	/// <summary>
	/// Transforms cached in Awake, so the per-frame scale and position animations avoid repeated
	/// component lookups.
	/// </summary>
	private Transform eGameTitleTransform;
	private Transform eJewelFlareTransform;
	private Transform buttonPurchaseTransform;
	private Transform buttonMenuTransform;
	private Transform buttonResumeTransform;
	private Transform buttonPauseTransform;
	private Transform buttonSlowTimeTransform;
	private Transform textStatLevelTransform;
	private Transform textStatEarnedTransform;
	private Transform textStatJewelSmashedTransform;
	private Transform textStatComboCountTransform;
	private Transform textStatMaxHitsTransform;
	/// <summary>
	/// Button colliders that the input code raycasts against. Each button object needs a Collider,
	/// otherwise the "as Collider" cast stores null and the first raycast against it throws.
	/// </summary>
	private Collider buttonPurchaseCollider;
	private Collider buttonMoreGamesCollider;
	private Collider buttonSocialGamingCollider;
	private Collider buttonCreditsCollider;
	private Collider buttonQuitCollider;
	private Collider buttonBackCollider;
	private Collider buttonClearCollider;
	private Collider buttonHowToCollider;
	private Collider buttonMusicCollider;
	private Collider buttonSoundCollider;
	private Collider buttonMenuCollider;
	private Collider buttonResumeCollider;
	private Collider buttonPauseCollider;
	private Collider buttonShareSMSCollider;
	private Collider buttonShareEmailCollider;
	/// <summary>
	/// Text meshes whose game objects ActivateUI switches on and off per state; the score, level
	/// and stats texts are rewritten from StageHandler and ScoreHandler values.
	/// </summary>
	public TextMesh textGameVersion;
	public TextMesh textSlice;
	public TextMesh textLoading;
	public TextMesh textPause;
	public TextMesh textGameOver;
	public TextMesh textStatLevel;
	public TextMesh textStatEarned;
	public TextMesh textStatJewelSmashed;
	public TextMesh textStatComboCount;
	public TextMesh textStatMaxHits;
	public TextMesh textScore;
	public TextMesh textLevel;
	public TextMesh textLevelCounter;
	public TextMesh textShare;
	/// <summary>
	/// Stage controller whose Init, Clear, ClearFinal, CleanUp and SaveData are called at fixed
	/// points of the state transitions; StageHandler's static stageState and playerState steer the
	/// in-game branch.
	/// </summary>
	public StageHandler stageScript;
	public HowToPlayManager howToManagerScript;
	public Transform mainUITransform;
	/// <summary>
	/// The credits ENTER waits for this menubar's transitionState to return to NONE before it
	/// brings up the credits bar.
	/// </summary>
	public UITransitionHandler mainMenubarScript;
	public Transform creditsUIInfoTransform;
	public UITransitionHandler creditsMenubarScript;
	public Transform lifePointsUITransform;
	public Transform timeBarUITransform;
	/// <summary>
	/// Sliceable jewel created anew on the menu entries that start from a dark overlay. Once its
	/// sliceState reaches SLICED_OBJECT, the menu exits into the game.
	/// </summary>
	private SliceHandler jewelStartScript;
	private Transform jewelStartTransform;
	/// <summary>
	/// One time-slow effect per finger slot. A new effect is spawned in a slot only while the slot
	/// compares equal to null.
	/// </summary>
	private SlowTimeFX timeslowFX01Script;
	private SlowTimeFX timeslowFX02Script;
	private Camera mainCamera;
	private Transform cameraTransform;
	private Transform objectTransform;
	/// <summary>
	/// Jewel prefab loaded by LoadMenuAssets and cleared by UnloadMenuAssets; the menu ENTER
	/// instantiates it, so menu assets must be loaded first.
	/// </summary>
	private Transform jewelStartPrefab;
	public Transform timeslowFXPrefab;
	/// <summary>
	/// Time-slow button textures kept in fields because the in-game update compares the button's
	/// current texture against buttonSlowTimeOnTex by reference.
	/// </summary>
	private Texture2D buttonSlowTimeOnTex;
	private Texture2D buttonSlowTimeOffTex;
	
	
	// main
	public void Awake()
	{
		// Caches every transform and collider once. Awake then classifies screen and platform and
		// subscribes callbacks. InitUserData runs before AdjustToCurrentScreen and ActivateUI so
		// the flags it loads are in place when the first UI is shown.
		this.eGameTitleTransform = this.eGameTitleRenderer.transform;
		this.eJewelFlareTransform = this.eJewelFlareRenderer.transform;
		this.buttonPurchaseTransform = this.buttonPurchaseRenderer.transform;
		this.buttonMenuTransform = this.buttonMenuRenderer.transform;
		this.buttonResumeTransform = this.buttonResumeRenderer.transform;
		this.buttonPauseTransform = this.buttonPauseRenderer.transform;
		this.buttonSlowTimeTransform = this.buttonSlowTimeRenderer.transform;
		this.textStatLevelTransform = this.textStatLevel.transform;
		this.textStatEarnedTransform = this.textStatEarned.transform;
		this.textStatJewelSmashedTransform = this.textStatJewelSmashed.transform;
		this.textStatComboCountTransform = this.textStatComboCount.transform;
		this.textStatMaxHitsTransform = this.textStatMaxHits.transform;
		this.buttonPurchaseCollider = this.buttonPurchaseRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonMoreGamesCollider = this.buttonMoreGamesRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonSocialGamingCollider = this.buttonSocialGamingRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonCreditsCollider = this.buttonCreditsRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonQuitCollider = this.buttonQuitRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonBackCollider = this.buttonBackRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonClearCollider = this.buttonClearRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonHowToCollider = this.buttonHowToRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonMusicCollider = this.buttonMusicRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonSoundCollider = this.buttonSoundRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonMenuCollider = this.buttonMenuRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonResumeCollider = this.buttonResumeRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonPauseCollider = this.buttonPauseRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonShareSMSCollider = this.buttonShareSMSRenderer.GetComponent(typeof(Collider)) as Collider;
		this.buttonShareEmailCollider = this.buttonShareEmailRenderer.GetComponent(typeof(Collider)) as Collider;
		this.objectTransform = transform;
		
		// screen settings
		if (Screen.width >= Screen.height) {
			// Sides are stored long-first. For example, a 1920×1080 screen gives a ratio of 1.777,
			// which is above 1.735 and lands in SCREEN_AR_16_9; 1024×600 gives 1.707 and lands in
			// SCREEN_AR_5_3_B.
			xWidth = Screen.width;
			yHeight = Screen.height;
		}
		else {
			xWidth = Screen.height;
			yHeight = Screen.width;
		}
		deviceScreenAR = xWidth / yHeight;
		// Thresholds sit between neighbouring buckets and are checked in ascending order. For
		// example, 1024×768 (1.333) becomes 4:3, 960×640 (1.5) becomes 3:2, 1280×800 (1.6) becomes
		// 16:10, and 800×480 (1.667) becomes 5:3.
		if (deviceScreenAR <= 1.415f) {
			deviceScreenAR = SCREEN_AR_4_3;
		}
		else if (deviceScreenAR <= 1.550f) {
			deviceScreenAR = SCREEN_AR_3_2;
		}
		else if (deviceScreenAR <= 1.630f) {
			deviceScreenAR = SCREEN_AR_16_10;
		}
		else if (deviceScreenAR <= 1.680f) {
			deviceScreenAR = SCREEN_AR_5_3;
		}
		else if (deviceScreenAR <= 1.735f) {
			deviceScreenAR = SCREEN_AR_5_3_B;
		}
		else {
			deviceScreenAR = SCREEN_AR_16_9;
		}
		
		// platform settings
		RuntimePlatform gamePlatform = Application.platform;
		
		// Only iOS, Android and the Windows and macOS players are matched explicitly. In the
		// default case the editor and web player count as desktop; any other platform leaves
		// devicePlatform at its current value, which is 0 (PLATFORM_IOS) on first load.
		switch (gamePlatform) {
		case RuntimePlatform.IPhonePlayer: // iOS
			LoopHandler.devicePlatform = LoopHandler.PLATFORM_IOS;
			break;
			
		case RuntimePlatform.Android:
			LoopHandler.devicePlatform = LoopHandler.PLATFORM_ANDROID;
			break;
			
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXPlayer:
			LoopHandler.devicePlatform = LoopHandler.PLATFORM_DESKTOP;
			break;
			
		default:
			if (Application.isEditor || Application.isWebPlayer) {
				LoopHandler.devicePlatform = LoopHandler.PLATFORM_DESKTOP;
			}
			break;
		}
		
		// useful stuff
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			// -2 is the value of Unity's SleepTimeout.SystemSetting, and -1, set when play starts,
			// is SleepTimeout.NeverSleep. The code switches between them on entering and leaving
			// active play, on mobile only.
			Screen.sleepTimeout = -2; // keep display on the screen
		}
		
		
		// Tablet detection runs for Android and desktop only; iOS keeps isTablet false.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			// some stuff for iOS devices
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID || LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP) {
			// some stuff for Android devices / some stuff for Desktop Application/WebPlayer
			if (Screen.dpi <= 0) {
				// Screen.dpi reports 0 when the device gives no value, so pixel size alone
				// decides: at least 1024×600 counts as a tablet.
				if (xWidth >= 1024 && yHeight >= 600) {
					this.isTablet = true;
				}
			}
			else {
				// Physical size from pixels divided by DPI, with a diagonal over 6 inches counting
				// as a tablet. For example, 1280×800 at 213 dpi gives about 6.0 and 3.76 inches, a
				// 7.1-inch diagonal, so tablet; 1920×1080 at 440 dpi gives about 5.0 inches, so
				// phone.
				float smallScreenSide = xWidth / Screen.dpi; // horizontal in inches
				float longScreenSide = yHeight / Screen.dpi; // vertical in inches
				double diagonalScreenLength = Mathf.Sqrt(Mathf.Pow(smallScreenSide, 2) + Mathf.Pow(longScreenSide, 2)); // diagonal of the screen in inches
				if (diagonalScreenLength > 6) {
					this.isTablet = true;
				}
			}
		}
		
		// setup GameCenter
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			// Google Play Game Services (Currently Unavailable in Samsung Android Market)
			if (!this.isSamsungAndroidMarket) {
				// Android chooses the social service from isSamsungAndroidMarket and iOS uses
				// GAME_CENTER; desktop initialises no session.
				SocialGaming.InitGameSession(SocialGaming.PLAY_GAMES);
			}
			else {
				SocialGaming.InitGameSession(SocialGaming.NONE);
			}
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			// Apple GameCenter
			SocialGaming.InitGameSession(SocialGaming.GAME_CENTER);
		}
		
		// setup EtceteraAndroid Alert
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			// Every native alert's button press reaches AlertButtonClickedEvent as the button's
			// label text, so the labels passed to EtceteraAndroid.showAlert must match the strings
			// that method compares.
			EtceteraAndroidManager.alertButtonClickedEvent += new Action<string>(this.AlertButtonClickedEvent);
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			//we don't implement this feature for now
		}

		// setup Ad related events
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			// The failure handler discards the error text; either way the interstitial counters
			// are reset so a later call may try again.
			AdMobAndroidManager.interstitialReceivedAdEvent += new Action(this.InterstitialReceivedAdEvent);
			AdMobAndroidManager.interstitialFailedToReceiveAdEvent += (delegate(string param1) {
				this.InterstitialFailedToReceiveAdEvent();
			});
			AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID"); // we initialize AdMob credentials
			// Chartboost cache results arrive asynchronously. The interstitial handlers fall back
			// to AdMobAndroid on failure, and the more-apps handlers act only while
			// requestMoreApps is set.
			ChartboostAndroidManager.didCacheInterstitialEvent += new Action<string>(this.DidCacheInterstitialEvent);
			ChartboostAndroidManager.didCacheMoreAppsEvent += new Action(this.DidCacheMoreAppsEvent);
			ChartboostAndroidManager.didFailToCacheInterstitialEvent += new Action<string>(this.DidFailToCacheInterstitialEvent);
			ChartboostAndroidManager.didFailToCacheMoreAppsEvent += new Action(this.DidFailToCacheMoreAppsEvent);
			ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", false); // we initialize Chartboost credentials
			if (!this.isSamsungAndroidMarket) {
				// Native default games promotions (Not able to use in Samsung Android Market)
				AppLift.AppBrain.Init(); // we initialize games promotions
			}
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			// nothing here now for iOS
		}
		
		// setup In App Billing related events
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			// Cancel and refund events are routed to the same handler as a failure, so each of
			// them clears the stored unlock.
			IABAndroidManager.billingSupportedEvent += new Action<bool>(this.BillingSupportedEvent);
			IABAndroidManager.purchaseSucceededEvent += ((String purchasedProductId) => this.PurchaseSucceededEvent(purchasedProductId));
			IABAndroidManager.purchaseFailedEvent += ((String purchasedProductId) => this.PurchaseFailedEvent(purchasedProductId));
			IABAndroidManager.purchaseCancelledEvent += ((String purchasedProductId) => this.PurchaseCancelledEvent(purchasedProductId));
			IABAndroidManager.purchaseRefundedEvent += ((String purchasedProductId) => this.PurchaseRefundedEvent(purchasedProductId));
			IABAndroidManager.transactionsRestoredEvent += new Action(this.TransactionsRestoredEvent);
			IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_KEY"); // we initialize In App Billing in Android with the Google Play License Key
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			// we don't use this option for iOS version
		}
		
		// Uncapped mobile frame rates would otherwise default to a lower cap; Update clamps
		// deltaTime separately, so gameplay speed does not depend on this value.
		Application.targetFrameRate = 60;
		// Preferences must load before layout and UI activation, because ActivateUI and later
		// states read isContent1Unlocked and the enable* flags that InitUserData sets.
		this.InitUserData(); // initialize user's game data
		this.AdjustToCurrentScreen();
		this.ActivateUI();
		// Update raycasts through this camera every frame, so the scene must contain a camera
		// tagged MainCamera before Awake runs.
		this.mainCamera = Camera.main;
		this.cameraTransform = this.mainCamera.transform;
		
		// we simulate virtual memory usage
		object[] ScratchBuffer = new object[2048];
		// Allocates 2048 arrays of 1024 bytes (2,097,152 bytes in all), then drops the only
		// reference, leaving them to the garbage collector.
		for (int y = 0; y < (ScratchBuffer.Length); y++) {
			ScratchBuffer[y] = new byte[1024];
		}
		ScratchBuffer = null;
		
		// Removes components this platform does not use, and runs a first stage cleanup before the
		// splash begins.
		this.UnloadUnusedGameAssets();
	}
	
	/// <summary>
	/// Coroutine started after Awake. Only on Android, with isSamsungAndroidMarket set and a
	/// network available, does it fetch a remote flag. The menu may already be running while the
	/// request is pending, so samsungExtraAds can turn true mid-session.
	/// </summary>
	public IEnumerator Start()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				if (this.isSamsungAndroidMarket) {
					// we check if we have extra ads
					string url01 = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec?value=jewelcut-samsung_extra_ads";
					WWW www01 = new WWW(url01);
					// Yielding the WWW object suspends the coroutine until the download completes
					// or fails; a failed request leaves text not equal to "yes", so the flag stays
					// false.
					yield return www01;
					if (www01.text == "yes") {
						this.samsungExtraAds = true;
					}
				}
			}
		}
	}
	
	public void Update()
	{
		// check for time between frame updates
		float frameSpeed = Time.deltaTime;
		// Caps the step at 1/16 s (0.0625). At 10 fps the 0.1 s delta is cut to 0.0625, so fades
		// and scale steps cannot jump. Time.deltaTime is scaled, so frameSpeed is 0 while
		// timeScale is 0 and half-size under slow motion, and that also freezes the interstitial
		// timer.
		if (frameSpeed > (1.0f / 16.0f)) { // less than 16 fps makes game unplayable
			frameSpeed = (1.0f / 16.0f);
		}
		
		// check for interstitial timer
		if (interstitialTimer != -1)
			interstitialTimer += frameSpeed;
		
		// check for touch/click interaction
		Ray inputRay = new Ray();
		// All request flags start false on every frame, so a press is handled only in the frame it
		// is detected; the state code later in this method consumes them.
		RaycastHit inputHit = new RaycastHit();
		Vector3 tapScreenPos = new Vector3();
		bool needButtonPause = false;
		bool needChangeMainState = false;
		bool needButtonPurchase = false;
		bool needButtonMoreGames = false;
		bool needButtonSocialGaming = false;
		bool needButtonCredits = false;
		bool needButtonQuit = false;
		bool needButtonBack = false;
		bool needButtonClear = false;
		bool needButtonHowTo = false;
		bool needButtonMusic = false;
		bool needButtonSound = false;
		bool needButtonMenu = false;
		bool needButtonResume = false;
		bool needButtonPauseState = false;
		bool needTouchTimeSlow = false;
		bool needButtonSMSShare = false;
		bool needButtonEmailShare = false;
		// On touch platforms only a touch in its Began phase presses anything, and only the
		// tracked finger's touches are examined.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			foreach (Touch iPhoneTouch in Input.touches) {
				// check if current tap is captured
				if (LoopHandler.currentFingerID == -1) {
					// The first Began touch claims currentFingerID. Because the ID is cleared at
					// the end of every frame that requested no state change, a second finger
					// landing while the first is held becomes the tracked touch, and with
					// touchCount of 2 or more it triggers time slow.
					if (iPhoneTouch.phase == TouchPhase.Began) {
						LoopHandler.currentFingerID = iPhoneTouch.fingerId;
					}
				}
				else if (LoopHandler.currentFingerID != iPhoneTouch.fingerId) {
					continue; // skip if the new touch is different
				}
				// Buttons are tested with Collider.Raycast limited to 20 units along the camera
				// ray; an else-if chain means the first hit wins, so the order sets priority when
				// colliders overlap.
				inputRay = this.mainCamera.ScreenPointToRay(iPhoneTouch.position);
				if (iPhoneTouch.phase == TouchPhase.Began) {
					// In play, pause and resume are checked before time slow, so a two-finger tap
					// that starts on the pause button pauses instead of slowing time.
					if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE) {
						if (this.buttonPauseCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needChangeMainState = true;
							needButtonPauseState = true;
						}
						else if (this.buttonResumeCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needChangeMainState = true;
							needButtonResume = true;
						}
						// Time Slow feature
						else if (Input.touchCount >= 2 && !this.needInGameFadeIn) {
							// Time slow also needs the tutorial setting off, so the two-finger
							// gesture does nothing while tutorials are on.
							if (LoopHandler.enableHowToPlay == 0) { // just in case that the player never see How To Play (for safety)
								Transform timeslowFXObject = null;
								needTouchTimeSlow = true;
								// Projects the first touch onto the stage plane. The near-plane
								// point's offset from the camera is multiplied by -CAM_Z_POS and z
								// is set to STAGE_Z_POS, so an offset d at the near plane becomes
								// d × -CAM_Z_POS on the stage.
								tapScreenPos = new Vector3(Input.touches[0].position.x, Input.touches[0].position.y, this.mainCamera.nearClipPlane);
								tapScreenPos = this.mainCamera.ScreenToWorldPoint(tapScreenPos);
								tapScreenPos.x = ((tapScreenPos.x - this.cameraTransform.position.x) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.x;
								tapScreenPos.y = ((tapScreenPos.y - this.cameraTransform.position.y) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.y;
								tapScreenPos.z = StageHandler.STAGE_Z_POS;
								// Picks the direction from the current mode. Slow motion already
								// on spawns a shrinking effect and sets canDisableTimeSlow, so it
								// will switch off; otherwise, with more than 0.01 charge, a
								// growing effect clears the flag. An occupied slot spawns nothing
								// but still leaves needTouchTimeSlow set.
								if (StageHandler.playerTimeSlowEnable && this.timeslowFX01Script == null) {
									this.canDisableTimeSlow = true;
									timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
									timeslowFXObject.parent = this.objectTransform;
									this.timeslowFX01Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
									this.timeslowFX01Script.Init(SlowTimeFX.SCALE_DW);
								}
								else if (StageHandler.playerTimeCharge > 0.01f && this.timeslowFX01Script == null) {
									this.canDisableTimeSlow = false;
									timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
									timeslowFXObject.parent = this.objectTransform;
									this.timeslowFX01Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
									this.timeslowFX01Script.Init(SlowTimeFX.SCALE_UP);
								}
								// Second finger, same projection. Its effect slot does not change
								// canDisableTimeSlow, so only the first touch decides the
								// direction of the toggle.
								tapScreenPos = new Vector3(Input.touches[1].position.x, Input.touches[1].position.y, this.mainCamera.nearClipPlane); // for second finger
								tapScreenPos = this.mainCamera.ScreenToWorldPoint(tapScreenPos);
								tapScreenPos.x = ((tapScreenPos.x - this.cameraTransform.position.x) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.x;
								tapScreenPos.y = ((tapScreenPos.y - this.cameraTransform.position.y) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.y;
								tapScreenPos.z = StageHandler.STAGE_Z_POS;
								// Same choice as the first slot, applied to timeslowFX02Script;
								// both effects are parented to this object.
								if (StageHandler.playerTimeSlowEnable && this.timeslowFX02Script == null) {
									timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
									timeslowFXObject.parent = this.objectTransform;
									this.timeslowFX02Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
									this.timeslowFX02Script.Init(SlowTimeFX.SCALE_DW);
								}
								else if (StageHandler.playerTimeCharge > 0.01f && this.timeslowFX02Script == null) {
									timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
									timeslowFXObject.parent = this.objectTransform;
									this.timeslowFX02Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
									this.timeslowFX02Script.Init(SlowTimeFX.SCALE_UP);
								}
							}
						}
					}
					else if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE || LoopHandler.loopMainState == LoopHandler.CREDITS_STATE) {
						// The menu and credits share one button list, because hidden buttons have
						// inactive objects; Back is tested first.
						if (this.buttonBackCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonBack = true;
						}
						else if (this.buttonPurchaseCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonPurchase = true;
						}
						else if (this.buttonMoreGamesCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonMoreGames = true;
						}
						else if (this.buttonSocialGamingCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonSocialGaming = true;
						}
						else if (this.buttonCreditsCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonCredits = true;
						}
						else if (this.buttonQuitCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonQuit = true;
						}
						else if (this.buttonClearCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonClear = true;
						}
						else if (this.buttonHowToCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonHowTo = true;
						}
						else if (this.buttonMusicCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonMusic = true;
						}
						else if (this.buttonSoundCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needButtonSound = true;
						}
					}
					else if (LoopHandler.loopMainState == LoopHandler.PAUSE_STATE || LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) {
						// Pause and game over share Menu and Resume. The share buttons respond
						// only in game over, even if their colliders are hit during pause.
						if (this.buttonMenuCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needChangeMainState = true;
							needButtonMenu = true;
						}
						else if (this.buttonResumeCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							needChangeMainState = true;
							needButtonResume = true;
						}
						// SMS and Email sharing
						else if (this.buttonShareSMSCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							// needChangeMainState keeps the finger captured past this frame, so
							// releasing it is what frees the next tap.
							if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) {
								needChangeMainState = true;
								needButtonSMSShare = true;
							}
						}
						else if (this.buttonShareEmailCollider.Raycast(inputRay, out inputHit, 20.0f)) {
							if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) {
								needChangeMainState = true;
								needButtonEmailShare = true;
							}
						}
					}
				}
				else if (iPhoneTouch.phase == TouchPhase.Ended) {
					// Lifting the tracked finger frees capture; frames that requested no state
					// change also free it after the loop.
					LoopHandler.currentFingerID = -1; // resets the fingerID 
				}
			}
			// resets the fingerID if there is nothing happening
			if (!needChangeMainState)
				LoopHandler.currentFingerID = -1;
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP) {
			// On desktop, a left click does what a Began touch does, without finger tracking.
			if (Input.GetMouseButtonDown(0)) {
				inputRay = this.mainCamera.ScreenPointToRay(Input.mousePosition);
				if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE) {
					if (this.buttonPauseCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonPauseState = true;
					}
					else if (this.buttonResumeCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonResume = true;
					}
				}
				else if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE || LoopHandler.loopMainState == LoopHandler.CREDITS_STATE) {
					if (this.buttonBackCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonBack = true;
					}
					else if (this.buttonPurchaseCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonPurchase = true;
					}
					else if (this.buttonMoreGamesCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonMoreGames = true;
					}
					else if (this.buttonSocialGamingCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonSocialGaming = true;
					}
					else if (this.buttonCreditsCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonCredits = true;
					}
					else if (this.buttonQuitCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonQuit = true;
					}
					else if (this.buttonClearCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonClear = true;
					}
					else if (this.buttonHowToCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonHowTo = true;
					}
					else if (this.buttonMusicCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonMusic = true;
					}
					else if (this.buttonSoundCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonSound = true;
					}
				}
				else if (LoopHandler.loopMainState == LoopHandler.PAUSE_STATE || LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) {
					if (this.buttonMenuCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonMenu = true;
					}
					else if (this.buttonResumeCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						needButtonResume = true;
					}
					// SMS and Email sharing
					else if (this.buttonShareSMSCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE)
							needButtonSMSShare = true;
					}
					else if (this.buttonShareEmailCollider.Raycast(inputRay, out inputHit, 20.0f)) {
						if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE)
							needButtonEmailShare = true;
					}
				}
			}
			else if (Input.GetMouseButtonDown(1)) {
				// A right click is the desktop time-slow gesture. It uses the mouse position and
				// fills only the first effect slot.
				if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE) {
					if (!this.needInGameFadeIn) {
						if (LoopHandler.enableHowToPlay == 0) { // just in case that the player never see How To Play (for safety)
							Transform timeslowFXObject = null;
							needTouchTimeSlow = true;
							tapScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.mainCamera.nearClipPlane);
							tapScreenPos = this.mainCamera.ScreenToWorldPoint(tapScreenPos);
							tapScreenPos.x = ((tapScreenPos.x - this.cameraTransform.position.x) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.x;
							tapScreenPos.y = ((tapScreenPos.y - this.cameraTransform.position.y) * -StageHandler.CAM_Z_POS) + this.cameraTransform.position.y;
							tapScreenPos.z = StageHandler.STAGE_Z_POS;
							if (StageHandler.playerTimeSlowEnable && this.timeslowFX01Script == null) {
								this.canDisableTimeSlow = true;
								timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
								timeslowFXObject.parent = this.objectTransform;
								this.timeslowFX01Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
								this.timeslowFX01Script.Init(SlowTimeFX.SCALE_DW);
							}
							else if (StageHandler.playerTimeCharge > 0.01f && this.timeslowFX01Script == null) {
								this.canDisableTimeSlow = false;
								timeslowFXObject = (Transform)Transform.Instantiate(this.timeslowFXPrefab, tapScreenPos, this.timeslowFXPrefab.rotation);
								timeslowFXObject.parent = this.objectTransform;
								this.timeslowFX01Script = (SlowTimeFX)timeslowFXObject.GetComponent(typeof(SlowTimeFX));
								this.timeslowFX01Script.Init(SlowTimeFX.SCALE_UP);
							}
						}
					}
				}
			}
		}
		
		// main state settings
		if (LoopHandler.loopMainState == LoopHandler.SPLASH_STATE) { // splash screen state
			// The logo renderer starts disabled (ActivateUI disables it during the splash), so the
			// first ENTER frame loads menu assets, starts menu music and shows the logo at alpha
			// 0; later frames raise alpha by 0.75 per second, reaching 1 after about 1.33 s.
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				if (this.eLANBEVIALogoRenderer.enabled == false) {
					this.LoadMenuAssets();
					AudioManager.PlayMusic(AudioManager.MENU_MUSIC);
					this.eLANBEVIALogoRenderer.enabled = true;
					this.eLANBEVIALogoRenderer.material.color = new Color(this.eLANBEVIALogoRenderer.material.color.r, this.eLANBEVIALogoRenderer.material.color.g, this.eLANBEVIALogoRenderer.material.color.b, 0);
				}
				else {
					this.eLANBEVIALogoRenderer.material.color = new Color(this.eLANBEVIALogoRenderer.material.color.r, this.eLANBEVIALogoRenderer.material.color.g, this.eLANBEVIALogoRenderer.material.color.b, (this.eLANBEVIALogoRenderer.material.color.a + (frameSpeed * 0.75f)));
					if (this.eLANBEVIALogoRenderer.material.color.a >= 1) {
						this.timer1 = 0;
						this.eLANBEVIALogoRenderer.material.color = new Color(this.eLANBEVIALogoRenderer.material.color.r, this.eLANBEVIALogoRenderer.material.color.g, this.eLANBEVIALogoRenderer.material.color.b, 1);
						LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
					}
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// Holds the fully opaque logo for 2 seconds of clamped game time.
				if (this.timer1 < 2) {
					this.timer1 = this.timer1 + frameSpeed;
				}
				else {
					if (isAppLicensed) {
						this.timer1 = 0;
						LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
						LoopHandler.loopNewState = LoopHandler.MAIN_STATE;
					}
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				// Fades the logo out at 0.75 per second. At zero, the black overlay is set fully
				// opaque so the menu ENTER sees alpha exactly 1 and runs its one-time setup, and
				// the logo object is destroyed.
				this.eLANBEVIALogoRenderer.material.color = new Color(this.eLANBEVIALogoRenderer.material.color.r, this.eLANBEVIALogoRenderer.material.color.g, this.eLANBEVIALogoRenderer.material.color.b, (this.eLANBEVIALogoRenderer.material.color.a - (frameSpeed * 0.75f)));
				if (this.eLANBEVIALogoRenderer.material.color.a <= 0) {
					this.timer1 = 0;
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 1);
					UnityEngine.Object.Destroy(this.eLANBEVIALogoRenderer.gameObject);
					this.stageScript.CleanUp();
					// The splash switches straight to the menu with no separate exit frame;
					// loopPrevState = SPLASH tells ActivateUI to deactivate the logo.
					LoopHandler.loopMainState = LoopHandler.MAIN_STATE;
					LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
					LoopHandler.loopPrevState = LoopHandler.SPLASH_STATE;
					LoopHandler.loopNewState = LoopHandler.NONE;
				}
			}
		}
		else if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) { // menu state
			// Fades the overlay out and, on completion, runs the menu's one-time services before
			// entering UPDATE.
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				// The setup block runs only on the first frame, while the overlay is still exactly
				// 1, because the fade below lowers alpha right after. Coming back from credits the
				// overlay is already 0, so the existing jewel is reused instead of a new one being
				// created.
				if (this.bgBlackRenderer.material.color.a == 1) { // if is dark
					// Returning from pause or game over restores the sleep setting, hides the
					// loading text that the exit path showed, and restarts menu music.
					if (LoopHandler.loopPrevState == LoopHandler.PAUSE_STATE || LoopHandler.loopPrevState == LoopHandler.GAMEOVER_STATE) { // handle compatibility with the game screen rotation
						if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
							Screen.sleepTimeout = -2; // keep display on the screen
						}
                        this.textLoading.gameObject.active = false;
                        this.textLoading.renderer.enabled = false;
						AudioManager.PlayMusic(AudioManager.MENU_MUSIC);
					}
					// A fresh jewel is created under mainUITransform at its rest height. Its
					// collider stays off until it finishes growing, so it cannot be sliced while
					// tiny.
					Transform jewelStartObject = (Transform)Transform.Instantiate(this.jewelStartPrefab, this.jewelStartPrefab.position, this.jewelStartPrefab.rotation);
					jewelStartObject.parent = this.mainUITransform;
					this.jewelStartScript = (SliceHandler)jewelStartObject.GetComponent(typeof(SliceHandler));
					this.jewelStartTransform = jewelStartObject;
					this.jewelStartTransform.position = new Vector3(this.jewelStartTransform.position.x, this.defaultJewelYPos, this.jewelStartTransform.position.z);
					this.eJewelFlareTransform.position = new Vector3(this.eJewelFlareTransform.position.x, this.jewelStartTransform.position.y, this.eJewelFlareTransform.position.z);
					this.jewelStartTransform.collider.enabled = false;
					// Each "off" overlay is shown when the matching preference is 0, so the
					// buttons reflect the saved settings.
					if (LoopHandler.enableHowToPlay == 1)
						this.buttonHowToOffRenderer.gameObject.active = false;
					else
						this.buttonHowToOffRenderer.gameObject.active = true;
					if (LoopHandler.enableMusic == 1)
						this.buttonMusicOffRenderer.gameObject.active = false;
					else
						this.buttonMusicOffRenderer.gameObject.active = true;
					if (LoopHandler.enableSound == 1)
						this.buttonSoundOffRenderer.gameObject.active = false;
					else
						this.buttonSoundOffRenderer.gameObject.active = true;
					// loopMainState is already MAIN and loopPrevState names the state left, so
					// ActivateUI shows the menu objects and hides the previous state's objects.
					this.ActivateUI();
				}
				// Fades at 0.5 per second, so a fully black overlay clears in 2 seconds.
				this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a - (frameSpeed * 0.5f)));
				// The completion block runs once: clamp to 0, tidy banners, maybe show an
				// interstitial and a review prompt, pre-cache more apps, reset timers and enter
				// UPDATE.
				if(this.bgBlackRenderer.material.color.a <= 0) {
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 0);
					// Leaving credits hides the banner that credits showed and runs ActivateUI
					// again so the credits panel is deactivated.
					if (LoopHandler.loopPrevState == LoopHandler.CREDITS_STATE) {
						if (!this.isContent1Unlocked) // if not unlocked, hide the banner ad when leaving credits
							StartCoroutine_Auto(this.ShowBannerAd(false, 0));
						this.ActivateUI();
					}
					else if (LoopHandler.loopPrevState == LoopHandler.PAUSE_STATE || LoopHandler.loopPrevState == LoopHandler.GAMEOVER_STATE) {
						if (!this.isContent1Unlocked)
							StartCoroutine_Auto(this.ShowBannerAd(false, 0));
					}
					// Each menu entry counts toward interstitial rationing; with frequency 2, one
					// show is attempted at most every third entry (see ShowExtraInterstitialAd).
					if (!this.isContent1Unlocked && Application.internetReachability != NetworkReachability.NotReachable) {
						if (!this.isSamsungAndroidMarket || this.samsungExtraAds)
							this.ShowExtraInterstitialAd(LoopHandler.STANDARD, this.INTERSTITIAL_MENU_FREQUENCY);
					}
					// interstitialShowInterval is 1 only right after ShowExtraInterstitialAd
					// starts a show above, so the rating prompt is skipped on that entry and the
					// two overlays never stack.
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID && Application.internetReachability != NetworkReachability.NotReachable) {
						if(this.interstitialShowInterval != 1) { // solve a bad bug when the overlay of rate dialog appears
							// if not in Samsung market, ask for rating
							if (!this.isSamsungAndroidMarket)
								EtceteraAndroid.askForReview(2, 0, 1, "Rate Jewel Cut!", "Support this game and rate it on Google Play! Thank You!", false);
						}
					}
					else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && Application.internetReachability != NetworkReachability.NotReachable) {
						if(this.interstitialShowInterval != 1) { // solve a bad bug when the overlay of rate dialog appears
							
						}
					}
					// Drops any more-apps request left over from an earlier visit, so a late cache
					// callback cannot open the list unasked.
					if (this.requestMoreApps) {
						this.requestMoreApps = false;
					}
					// Pre-caches the more-apps list on Android so that pressing the button can
					// show it at once.
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
						// if not in Samsung market, enable google promotions
						if (!this.isSamsungAndroidMarket || this.samsungExtraAds)
							ChartboostAndroid.cacheMoreApps();
					}
					else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
						
					}
					// now we check if we are in Samsung market
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
						// The social connection check runs on every menu entry on Android, unless
						// isSamsungAndroidMarket is set.
						if (!this.isSamsungAndroidMarket) {
							// we connect now to Google Plus on menu start... not in Samsung Android Market
							SocialGaming.CheckConnectionToGooglePlus();
						}
					}
					// set default values
					this.timer1 = 2;
					this.timer2 = 2;
					this.timer3 = 2;
					this.timer4 = 2;
					this.timer5 = 0;
					this.angleRot1 = 0;
					this.angleRot2 = 0;
					// The menubar begins sliding up while the state moves to UPDATE; buttons work
					// during the slide.
					this.mainMenubarScript.StartTransition(UITransitionHandler.BRING_UP_UI);
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// All five timers advance every menu frame; the gating checks only compare them
				// against 2, so their growth is harmless.
				this.timer1 = this.timer1 + frameSpeed;
				this.timer2 = this.timer2 + frameSpeed;
				this.timer3 = this.timer3 + frameSpeed;
				this.timer4 = this.timer4 + frameSpeed;
				this.timer5 = this.timer5 + frameSpeed;
				// After 5 s the slice hint pulses at 2 alpha per second: 0.5 s up, then 0.5 s
				// down. timer5 resets only at the end of a fade-out once it has reached 10, so
				// about five pulses play, followed by 5 quiet seconds.
				if (this.timer5 >= 5) {
					if (this.textSliceState == 0) {
						this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, (this.textSlice.renderer.material.color.a + (frameSpeed * 2)));
						if (this.textSlice.renderer.material.color.a >= 1) {
							this.textSliceState = 1;
							this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, 1);
						}
					}
					else if (this.textSliceState == 1) {
						this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, (this.textSlice.renderer.material.color.a - (frameSpeed * 2)));
						if (this.textSlice.renderer.material.color.a <= 0) {
							this.textSliceState = 0;
							this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, 0);
							if (this.timer5 >= 10)
								this.timer5 = 0;
						}
					}
				}
				// enable effects on the Jewel Start
				float timeJewelScale = frameSpeed * 4.8f;
				// The title grows at a hundredth of the jewel's rate, because its target scale is
				// 0.06 rather than 5 or 6.
				float timeTitleScale = frameSpeed * 0.048f;
				// The jewel target is 5 in the 4:3 bucket and 6 elsewhere; growing at 4.8 per
				// second from 0 it reaches 6 in 1.25 s.
				float jewelScale = 0;
				if (deviceScreenAR == SCREEN_AR_4_3) {
					jewelScale = 5.0f;
				}
				else {
					jewelScale = 6.0f;
				}
				// The last step can overshoot the target. The next branch then snaps exactly to it
				// and enables the collider and flare; only once the scale is exact does the idle
				// bob run.
				if (this.jewelStartTransform.localScale.x < jewelScale) {
					this.jewelStartTransform.localScale = this.jewelStartTransform.localScale + new Vector3(timeJewelScale, timeJewelScale, timeJewelScale);
				}
				else if (this.jewelStartTransform.localScale.x != jewelScale) {
					// Runs in the single frame after overshoot. From here on scale equals the
					// target, so the third branch runs.
					this.jewelStartTransform.localScale = new Vector3(jewelScale, jewelScale, jewelScale);
					this.jewelStartTransform.collider.enabled = true;
					this.eJewelFlareRenderer.enabled = true;
				}
				else {
					// Idle bob: y = rest + sin(2t) × 0.015, a period of about 3.14 s; the flare
					// follows the jewel's height and spins at 8 degrees per second.
					this.angleRot2 += frameSpeed;
					this.jewelStartTransform.position = new Vector3(this.jewelStartTransform.position.x, this.defaultJewelYPos + Mathf.Sin(this.angleRot2 * 2) * 0.015f, this.jewelStartTransform.position.z);
					this.eJewelFlareTransform.position = new Vector3(this.eJewelFlareTransform.position.x, this.jewelStartTransform.position.y, this.eJewelFlareTransform.position.z);
					this.eJewelFlareTransform.localEulerAngles = this.eJewelFlareTransform.localEulerAngles + new Vector3(0, 0, frameSpeed * 8);
					if (this.eJewelFlareTransform.localEulerAngles.z >= 360) {
						this.eJewelFlareTransform.localEulerAngles = new Vector3(0, 0, (360-this.eJewelFlareTransform.localEulerAngles.z));
					}
				}
				// the title
				if (this.eGameTitleTransform.localScale.x < 0.06f) {
					// The z scale grows at half rate, so the title reaches (0.06, 0.06, 0.03),
					// which the snap below then sets exactly.
					this.eGameTitleTransform.localScale = this.eGameTitleTransform.localScale + new Vector3(timeTitleScale, timeTitleScale, timeTitleScale * 0.5f);
				}
				else if (this.eGameTitleTransform.localScale.x != 0.06f) {
					this.eGameTitleTransform.localScale = new Vector3(0.06f, 0.06f, 0.03f);
				}
				// the Buy New Content Button
				this.angleRot1 += frameSpeed;
				// The purchase button scale swings ±0.5 around its laid-out scale as sin(6t), one
				// cycle about every 1.05 s; it runs even while the button is hidden.
				float yOffset = Mathf.Sin(this.angleRot1 * 6) * 0.5f;
				this.buttonPurchaseTransform.localScale = this.defaultPurchaseButtonScale + new Vector3(yOffset, yOffset, 0);
				// A sliced jewel wins over every button in the same frame: the flare is hidden and
				// the menu exits toward play.
				if (this.jewelStartScript != null && this.jewelStartScript.sliceState == SliceHandler.SLICED_OBJECT) {
					this.eJewelFlareRenderer.enabled = false;
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.INGAME_STATE;
				}
				else {
					// now we check buttons states
					if ((needButtonQuit || Input.GetKeyDown(KeyCode.Escape)) && this.timer1 >= 2) {
						// Quit (or Escape) is allowed once per 2 s. On Android a free, online copy
						// shows an AppBrain interstitial unless isSamsungAndroidMarket is set,
						// otherwise a confirm alert whose "Quit" label reaches
						// AlertButtonClickedEvent. Desktop quits directly; iOS does nothing.
						this.timer1 = 0;
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
							if (!this.isContent1Unlocked && Application.internetReachability != NetworkReachability.NotReachable) {
								if (!this.isSamsungAndroidMarket)
									AppLift.AppBrain.GetAds().ShowInterstitial(true);
								else
									EtceteraAndroid.showAlert("Quit Game", "Do you really want to quit?", "Quit", "Cancel");
							}
							else {
								EtceteraAndroid.showAlert("Quit Game", "Do you really want to quit?", "Quit", "Cancel");
							}
						}
						else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
							// intentionally left blank for compliance with Apple Store rules
						}
						else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP) {
							Application.Quit(); // just for testing purpose
						}
					}
					else if (needButtonPurchase) {
						// The product ID passed here must equal the one PurchaseSucceededEvent
						// checks, which is also the PlayerPrefs key read by InitUserData.
						if (this.timer2 >= 2) {
							this.timer2 = 0;
							AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
							if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
								if (this.isInAppBillingSupported) {
									IABAndroid.purchaseProduct("content_1_no.ads");
								}
								else {
									EtceteraAndroid.showAlert("Service Unavailable", "In App Billing is not available on this Android device. Update your device or the Google Play App.", "Ok");
								}
							}
							else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
								// intentionally left blank for compliance with Apple Store rules
							}
						}
					}
					else if (needButtonMoreGames) {
						// Sets requestMoreApps before asking. If the list is cached it is shown
						// now and re-cached; otherwise a cache is requested and
						// DidCacheMoreAppsEvent shows it on arrival, or
						// DidFailToCacheMoreAppsEvent opens a store page instead.
						if (this.timer2 >= 2) {
							this.timer2 = 0;
							AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
							if (!this.requestMoreApps)
								this.requestMoreApps = true;
							if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
								// if not in Samsung market, enable google promotions
								if (!this.isSamsungAndroidMarket) {
									if (!ChartboostAndroid.hasCachedMoreApps()) {
										ChartboostAndroid.cacheMoreApps();
									}
									else {
										this.requestMoreApps = false;
										ChartboostAndroid.showMoreApps();
										ChartboostAndroid.cacheMoreApps();
									}
								}
								else {
									// With isSamsungAndroidMarket set and no samsungExtraAds, a
									// store seller page opens directly; requestMoreApps stays set
									// until the next menu entry clears it.
									if (!this.samsungExtraAds) { // if no extra banners, open store games
										AndroidStoreFacade.OpenAndroidStore("samsungapps://SellerDetail/YOUR_SELLER_ID");
									}
									else {
										if (!ChartboostAndroid.hasCachedMoreApps()) {
											ChartboostAndroid.cacheMoreApps();
										}
										else {
											this.requestMoreApps = false;
											ChartboostAndroid.showMoreApps();
											ChartboostAndroid.cacheMoreApps();
										}
									}
								}
							}
							else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
								// intentionally left blank for compliance with Apple Store rules
							}
						}
					}
					else if (needButtonSocialGaming) {
						// Leaderboards open on Android and iOS only, once per 2 s through timer3;
						// desktop plays the sound and nothing else.
						if (this.timer3 >= 2) {
							this.timer3 = 0;
							AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
							if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
								SocialGaming.ShowLeaderboards();
							}
							else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
								SocialGaming.ShowLeaderboards();
							}
						}
					}
					else if (needButtonCredits) {
						// Not gated by a timer. The menubar starts sliding down, and the credits
						// ENTER waits for that transition to finish.
						this.mainMenubarScript.StartTransition(UITransitionHandler.BRING_DW_UI);
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
						LoopHandler.loopNewState = LoopHandler.CREDITS_STATE;
					}
					else if (needButtonHowTo) {
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						// Turning tutorials off writes 2 to every entry; InitUserData leaves 2
						// unchanged, so on the next launch no entry is 0 and tutorials stay off.
						// Turning them on writes 0 to every entry, so every tutorial shows again.
						if (LoopHandler.enableHowToPlay == 1) {
							LoopHandler.enableHowToPlay = 0;
							this.buttonHowToOffRenderer.gameObject.active = true;
							for (int i = 0; i < LoopHandler.howToTextsNeededList.Length; i++) {
								LoopHandler.howToTextsNeededList[i] = 2;
								PlayerPrefs.SetInt("howTo" + i + "-show", LoopHandler.howToTextsNeededList[i]);
							}
						}
						else {
							LoopHandler.enableHowToPlay = 1;
							this.buttonHowToOffRenderer.gameObject.active = false;
							for (int i = 0; i < LoopHandler.howToTextsNeededList.Length; i++) {
								LoopHandler.howToTextsNeededList[i] = 0;
								PlayerPrefs.SetInt("howTo" + i + "-show", LoopHandler.howToTextsNeededList[i]);
							}
						}
						PlayerPrefs.SetInt("howToOn", LoopHandler.enableHowToPlay);
					}
					else if (needButtonMusic) {
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						// The music toggle stops the track at once, or restarts menu music, and
						// saves musicOn.
						if (LoopHandler.enableMusic == 1) {
							LoopHandler.enableMusic = 0;
							this.buttonMusicOffRenderer.gameObject.active = true;
							AudioManager.StopMusic();
						}
						else {
							LoopHandler.enableMusic = 1;
							this.buttonMusicOffRenderer.gameObject.active = false;
							AudioManager.PlayMusic(AudioManager.MENU_MUSIC);
						}
						PlayerPrefs.SetInt("musicOn", LoopHandler.enableMusic);
					}
					else if (needButtonSound) {
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						// Only the flag and its overlay change here; sound effects are still
						// played through AudioManager.PlaySoundFX, and soundOn is saved.
						if (LoopHandler.enableSound == 1) {
							LoopHandler.enableSound = 0;
							this.buttonSoundOffRenderer.gameObject.active = true;
						}
						else {
							LoopHandler.enableSound = 1;
							this.buttonSoundOffRenderer.gameObject.active = false;
						}
						PlayerPrefs.SetInt("soundOn", LoopHandler.enableSound);
					}
					else if (needButtonClear) {
						// Clearing data asks for confirmation on Android (the "Clear" and "No"
						// labels reach AlertButtonClickedEvent); desktop clears immediately; iOS
						// only plays the sound.
						if (this.timer4 >= 2) {
							this.timer4 = 0;
							AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
							if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
								EtceteraAndroid.showAlert("Clear Data", "Do you really want to clear all the game's data?", "Clear", "No");
							}
							else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
								// intentionally left blank for compliance with Apple Store rules
							}
							else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP) {
								this.ClearUserData(); // just for testing purpose
							}
						}
					}
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				// Leaving for play: the first frame is recognised by the overlay still being
				// exactly 0 (the menu ENTER clamped it), so the reset block runs once before the
				// overlay darkens.
				if (LoopHandler.loopNewState == LoopHandler.INGAME_STATE) {
					if (this.bgBlackRenderer.material.color.a == 0) {
						this.timer1 = 2;
						this.timer2 = 2;
						this.timer3 = 2;
						this.timer4 = 2;
						this.timer5 = 0;
						this.textSliceState = 0;
						this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, 0);
						AudioManager.StopMusic();
						// A free copy shows the banner during the transition. The interstitial
						// counters are reset, so the next menu visit may show one again.
						if (!this.isContent1Unlocked)
							StartCoroutine_Auto(this.ShowBannerAd(true, 0));
						// reset old variables for compatibility purpose
						if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
							this.interstitialShowInterval = 0;
							this.interstitialTimer = -1;
						}
	                    this.textLoading.gameObject.active = true;
	                    this.textLoading.renderer.enabled = true;
					}
					// enable effects on the Jewel Start
					float timeJewelScale = frameSpeed * 2.4f;
					// The jewel shrinks at 2.4 per second and the title at 0.024 per second while
					// the overlay darkens at 0.75 per second (about 1.33 s). From 6 the jewel
					// would need 2.5 s, so it is usually still visible when it is destroyed.
					if (this.jewelStartTransform.localScale.x > 0) {
						this.jewelStartTransform.localScale = this.jewelStartTransform.localScale - new Vector3(timeJewelScale, timeJewelScale, timeJewelScale);
					}
					else if (this.jewelStartTransform.localScale.x != 0) {
						this.jewelStartTransform.localScale = new Vector3(0, 0, 0);
					}
					// the title
					float timeTitleScale = frameSpeed * 0.024f;
					if (this.eGameTitleTransform.localScale.x > 0) {
						this.eGameTitleTransform.localScale = this.eGameTitleTransform.localScale - new Vector3(timeTitleScale, timeTitleScale, timeTitleScale * 0.5f);
					}
					else if (this.eGameTitleTransform.localScale.x != 0) {
						this.eGameTitleTransform.localScale = new Vector3(0, 0, 0);
					}
					// the transition to black
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a + (frameSpeed * 0.75f)));
					// At full black the menu scene is swapped out: the jewel is destroyed, menu
					// textures are released, the stage is cleaned, and in-game textures and audio
					// are loaded, all before the state changes.
					if (this.bgBlackRenderer.material.color.a >= 1) {
						this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 1);
						this.eGameTitleTransform.localScale = new Vector3(0, 0, 0);
						Transform.Destroy(this.jewelStartScript.gameObject);
						this.UnloadMenuAssets();
						this.stageScript.CleanUp();
						this.LoadInGameAssets();
						this.buttonHowToOffRenderer.gameObject.active = false;
						this.buttonMusicOffRenderer.gameObject.active = false;
						this.buttonSoundOffRenderer.gameObject.active = false;
						// we connect now to Google Plus on game start... not in Samsung Android Market
						if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
							if (!this.isSamsungAndroidMarket) {
								SocialGaming.CheckConnectionToGooglePlus();
							}
						}
						// loopPrevState = MAIN tells the in-game ENTER to start the game music and
						// ActivateUI to hide the menu objects.
						LoopHandler.loopMainState = LoopHandler.INGAME_STATE;
						LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
						LoopHandler.loopPrevState = LoopHandler.MAIN_STATE;
						LoopHandler.loopNewState = LoopHandler.NONE;
					}
				}
				else if (LoopHandler.loopNewState == LoopHandler.CREDITS_STATE) {
					// The switch to credits takes one frame: the gating timers and hint are reset,
					// and the jewel collider and flare are disabled so the jewel cannot be sliced
					// while credits shrink it.
					this.timer1 = 2;
					this.timer2 = 2;
					this.timer3 = 2;
					this.timer4 = 2;
					this.timer5 = 0;
					this.textSliceState = 0;
					this.textSlice.renderer.material.color = new Color(this.textSlice.renderer.material.color.r, this.textSlice.renderer.material.color.g, this.textSlice.renderer.material.color.b, 0);
					this.jewelStartTransform.collider.enabled = false;
					this.eJewelFlareRenderer.enabled = false;
					LoopHandler.loopMainState = LoopHandler.CREDITS_STATE;
					LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
					LoopHandler.loopPrevState = LoopHandler.MAIN_STATE;
					LoopHandler.loopNewState = LoopHandler.NONE;
				}
			}
		}
		else if (LoopHandler.loopMainState == LoopHandler.CREDITS_STATE) { // credits state
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				// Waits until the main menubar's slide-down has finished, then shows the banner
				// for free copies and brings up the credits bar.
				if (this.mainMenubarScript.transitionState == UITransitionHandler.NONE) {
					if (!this.isContent1Unlocked)
						StartCoroutine_Auto(this.ShowBannerAd(true, 0));
					this.creditsMenubarScript.StartTransition(UITransitionHandler.BRING_UP_UI);
					this.ActivateUI();
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// go back content
				if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isIADAvailable) {
					// The credits panel rises at 0.2 per second from -0.6, set on each credits
					// exit, taking about 3 s to reach 0. On iOS with isIADAvailable set it stops
					// at -0.055 instead.
					if (this.creditsUIInfoTransform.position.y < -0.055f) {
						this.creditsUIInfoTransform.position = new Vector3(this.creditsUIInfoTransform.position.x, this.creditsUIInfoTransform.position.y + frameSpeed * 0.2f, this.creditsUIInfoTransform.position.z);
					}
					else if (this.creditsUIInfoTransform.position.y != -0.055f) {
						this.creditsUIInfoTransform.position = new Vector3(this.creditsUIInfoTransform.position.x, -0.055f, this.creditsUIInfoTransform.position.z);
					}
				}
				else {
					if (this.creditsUIInfoTransform.position.y < 0) {
						this.creditsUIInfoTransform.position = new Vector3(this.creditsUIInfoTransform.position.x, this.creditsUIInfoTransform.position.y + frameSpeed * 0.2f, this.creditsUIInfoTransform.position.z);
					}
					else if (this.creditsUIInfoTransform.position.y != 0) {
						this.creditsUIInfoTransform.position = new Vector3(this.creditsUIInfoTransform.position.x, (0), this.creditsUIInfoTransform.position.z);
					}
				}
				// enable effects on the Jewel Start
				float timeJewelScale = frameSpeed * 2.4f;
				// The jewel and title shrink to zero while credits are shown; the menu UPDATE
				// regrows them when credits close.
				float timeTitleScale = frameSpeed * 0.024f;
				if (this.jewelStartTransform.localScale.x > 0) {
					this.jewelStartTransform.localScale = this.jewelStartTransform.localScale - new Vector3(timeJewelScale, timeJewelScale, timeJewelScale);
				}
				else if (this.jewelStartTransform.localScale.x != 0) {
					this.jewelStartTransform.localScale = new Vector3(0, 0, 0);
				}
				// the title
				if (this.eGameTitleTransform.localScale.x > 0) {
					this.eGameTitleTransform.localScale = this.eGameTitleTransform.localScale - new Vector3(timeTitleScale, timeTitleScale, timeTitleScale * 0.5f);
				}
				else if (this.eGameTitleTransform.localScale.x != 0) {
					this.eGameTitleTransform.localScale = new Vector3(0, 0, 0);
				}
				// Back or Escape starts the credits bar's slide-down; EXIT then switches on the
				// next frame without waiting for it.
				if (needButtonBack || Input.GetKeyDown(KeyCode.Escape)) {
					this.creditsMenubarScript.StartTransition(UITransitionHandler.BRING_DW_UI);
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.MAIN_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				// reset the UI for next time
				this.creditsUIInfoTransform.position = new Vector3(this.creditsUIInfoTransform.position.x, (-0.6F), this.creditsUIInfoTransform.position.z);
				// The panel has already been returned to y -0.6 for next time. loopPrevState =
				// CREDITS makes the menu ENTER hide the banner and run ActivateUI, which
				// deactivates the credits panel.
				LoopHandler.loopMainState = LoopHandler.MAIN_STATE;
				LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
				LoopHandler.loopPrevState = LoopHandler.CREDITS_STATE;
				LoopHandler.loopNewState = LoopHandler.NONE;
			}
		}
		else if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE) { // game state
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				// ENTER branches on the stage: NONE means a fresh run (Init, labels, music only
				// when coming from the menu); UPDATING means a return from pause. Any other stage
				// value matches neither, so ENTER repeats each frame until one does.
				if (StageHandler.stageState == StageHandler.NONE) {
					// The loading text shown during the menu exit is hidden only after Init
					// returns.
					this.stageScript.Init();
					this.needInGameFadeIn = true;
				    this.textLoading.gameObject.active = false;
				    this.textLoading.renderer.enabled = false;
					// The labels are filled immediately so the first faded-in frame shows the
					// current level and score.
					this.textLevelCounter.text = string.Empty + StageHandler.currentLevel;
					this.textScore.text = "$ " + ScoreHandler.currentScore;
					this.buttonSlowTimeRenderer.material.mainTexture = this.buttonSlowTimeOffTex;
					this.ActivateUI();
					if (LoopHandler.loopPrevState == LoopHandler.MAIN_STATE) {
						AudioManager.PlayMusic(AudioManager.INGAME_MUSIC);
					}
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
						// The display is kept awake during play; every state exit restores -2.
						Screen.sleepTimeout = -1; // turn off the screen saver
					}
					// The banner is hidden after a 5 s delay (2 s when resuming). ShowBannerAd
					// abandons the hide if the main state has changed when the delay ends.
					if (!this.isContent1Unlocked)
						StartCoroutine_Auto(this.ShowBannerAd(false, 5));
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
				else if (StageHandler.stageState == StageHandler.UPDATING) {
					// A resume from pause also sets needInGameFadeIn, but the pause exit left the
					// overlay at 0, so the fade finishes on the next frame.
					this.needInGameFadeIn = true;
					this.ActivateUI();
					AudioManager.PlayMusic(AudioManager.INGAME_MUSIC);
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
						Screen.sleepTimeout = -1; // turn off the screen saver
					}
					if (!this.isContent1Unlocked)
						StartCoroutine_Auto(this.ShowBannerAd(false, 2));
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// The overlay fades at 1 per second, and nothing else in play is checked until it
				// reaches 0, which then disables the overlay renderer.
				if (this.needInGameFadeIn) {
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a - (frameSpeed)));
					if (this.bgBlackRenderer.material.color.a <= 0) {
						this.needInGameFadeIn = false;
						this.bgBlackRenderer.enabled = false;
						this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 0);
					}
				}
				else if (LoopHandler.needGameOverState || StageHandler.playerState == StageHandler.DEAD) {
					// Either the external request or a DEAD player leads to game over; setting the
					// flag keeps OnApplicationPause from raising a pause request during the exit.
					needGameOverState = true;
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.GAMEOVER_STATE;
				}
				else {
					// now we check buttons states
					if ((LoopHandler.needGamePauseState || needButtonPauseState || Input.GetKeyDown(KeyCode.Escape)) && !LoopHandler.gameInPause) {
						// Pause is requested by the button, Escape or the external flag, but not
						// during a tutorial pause. The flag stays set until the pause screen
						// exits, so repeated requests are ignored.
						LoopHandler.needGamePauseState = true;
						AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
						AudioManager.PauseMusic();
						LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
						LoopHandler.loopNewState = LoopHandler.PAUSE_STATE;
					}
					else {
						// The Resume button during play only ends a tutorial pause: time restarts,
						// the buttons swap back and the tutorial UI is cleared.
						if (needButtonResume && LoopHandler.gameInPause) {
							LoopHandler.gameInPause = false;
							Time.timeScale = 1;
							this.buttonResumeRenderer.gameObject.active = false;
							this.buttonPauseRenderer.gameObject.active = true;
							AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
							this.howToManagerScript.Clear(); // clear Tutorial Interface
						}
						else if (LoopHandler.needHowToPlayPause && !LoopHandler.gameInPause) {
							// The tutorial pause freezes time and swaps Pause for Resume; the
							// request is consumed here.
							LoopHandler.gameInPause = true;
							Time.timeScale = 0;
							LoopHandler.needHowToPlayPause = false;
							this.buttonResumeRenderer.gameObject.active = true;
							this.buttonPauseRenderer.gameObject.active = false;
							this.howToManagerScript.Init();
						}	
						else if (needTouchTimeSlow) {
							// A tap whose effect was the shrinking one (canDisableTimeSlow) turns
							// slow motion off; otherwise, with more than 0.01 charge, time runs at
							// 0.5. The != checks prevent a repeated toggle from replaying the
							// sound.
							if (StageHandler.playerTimeSlowEnable && Time.timeScale != 1 && this.canDisableTimeSlow) {
								Time.timeScale = 1;
								StageHandler.playerTimeSlowEnable = false;
								this.buttonSlowTimeRenderer.material.mainTexture = this.buttonSlowTimeOffTex;
								AudioManager.PlaySoundFX(AudioManager.SLOW_MOTION_OFF);
							}
							else if (StageHandler.playerTimeCharge > 0.01f && Time.timeScale != 0.5f && !this.canDisableTimeSlow) {
								// At timeScale 0.5, deltaTime and thus frameSpeed halve, so every
								// fade, timer and animation in this loop also runs at half speed.
								Time.timeScale = 0.5f;
								StageHandler.playerTimeSlowEnable = true;
								this.buttonSlowTimeRenderer.material.mainTexture = this.buttonSlowTimeOnTex;
								AudioManager.PlaySoundFX(AudioManager.SLOW_MOTION_ON);
							}
						}
						else {
							// Slow motion ends on its own when the charge drops to 0.01 or below,
							// or when playerTimeSlowEnable is cleared. The texture check also
							// resets a button left showing "on" while time already runs at 1.
							if (!StageHandler.playerTimeSlowEnable || StageHandler.playerTimeCharge <= 0.01f) {
								if (Time.timeScale == 0.5f || this.buttonSlowTimeRenderer.material.mainTexture == this.buttonSlowTimeOnTex) {
									Time.timeScale = 1;
									StageHandler.playerTimeSlowEnable = false;
									this.buttonSlowTimeRenderer.material.mainTexture = this.buttonSlowTimeOffTex;
									AudioManager.PlaySoundFX(AudioManager.SLOW_MOTION_OFF);
								}
							}
						}
						// now we check labels
						if (StageHandler.currentLevel != StageHandler.lastLevel) {
							// The labels are rewritten only when the value differs from
							// StageHandler.lastLevel or ScoreHandler.lastScore, which avoids
							// rebuilding the TextMesh every frame.
							this.textLevelCounter.text = string.Empty + StageHandler.currentLevel;
						}
						if (ScoreHandler.currentScore != ScoreHandler.lastScore) {
							this.textScore.text = "$ " + ScoreHandler.currentScore;
						}
					}
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				// Time is reset to 1 so that the audio fade and overlay animations of the next
				// state can run; the pause ENTER sets it to 0 again.
				Time.timeScale = 1;
				if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
					Screen.sleepTimeout = -2; // keep display on the screen
				}
				// A free copy shows the banner on the pause and game-over screens.
				if (!this.isContent1Unlocked)
					StartCoroutine_Auto(this.ShowBannerAd(true, 0));
				// Only PAUSE and GAMEOVER are handled, and loopPrevState = INGAME makes ActivateUI
				// hide the pause button and labels.
				if (LoopHandler.loopNewState == LoopHandler.PAUSE_STATE)
					LoopHandler.loopMainState = LoopHandler.PAUSE_STATE;
				else if (LoopHandler.loopNewState == LoopHandler.GAMEOVER_STATE)
					LoopHandler.loopMainState = LoopHandler.GAMEOVER_STATE;
				LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
				LoopHandler.loopPrevState = LoopHandler.INGAME_STATE;
				LoopHandler.loopNewState = LoopHandler.NONE;
			}
		}
		else if (LoopHandler.loopMainState == LoopHandler.PAUSE_STATE) { // pause state
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				// Waits until AudioManager's fade, started by PauseMusic, has finished; only then
				// does it freeze time, show the buttons and half-darken the overlay.
				if (AudioManager.fadeState == AudioManager.NONE) {
					LoopHandler.gameInPause = true;
					Time.timeScale = 0;
					this.ActivateUI();
					this.bgBlackRenderer.enabled = true;
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 0.5f);
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// now we check buttons states
				if (needButtonResume || Input.GetKeyDown(KeyCode.Escape)) {
					// Resume (or Escape) goes straight back to play after a stage CleanUp; the
					// pause EXIT restores the time scale.
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
					this.stageScript.CleanUp();
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.INGAME_STATE;
				}
				else if (needButtonMenu) {
					// Time is set back to 1 first, because the exit fade below advances by
					// frameSpeed, which is 0 at timeScale 0.
					Time.timeScale = 1;
					this.stageScript.Clear();
                    this.textLoading.gameObject.active = true;
                    this.textLoading.renderer.enabled = true;
					this.buttonMenuRenderer.gameObject.active = false;
					this.buttonResumeRenderer.gameObject.active = false;
					this.textPause.gameObject.active = false;
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.MAIN_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				// Restores 0.5 or 1 depending on slow motion, clears the overlay, and re-enters
				// play with the stage still UPDATING, so the in-game ENTER takes its resume
				// branch.
				if (LoopHandler.loopNewState == LoopHandler.INGAME_STATE) {
					LoopHandler.needGamePauseState = false;
					LoopHandler.gameInPause = false;
					if (StageHandler.playerTimeSlowEnable)
						Time.timeScale = 0.5f;
					else
						Time.timeScale = 1;
					this.bgBlackRenderer.enabled = false;
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 0);
					LoopHandler.loopMainState = LoopHandler.INGAME_STATE;
					LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
					LoopHandler.loopPrevState = LoopHandler.PAUSE_STATE;
					LoopHandler.loopNewState = LoopHandler.NONE;
				}
				else if (LoopHandler.loopNewState == LoopHandler.MAIN_STATE) {
					// Fades from 0.5 to 1 at 1 per second (0.5 s). Then the stage is cleared,
					// in-game assets are swapped for menu assets, and the menu ENTER sees a fully
					// dark overlay and rebuilds the jewel.
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a + frameSpeed));
					if (this.bgBlackRenderer.material.color.a >= 1) {
						LoopHandler.needGamePauseState = false;
						LoopHandler.gameInPause = false;
						this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 1);
						this.stageScript.ClearFinal();
						this.UnloadInGameAssets();
						this.stageScript.CleanUp();
						this.LoadMenuAssets();
						LoopHandler.loopMainState = LoopHandler.MAIN_STATE;
						LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
						LoopHandler.loopPrevState = LoopHandler.PAUSE_STATE;
						LoopHandler.loopNewState = LoopHandler.NONE;
					}
				}
			}
		}
		else if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) { // gameover state
			if (LoopHandler.loopSubState == LoopHandler.ENTER_STATE) {
				// Waits for the audio fade. gameInPause blocks tutorial pauses and further pause
				// requests; time keeps running at 1, as set by the in-game exit.
				if (AudioManager.fadeState == AudioManager.NONE) {
					LoopHandler.gameInPause = true;
					this.ActivateUI();
					this.bgBlackRenderer.enabled = true;
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 0.5f);
					// The stat lines start at scale 0 and their texts are filled after
					// ScoreHandler.FlushComboStats.
					this.textStatLevelTransform.localScale = new Vector3(0, 0, 0);
					this.textStatEarnedTransform.localScale = new Vector3(0, 0, 0);
					this.textStatJewelSmashedTransform.localScale = new Vector3(0, 0, 0);
					this.textStatComboCountTransform.localScale = new Vector3(0, 0, 0);
					this.textStatMaxHitsTransform.localScale = new Vector3(0, 0, 0);
					ScoreHandler.FlushComboStats();
					this.textStatLevel.text = "Level - " + StageHandler.currentLevel;
					this.textStatEarned.text = "$$$ Earned = $" + ScoreHandler.currentScore;
					this.textStatJewelSmashed.text = "Jewels smashed = " + ScoreHandler.jewelsCount;
					this.textStatComboCount.text = "Max combo count = " + ScoreHandler.comboCount;
					this.textStatMaxHits.text = "Best multiplier = x" + ScoreHandler.maxHitsCount;
					LoopHandler.loopSubState = LoopHandler.UPDATE_STATE;
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
				// display stats
				if (this.textStatLevelTransform.localScale.x < 1) {
					// Staggered reveal: each line grows at 1 per second and starts once the
					// previous line reaches 0.5. The lines therefore start 0.5 s apart, and the
					// fifth is complete about 3 s after the first began.
					this.textStatLevelTransform.localScale = this.textStatLevelTransform.localScale + new Vector3(frameSpeed, frameSpeed, frameSpeed);
				}
				else if (this.textStatLevelTransform.localScale.x != 1) {
					// Runs in the single frame the level line is snapped to full size: the stage
					// is cleaned and saved once, and a game-over interstitial is attempted through
					// Chartboost.
					this.textStatLevelTransform.localScale = new Vector3(1, 1, 1);
					this.stageScript.CleanUp();
					this.stageScript.SaveData();
					// we check if we are in Samsung Android Market with extra cross promotion banner from Chartboost
					if(!this.isContent1Unlocked && Application.internetReachability != NetworkReachability.NotReachable) {
						if(!this.isSamsungAndroidMarket || this.samsungExtraAds)
							this.ShowExtraInterstitialAd(LoopHandler.CHARTBOOST, this.INTERSTITIAL_INGAME_FREQUENCY);
					}
				}
				if (this.textStatEarnedTransform.localScale.x < 1) {
					// Each following line waits for its predecessor to reach half size; the same
					// gate applies to its snap, so the order holds even on frames where a line
					// overshoots.
					if(this.textStatLevelTransform.localScale.x >= 0.5f) {
						this.textStatEarnedTransform.localScale = this.textStatEarnedTransform.localScale + new Vector3(frameSpeed, frameSpeed, frameSpeed);
					}
				}
				else if (this.textStatEarnedTransform.localScale.x != 1) {
					if(this.textStatLevelTransform.localScale.x >= 0.5f)
						this.textStatEarnedTransform.localScale = new Vector3(1, 1, 1);
				}
				if (this.textStatJewelSmashedTransform.localScale.x < 1) {
					if(this.textStatEarnedTransform.localScale.x >= 0.5f) {
						this.textStatJewelSmashedTransform.localScale = this.textStatJewelSmashedTransform.localScale + new Vector3(frameSpeed, frameSpeed, frameSpeed);
					}
				}
				else if (this.textStatJewelSmashedTransform.localScale.x != 1) {
					if(this.textStatEarnedTransform.localScale.x >= 0.5f)
						this.textStatJewelSmashedTransform.localScale = new Vector3(1, 1, 1);
				}
				if (this.textStatComboCountTransform.localScale.x < 1) {
					if(this.textStatJewelSmashedTransform.localScale.x >= 0.5f) {
						this.textStatComboCountTransform.localScale = this.textStatComboCountTransform.localScale + new Vector3(frameSpeed, frameSpeed, frameSpeed);
					}
				}
				else if (this.textStatComboCountTransform.localScale.x != 1) {
					if(this.textStatJewelSmashedTransform.localScale.x >= 0.5f)
						this.textStatComboCountTransform.localScale = new Vector3(1, 1, 1);
				}
				if (this.textStatMaxHitsTransform.localScale.x < 1) {
					if(this.textStatComboCountTransform.localScale.x >= 0.5f) {
						this.textStatMaxHitsTransform.localScale = this.textStatMaxHitsTransform.localScale + new Vector3(frameSpeed, frameSpeed, frameSpeed);
					}
				}
				else if (this.textStatMaxHitsTransform.localScale.x != 1) {
					if(this.textStatComboCountTransform.localScale.x >= 0.5f)
						this.textStatMaxHitsTransform.localScale = new Vector3(1, 1, 1);
				}
				// now we check buttons states
				if (needButtonResume || Input.GetKeyDown(KeyCode.Escape)) {
					// The Resume button or Escape here means play again. The game-over UI is
					// hidden at once (the share buttons under the same conditions as when shown),
					// and EXIT fades to black before re-entering play.
					this.stageScript.Clear();
                    this.textLoading.gameObject.active = true;
                    this.textLoading.renderer.enabled = true;
					this.buttonMenuRenderer.gameObject.active = false;
					this.buttonResumeRenderer.gameObject.active = false;
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
						this.buttonShareSMSRenderer.gameObject.active = false;
					if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
						this.buttonShareEmailRenderer.gameObject.active = false;
					this.textGameOver.gameObject.active = false;
					this.textStatLevelTransform.gameObject.active = false;
					this.textStatEarnedTransform.gameObject.active = false;
					this.textStatJewelSmashedTransform.gameObject.active = false;
					this.textStatComboCountTransform.gameObject.active = false;
					this.textStatMaxHitsTransform.gameObject.active = false;
					this.textShare.gameObject.active = false;
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.INGAME_STATE;
				}
				else if (needButtonMenu) {
					// Same teardown as retry, but EXIT then swaps assets and returns to the menu.
					this.stageScript.Clear();
                    this.textLoading.gameObject.active = true;
                    this.textLoading.renderer.enabled = true;
					this.buttonMenuRenderer.gameObject.active = false;
					this.buttonResumeRenderer.gameObject.active = false;
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
						this.buttonShareSMSRenderer.gameObject.active = false;
					if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
						this.buttonShareEmailRenderer.gameObject.active = false;
					this.textGameOver.gameObject.active = false;
					this.textStatLevelTransform.gameObject.active = false;
					this.textStatEarnedTransform.gameObject.active = false;
					this.textStatJewelSmashedTransform.gameObject.active = false;
					this.textStatComboCountTransform.gameObject.active = false;
					this.textStatMaxHitsTransform.gameObject.active = false;
					this.textShare.gameObject.active = false;
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
					LoopHandler.loopSubState = LoopHandler.EXIT_STATE;
					LoopHandler.loopNewState = LoopHandler.MAIN_STATE;
				}
				// now with sharing Jewel Cut stuff
				else if (needButtonSMSShare) {
					// Sharing does not change state and has no per-press gate, so each tap in game
					// over is handled on its own.
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
					}
					else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
					}
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
				}
				else if (needButtonEmailShare) {
					if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
						// The Android email share posts the current score through
						// AndroidShareThisFacade; other platforms only play the sound.
						AndroidShareThisFacade.ShareThis("Try Jewel Cut!",
							"I earned $" + ScoreHandler.currentScore + " in Jewel Cut for Android! :)\n " +
								"Get it for FREE from Google Play: https://market.android.com/details?id=com.CyroLin.JewelCut");
					}
					else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
					}
					AudioManager.PlaySoundFX(AudioManager.UI_BUTTON_PRESSED);
				}
			}
			else if (LoopHandler.loopSubState == LoopHandler.EXIT_STATE) {
				if (LoopHandler.loopNewState == LoopHandler.INGAME_STATE) {
					// Both exits fade from 0.5 to 1 at 1 per second, then call ClearFinal and
					// CleanUp; retry re-enters play with stage state reset, while the menu path
					// also swaps in-game assets for menu assets.
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a + frameSpeed));
					if (this.bgBlackRenderer.material.color.a >= 1) {
						needGameOverState = false;
						LoopHandler.gameInPause = false;
						this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 1);
						this.stageScript.ClearFinal();
						this.stageScript.CleanUp();
						LoopHandler.loopMainState = LoopHandler.INGAME_STATE;
						LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
						LoopHandler.loopPrevState = LoopHandler.GAMEOVER_STATE;
						LoopHandler.loopNewState = LoopHandler.NONE;
					}
				}
				else if (LoopHandler.loopNewState == LoopHandler.MAIN_STATE) {
					this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, (this.bgBlackRenderer.material.color.a + frameSpeed));
					if (this.bgBlackRenderer.material.color.a >= 1) {
						needGameOverState = false;
						LoopHandler.gameInPause = false;
						this.bgBlackRenderer.material.color = new Color(this.bgBlackRenderer.material.color.r, this.bgBlackRenderer.material.color.g, this.bgBlackRenderer.material.color.b, 1);
						this.stageScript.ClearFinal();
						this.UnloadInGameAssets();
						this.stageScript.CleanUp();
						this.LoadMenuAssets();
						LoopHandler.loopMainState = LoopHandler.MAIN_STATE;
						LoopHandler.loopSubState = LoopHandler.ENTER_STATE;
						LoopHandler.loopPrevState = LoopHandler.GAMEOVER_STATE;
						LoopHandler.loopNewState = LoopHandler.NONE;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Called by Unity when the app loses or regains focus. The request is raised only during
	/// active play and only on loss, and it is skipped when a pause, tutorial pause or game over is
	/// already under way.
	/// </summary>
	public void OnApplicationPause(bool pause)
	{
		if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE && LoopHandler.loopSubState == LoopHandler.UPDATE_STATE) {
			// This only sets the flag; the pause screen appears on the first in-game update after
			// the app resumes.
			if (pause && !LoopHandler.gameInPause && !LoopHandler.needGameOverState && !LoopHandler.needGamePauseState) { // to solve some bug with lock code
				LoopHandler.needGamePauseState = true;
			}
		}
	}
	
	public void OnApplicationQuit()
	{
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
		}
	}
	
	// support functions
	private void UnloadUnusedGameAssets()
	{
		// Outside Android, the object named "IABAndroidManager" that hosts the billing callbacks
		// is destroyed if the scene has it; then social assets are trimmed and the stage is
		// cleaned.
		GameObject tempObject = null;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			// Destroy unused IAP script (iOS)
			tempObject = GameObject.Find("IABAndroidManager");
			if (tempObject != null)
				Destroy(tempObject);
		}
		else {
			// Destroy unused IAP script (Desktop)
			tempObject = GameObject.Find("IABAndroidManager");
			if (tempObject != null)
				Destroy(tempObject);
		}
		SocialGaming.UnloadUnusedGameAssets();
		this.stageScript.CleanUp();
	}
	
	/// <summary>
	/// Loads the menu textures from Resources and assigns them to their renderers, then loads the
	/// menu audio and the jewel prefab. The logo texture is loaded only while still in the splash
	/// state, which is the only time the logo exists.
	/// </summary>
	private void LoadMenuAssets()
	{
		Texture2D lanbeviaLogoTex = null;
		if (LoopHandler.loopMainState == LoopHandler.SPLASH_STATE) { // we don't need this if we come back from game
			lanbeviaLogoTex = (Texture2D)Resources.Load("Texture/Menu_UI/lanbevia_logo_512");
		}
		Texture2D gameTitleTex = (Texture2D)Resources.Load("Texture/Menu_UI/game_logo_1024");
		Texture2D jewelStartTex = (Texture2D)Resources.Load("Texture/Menu_UI/jewel_start_FX_512");
		Texture2D bgStaticTex = null;
		// The int overload of Random.Range excludes its upper bound, so bgRandomizer is 0 to 4 and
		// one of five backgrounds is picked on each load.
		int bgRandomizer = UnityEngine.Random.Range(0,5);
		if (bgRandomizer == 0)
			bgStaticTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_01_1024");
		else if (bgRandomizer == 1)
			bgStaticTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_02_1024");
		else if (bgRandomizer == 2)
			bgStaticTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_03_1024");
		else if (bgRandomizer == 3)
			bgStaticTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_04_1024");
		else if (bgRandomizer == 4)
			bgStaticTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_05_1024");
		Texture2D bgChessboardTex = (Texture2D)Resources.Load("Texture/InGame_Backgrounds/BG_Chessboard_white_1024");
		Texture2D buttonSocialGamingTex = null;
		// The social button texture depends on the platform; any other platform leaves it null.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID || LoopHandler.devicePlatform == LoopHandler.PLATFORM_DESKTOP)
			buttonSocialGamingTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_play_games");
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS)
			buttonSocialGamingTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_game_center");
		Texture2D buttonPurchaseTex = (Texture2D)Resources.Load("Texture/Menu_UI/remove_ads_button_512");
		Texture2D buttonMoreGamesTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_mg_256");
		Texture2D buttonCreditsTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_credits_256");
		// Only Android loads a quit texture, matching ActivateUI, which shows the quit button only
		// on Android.
		Texture2D buttonQuitTex = null;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			buttonQuitTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_quit_256");
		}
		Texture2D buttonBackTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_back_256");
		Texture2D buttonClearTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_clear_256");
		Texture2D buttonMusicTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_music_256");
		Texture2D buttonSoundTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_sound_256");
		Texture2D buttonHelpTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_tutorial_256");
		Texture2D buttonOffTex = (Texture2D)Resources.Load("Texture/Menu_UI/button_off_256");
		if (LoopHandler.loopMainState == LoopHandler.SPLASH_STATE) {
			this.eLANBEVIALogoRenderer.material.mainTexture = lanbeviaLogoTex;
		}
		this.eGameTitleRenderer.material.mainTexture = gameTitleTex;
		this.eJewelFlareRenderer.material.mainTexture = jewelStartTex;
		this.bgStaticRenderer.material.mainTexture = bgStaticTex;
		this.bgChessboardRenderer.material.mainTexture = bgChessboardTex;
		this.buttonSocialGamingRenderer.material.mainTexture = buttonSocialGamingTex;
		this.buttonPurchaseRenderer.material.mainTexture = buttonPurchaseTex;
		this.buttonMoreGamesRenderer.material.mainTexture = buttonMoreGamesTex;
		this.buttonCreditsRenderer.material.mainTexture = buttonCreditsTex;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			this.buttonQuitRenderer.material.mainTexture = buttonQuitTex;
		}
		this.buttonBackRenderer.material.mainTexture = buttonBackTex;
		this.buttonClearRenderer.material.mainTexture = buttonClearTex;
		this.buttonMusicRenderer.material.mainTexture = buttonMusicTex;
		this.buttonSoundRenderer.material.mainTexture = buttonSoundTex;
		this.buttonHowToRenderer.material.mainTexture = buttonHelpTex;
		this.buttonHowToOffRenderer.material.mainTexture = buttonOffTex;
		this.buttonMusicOffRenderer.material.mainTexture = buttonOffTex;
		this.buttonSoundOffRenderer.material.mainTexture = buttonOffTex;
		
		// main menu audio and jewel start prefab
		AudioManager.LoadMenuAssets();
		// The prefab must be loaded before the menu ENTER instantiates it; a missing resource
		// would fail at the .transform access.
		GameObject jewelStartAsset = (GameObject)Resources.Load("Prefab/JewelStart");
		this.jewelStartPrefab = jewelStartAsset.transform;
	}
	
	/// <summary>
	/// Loads the HUD and overlay textures and the in-game audio and tutorial assets. It is called
	/// at full black during the menu exit, before the in-game ENTER activates any of these objects.
	/// </summary>
	private void LoadInGameAssets()
	{
		Texture2D lifeBgTex = (Texture2D)Resources.Load("Texture/InGame_UI/interface_life_512");
		Texture2D timeBgTex = (Texture2D)Resources.Load("Texture/InGame_UI/interface_time_512");
		Texture2D buttonMenuTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_menu_256");
		Texture2D buttonPauseTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_pause_256");
		Texture2D buttonResumeTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_resume_256");
		// The share textures load under the same iOS support conditions that ActivateUI uses to
		// show the buttons; on other platforms only email qualifies.
		Texture2D buttonSMSShareTex = null;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
			buttonSMSShareTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_share_sms_256");
		Texture2D buttonEmailShareTex = null;
		if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
			buttonEmailShareTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_share_email_256");
		// The time-slow textures are kept in fields for the in-game reference comparison, and the
		// button starts in its "off" look.
		this.buttonSlowTimeOnTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_on_256");
		this.buttonSlowTimeOffTex = (Texture2D)Resources.Load("Texture/InGame_UI/button_off_256");
		this.eLifeBgRenderer.material.mainTexture = lifeBgTex;
		this.eTimeBgRenderer.material.mainTexture = timeBgTex;
		this.buttonMenuRenderer.material.mainTexture = buttonMenuTex;
		this.buttonPauseRenderer.material.mainTexture = buttonPauseTex;
		this.buttonResumeRenderer.material.mainTexture = buttonResumeTex;
		this.buttonSlowTimeRenderer.material.mainTexture = this.buttonSlowTimeOffTex;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
			this.buttonShareSMSRenderer.material.mainTexture = buttonSMSShareTex;
		if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
			this.buttonShareEmailRenderer.material.mainTexture = buttonEmailShareTex;
		
		// in game audio
		AudioManager.LoadInGameAssets();
		this.howToManagerScript.LoadInGameAssets();
	}
	
	/// <summary>
	/// Mirrors LoadMenuAssets under the same state and platform conditions, clearing each texture
	/// it assigned, and drops the jewel prefab reference.
	/// </summary>
	private void UnloadMenuAssets()
	{
		if (LoopHandler.loopMainState == LoopHandler.SPLASH_STATE) {
			this.eLANBEVIALogoRenderer.material.mainTexture = null;
		}
		this.eGameTitleRenderer.material.mainTexture = null;
		this.eJewelFlareRenderer.material.mainTexture = null;
		this.bgStaticRenderer.material.mainTexture = null;
		this.bgChessboardRenderer.material.mainTexture = null;
		this.buttonSocialGamingRenderer.material.mainTexture = null;
		this.buttonPurchaseRenderer.material.mainTexture = null;
		this.buttonMoreGamesRenderer.material.mainTexture = null;
		this.buttonCreditsRenderer.material.mainTexture = null;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			this.buttonQuitRenderer.material.mainTexture = null;
		}
		this.buttonBackRenderer.material.mainTexture = null;
		this.buttonClearRenderer.material.mainTexture = null;
		this.buttonHowToRenderer.material.mainTexture = null;
		this.buttonMusicRenderer.material.mainTexture = null;
		this.buttonSoundRenderer.material.mainTexture = null;
		this.buttonHowToOffRenderer.material.mainTexture = null;
		this.buttonMusicOffRenderer.material.mainTexture = null;
		this.buttonSoundOffRenderer.material.mainTexture = null;
		
		AudioManager.UnloadMenuAssets();
		this.jewelStartPrefab = null; // we don't need this item
	}
	
	/// <summary>
	/// Mirrors LoadInGameAssets. The time-slow texture fields are nulled too, so the button texture
	/// comparison cannot match again until they are reloaded.
	/// </summary>
	private void UnloadInGameAssets()
	{
		this.buttonSlowTimeOnTex = null;
		this.buttonSlowTimeOffTex = null;
		this.eLifeBgRenderer.material.mainTexture = null;
		this.eTimeBgRenderer.material.mainTexture = null;
		this.buttonMenuRenderer.material.mainTexture = null;
		this.buttonPauseRenderer.material.mainTexture = null;
		this.buttonResumeRenderer.material.mainTexture = null;
		this.buttonSlowTimeRenderer.material.mainTexture = null;
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
			this.buttonShareSMSRenderer.material.mainTexture = null;
		if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
			this.buttonShareEmailRenderer.material.mainTexture = null;
		
		AudioManager.UnloadInGameAssets();
		this.howToManagerScript.UnloadInGameAssets();
	}
	
	/// <summary>
	/// Works in two passes: it first activates the objects of loopMainState, then deactivates those
	/// of loopPrevState. Both fields must be set before the call. For example, menu to play shows
	/// the HUD and hides the menu, while pause to play leaves the HUD and hides only the pause
	/// buttons.
	/// </summary>
	private void ActivateUI()
	{
		// During the splash only the logo and overlay are activated, and the logo renderer starts
		// disabled, which the splash ENTER uses as its "first frame" test.
		if (LoopHandler.loopMainState == LoopHandler.SPLASH_STATE) {
			this.eLANBEVIALogoRenderer.gameObject.active = true;
			this.bgBlackRenderer.gameObject.active = true;
			this.eLANBEVIALogoRenderer.enabled = false;
		}
		else if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) {
			// The jewel is activated only when one exists; on the first menu entry it has just
			// been created, and later calls reuse it.
			this.eGameTitleRenderer.gameObject.active = true;
			if (this.jewelStartScript != null)
				this.jewelStartScript.gameObject.active = true;
			this.eJewelFlareRenderer.gameObject.active = true;
			this.bgStaticRenderer.gameObject.active = true;
			this.bgChessboardRenderer.gameObject.active = true;
			// The purchase button shows only for a free copy with isSamsungAndroidMarket unset.
			if (!this.isSamsungAndroidMarket && !this.isContent1Unlocked)
				this.buttonPurchaseRenderer.gameObject.active = true;
			else
				this.buttonPurchaseRenderer.gameObject.active = false;
			this.buttonMoreGamesRenderer.gameObject.active = true;
			if (!this.isSamsungAndroidMarket || this.samsungSocialGaming)
				this.buttonSocialGamingRenderer.gameObject.active = true;
			else
				this.buttonSocialGamingRenderer.gameObject.active = false;
			this.buttonCreditsRenderer.gameObject.active = true;
			// for Play Game Services exclusive
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				this.buttonQuitRenderer.gameObject.active = true;
			}
			else {
				this.buttonQuitRenderer.gameObject.active = false;
			}
			this.buttonClearRenderer.gameObject.active = true;
			this.buttonHowToRenderer.gameObject.active = true;
			this.buttonMusicRenderer.gameObject.active = true;
			this.buttonSoundRenderer.gameObject.active = true;
			this.textSlice.gameObject.active = true;
			this.mainMenubarScript.gameObject.active = true;
			this.buttonBackRenderer.gameObject.active = true;
			this.textGameVersion.gameObject.active = true;
			this.creditsMenubarScript.gameObject.active = true;
		}
		else if (LoopHandler.loopMainState == LoopHandler.CREDITS_STATE) {
			// Entering credits activates the whole panel hierarchy and hides the purchase button
			// of a free copy; the menu objects stay active because the second pass skips MAIN when
			// the new state is CREDITS.
			this.creditsUIInfoTransform.gameObject.SetActiveRecursively(true);
			if (!this.isContent1Unlocked)
				this.buttonPurchaseRenderer.gameObject.active = false;
		}
		else if (LoopHandler.loopMainState == LoopHandler.INGAME_STATE) {
			// The HUD includes the time-slow button and both bars; these stay active through pause
			// and game over and are hidden only when returning to the menu.
			this.eLifeBgRenderer.gameObject.active = true;
			this.eTimeBgRenderer.gameObject.active = true;
			this.buttonSlowTimeRenderer.gameObject.active = true;
			this.buttonPauseRenderer.gameObject.active = true;
			this.textScore.gameObject.active = true;
			this.textLevel.gameObject.active = true;
			this.textLevelCounter.gameObject.active = true;
		}
		else if (LoopHandler.loopMainState == LoopHandler.PAUSE_STATE) {
			this.buttonMenuRenderer.gameObject.active = true;
			this.buttonResumeRenderer.gameObject.active = true;
			this.textPause.gameObject.active = true;
		}
		else if (LoopHandler.loopMainState == LoopHandler.GAMEOVER_STATE) {
			this.buttonMenuRenderer.gameObject.active = true;
			this.buttonResumeRenderer.gameObject.active = true;
			// The share buttons follow the same iOS support conditions as their textures, so a
			// button is never shown without its texture.
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
				this.buttonShareSMSRenderer.gameObject.active = true;
			if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
				this.buttonShareEmailRenderer.gameObject.active = true;
			this.textGameOver.gameObject.active = true;
			this.textStatLevelTransform.gameObject.active = true;
			this.textStatEarnedTransform.gameObject.active = true;
			this.textStatJewelSmashedTransform.gameObject.active = true;
			this.textStatComboCountTransform.gameObject.active = true;
			this.textStatMaxHitsTransform.gameObject.active = true;
			this.textShare.gameObject.active = true;
		}
		
		// Second pass; it hides the objects of the state just left. The null check covers later
		// calls after the splash destroyed the logo object.
		if (LoopHandler.loopPrevState == LoopHandler.SPLASH_STATE) {
			if (this.eLANBEVIALogoRenderer != null)
				this.eLANBEVIALogoRenderer.gameObject.active = false;
		}
		else if (LoopHandler.loopPrevState == LoopHandler.MAIN_STATE && LoopHandler.loopMainState != LoopHandler.CREDITS_STATE) {
			// Hides every menu object when the menu leads anywhere but credits; a purchased copy
			// leaves the purchase button as it was.
			this.eGameTitleRenderer.gameObject.active = false;
			this.eJewelFlareRenderer.gameObject.active = false;
			this.bgStaticRenderer.gameObject.active = false;
			this.bgChessboardRenderer.gameObject.active = false;
			if (!this.isContent1Unlocked)
				this.buttonPurchaseRenderer.gameObject.active = false;
			this.buttonMoreGamesRenderer.gameObject.active = false;
			this.buttonSocialGamingRenderer.gameObject.active = false;
			this.buttonCreditsRenderer.gameObject.active = false;
			this.buttonQuitRenderer.gameObject.active = false;
			this.buttonClearRenderer.gameObject.active = false;
			this.buttonHowToRenderer.gameObject.active = false;
			this.buttonMusicRenderer.gameObject.active = false;
			this.buttonSoundRenderer.gameObject.active = false;
			this.textSlice.gameObject.active = false;
			this.mainMenubarScript.gameObject.active = false;
			this.buttonBackRenderer.gameObject.active = false;
			this.textGameVersion.gameObject.active = false;
			this.creditsMenubarScript.gameObject.active = false;
		}
		else if (LoopHandler.loopPrevState == LoopHandler.CREDITS_STATE) {
			// Leaving credits deactivates the panel and restores the purchase button under the
			// same rule as the menu pass.
			this.creditsUIInfoTransform.gameObject.SetActiveRecursively(false);
			if (!this.isSamsungAndroidMarket && !this.isContent1Unlocked)
				this.buttonPurchaseRenderer.gameObject.active = true;
		}
		else if (LoopHandler.loopPrevState == LoopHandler.INGAME_STATE) {
			// Leaving play hides the pause button and labels but keeps the bars and time-slow
			// button, which stay visible behind the pause and game-over screens.
			this.buttonPauseRenderer.gameObject.active = false;
			this.textScore.gameObject.active = false;
			this.textLevel.gameObject.active = false;
			this.textLevelCounter.gameObject.active = false;
		}
		else if (LoopHandler.loopPrevState == LoopHandler.PAUSE_STATE) {
			// The HUD bars and time-slow button are hidden only when pause leads to the menu;
			// resuming keeps them.
			if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) {
				this.eLifeBgRenderer.gameObject.active = false;
				this.eTimeBgRenderer.gameObject.active = false;
				this.buttonSlowTimeRenderer.gameObject.active = false;
			}
			this.buttonMenuRenderer.gameObject.active = false;
			this.buttonResumeRenderer.gameObject.active = false;
			this.textPause.gameObject.active = false;
		}
		else if (LoopHandler.loopPrevState == LoopHandler.GAMEOVER_STATE) {
			// Same rule as pause, plus the game-over texts, stats and share buttons.
			if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) {
				this.eLifeBgRenderer.gameObject.active = false;
				this.eTimeBgRenderer.gameObject.active = false;
				this.buttonSlowTimeRenderer.gameObject.active = false;
			}
			this.buttonMenuRenderer.gameObject.active = false;
			this.buttonResumeRenderer.gameObject.active = false;
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
				this.buttonShareSMSRenderer.gameObject.active = false;
			if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
				this.buttonShareEmailRenderer.gameObject.active = false;
			this.textGameOver.gameObject.active = false;
			this.textStatLevelTransform.gameObject.active = false;
			this.textStatEarnedTransform.gameObject.active = false;
			this.textStatJewelSmashedTransform.gameObject.active = false;
			this.textStatComboCountTransform.gameObject.active = false;
			this.textStatMaxHitsTransform.gameObject.active = false;
			this.textShare.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Reads the saved preferences into the static flags, rebuilds the tutorial list, and loads the
	/// unlock flag; missing keys default to on (1) for the settings and to 0 for the tutorial
	/// entries and unlock.
	/// </summary>
	private void InitUserData()
	{
		// The first-launch key is written as 1 when absent; nothing else in this method depends on
		// it.
		if (PlayerPrefs.GetInt("first_launch", 0) == 0) {
			// set first_launch to 1 when first time
			PlayerPrefs.SetInt("first_launch", 1);
		}
		// read user's preferences
		LoopHandler.enableHowToPlay = PlayerPrefs.GetInt("howToOn", 1);
		LoopHandler.enableMusic = PlayerPrefs.GetInt("musicOn", 1);
		LoopHandler.enableSound = PlayerPrefs.GetInt("soundOn", 1);
		// Copies the saved starting jewel count into StageHandler; ClearUserData preserves this
		// key across a wipe.
		StageHandler.playerStartJewels = PlayerPrefs.GetInt("startingJewels", 0);
		// showCheck ends true only when no entry is 0 after loading. For example, with stored
		// entries [2,2,…,2] tutorials are forced off and howToOn is saved as 0; a single 0 or 1
		// (which becomes 0) leaves howToOn as stored.
		bool showCheck = true;
		LoopHandler.howToTextsNeededList = new int[LoopHandler.HOW_TO_COUNT];
		for (int i = 0; i < LoopHandler.howToTextsNeededList.Length; i++) {
			LoopHandler.howToTextsNeededList[i] = PlayerPrefs.GetInt("howTo" + i + "-show", 0);
			// A stored 1 is treated as 0 in memory, so that text counts as still needed; the
			// stored value itself is not rewritten here.
			if (LoopHandler.howToTextsNeededList[i] == 1)
				LoopHandler.howToTextsNeededList[i] = 0;
			if (LoopHandler.howToTextsNeededList[i] == 0)
				showCheck = false;
		}
		if (showCheck) {
			LoopHandler.enableHowToPlay = 0;
			PlayerPrefs.SetInt("howToOn", LoopHandler.enableHowToPlay);
		}
		// Any nonzero stored value counts as unlocked.
		if (PlayerPrefs.GetInt("content_1_no.ads", 0) == 0)
			this.isContent1Unlocked = false;
		else
			this.isContent1Unlocked = true;
		// Forces the first-launch and howToOn writes to disk now instead of waiting for a clean
		// exit.
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Wipes all preferences except the first-launch and starting-jewels values, reloads defaults
	/// through InitUserData, clears social data and the review prompt state, then refreshes the
	/// menu overlays and sounds.
	/// </summary>
	private void ClearUserData()
	{
		// These two values are read before DeleteAll and written back after it; every other key,
		// including the unlock, is removed.
		int first_time = PlayerPrefs.GetInt("first_launch", 0);
		int starting_jewels = PlayerPrefs.GetInt("startingJewels", 0);
		PlayerPrefs.DeleteAll(); // delete all saved data
		PlayerPrefs.SetInt("first_launch", first_time);
		PlayerPrefs.SetInt("startingJewels", starting_jewels);
		// After the wipe, musicOn, soundOn and howToOn default to 1 and every tutorial entry to 0,
		// so the tutorials show again; isContent1Unlocked becomes false because its key is gone.
		this.InitUserData(); // we got the preferences again
		SocialGaming.ClearSocialGamingData();
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			EtceteraAndroid.resetAskForReview();
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
			//we don't implement this feature for now
		}
		// show interface according to preferences
		if (LoopHandler.enableHowToPlay == 1)
			this.buttonHowToOffRenderer.gameObject.active = false;
		// Only the "off" overlays whose setting is now 1 are hidden; after a full wipe that is all
		// three.
		if (LoopHandler.enableMusic == 1)
			this.buttonMusicOffRenderer.gameObject.active = false;
		if (LoopHandler.enableSound == 1)
			this.buttonSoundOffRenderer.gameObject.active = false;
		// play sound
		if (LoopHandler.enableMusic == 1) {
			AudioManager.PlayMusic(AudioManager.MENU_MUSIC);
		}
		if (LoopHandler.enableSound == 1) {
			AudioManager.PlaySoundFX(AudioManager.UI_CLEAR_DATA);
		}
	}
	
	/// <summary>
	/// Scales the backgrounds and positions the menu and HUD items for the aspect bucket.
	/// perspectiveScale is the raw ratio divided by the bucket value, so it stays close to 1. For
	/// example, 1280×720 gives 1.7778 / 1.77 ≈ 1.004. Buckets with no branch keep the scene's
	/// layout.
	/// </summary>
	private void AdjustToCurrentScreen()
	{
		float screenSize = 0; // screen zoom slide
		float screenAR = LoopHandler.xWidth / LoopHandler.yHeight;
		float perspectiveScale = screenAR / LoopHandler.deviceScreenAR;
		// In the 3:2 and 4:3 buckets the background scale is max(1, perspectiveScale); 35 × p < 35
		// is the same test as p < 1. For example, 960×640 gives p = 1 and a background of (35, 35,
		// 1).
		if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_3_2) {
			if (35.0f * perspectiveScale < 35) {
				screenSize = 1.0f;
			}
			else {
				screenSize = perspectiveScale;
			}
			this.bgStaticRenderer.transform.localScale = new Vector3(35.0f * screenSize, 35.0f * screenSize, 1 * screenSize);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.1f * screenSize, 0.1f * screenSize, 0.1f * screenSize);
			// Android lays the left-hand row out one slot wider to fit the quit button at -0.39;
			// other platforms shift each button one slot outward and leave the quit button where
			// the scene placed it.
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				Vector3 buttonPurchasePosition = this.buttonPurchaseRenderer.transform.position;
				buttonPurchasePosition.x = -0.345F;
				this.buttonPurchaseRenderer.transform.position = buttonPurchasePosition;
				Vector3 buttonQuitPosition = this.buttonQuitRenderer.transform.position;
				buttonQuitPosition.x = -0.39F;
				this.buttonQuitRenderer.transform.position = buttonQuitPosition;
				Vector3 buttonClearPosition = this.buttonClearRenderer.transform.position;
				buttonClearPosition.x = -0.3F;
				this.buttonClearRenderer.transform.position = buttonClearPosition;
				Vector3 buttonMoreGamesPosition = this.buttonMoreGamesRenderer.transform.position;
				buttonMoreGamesPosition.x = -0.21F;
				this.buttonMoreGamesRenderer.transform.position = buttonMoreGamesPosition;
				Vector3 buttonSocialGamingPosition = this.buttonSocialGamingRenderer.transform.position;
				buttonSocialGamingPosition.x = -0.12F;
				this.buttonSocialGamingRenderer.transform.position = buttonSocialGamingPosition;
			}
			else {
				Vector3 buttonPurchasePosition = this.buttonPurchaseRenderer.transform.position;
				buttonPurchasePosition.x = -0.345F;
				this.buttonPurchaseRenderer.transform.position = buttonPurchasePosition;
				Vector3 buttonClearPosition = this.buttonClearRenderer.transform.position;
				buttonClearPosition.x = -0.39F;
				this.buttonClearRenderer.transform.position = buttonClearPosition;
				Vector3 buttonMoreGamesPosition = this.buttonMoreGamesRenderer.transform.position;
				buttonMoreGamesPosition.x = -0.3F;
				this.buttonMoreGamesRenderer.transform.position = buttonMoreGamesPosition;
				Vector3 buttonSocialGamingPosition = this.buttonSocialGamingRenderer.transform.position;
				buttonSocialGamingPosition.x = -0.21F;
				this.buttonSocialGamingRenderer.transform.position = buttonSocialGamingPosition;
			}
			// The right-hand buttons sit 0.09 apart; each "off" overlay is then moved to its
			// button's x so the two stay stacked.
			Vector3 buttonSoundPosition = this.buttonSoundRenderer.transform.position;
			buttonSoundPosition.x = 0.12F;
			this.buttonSoundRenderer.transform.position = buttonSoundPosition;
			Vector3 buttonMusicPosition = this.buttonMusicRenderer.transform.position;
			buttonMusicPosition.x = 0.21F;
			this.buttonMusicRenderer.transform.position = buttonMusicPosition;
			Vector3 buttonHowToPosition = this.buttonHowToRenderer.transform.position;
			buttonHowToPosition.x = 0.3F;
			this.buttonHowToRenderer.transform.position = buttonHowToPosition;
			Vector3 buttonCreditsPosition = this.buttonCreditsRenderer.transform.position;
			buttonCreditsPosition.x = 0.39f;
			this.buttonCreditsRenderer.transform.position = buttonCreditsPosition;
			Vector3 buttonHowToOffPosition = this.buttonHowToOffRenderer.transform.position;
			buttonHowToOffPosition.x = this.buttonHowToRenderer.transform.position.x;
			this.buttonHowToOffRenderer.transform.position = buttonHowToOffPosition;
			Vector3 buttonMusicOffPosition = this.buttonMusicOffRenderer.transform.position;
			buttonMusicOffPosition.x = this.buttonMusicRenderer.transform.position.x;
			this.buttonMusicOffRenderer.transform.position = buttonMusicOffPosition;
			Vector3 buttonSoundOffPosition = this.buttonSoundOffRenderer.transform.position;
			buttonSoundOffPosition.x = this.buttonSoundRenderer.transform.position.x;
			this.buttonSoundOffRenderer.transform.position = buttonSoundOffPosition;
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.39f;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.425f;
			this.textGameVersion.transform.position = textGameVersionPosition;
			// HUD items are placed by their local x times perspectiveScale, so they move with the
			// small difference between the raw ratio and the bucket.
			this.buttonPauseTransform.localPosition = new Vector3(0.396f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.396f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.396f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.396f * perspectiveScale, 0.0535f, 0);
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.43f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.43f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.38f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			this.lifePointsUITransform.localPosition = new Vector3(-0.0475f * perspectiveScale, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(-0.0475f * perspectiveScale, 0, 0);
		}
		else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_4_3) {
			// 4:3 uses the same max(1, p) rule with base 33.5, narrower button spacing 0.09 apart,
			// and also places the share button and text.
			if (33.5f * perspectiveScale < 33.5f) {
				screenSize = 1.0f;
			}
			else {
				screenSize = perspectiveScale;
			}
			this.bgStaticRenderer.transform.localScale = new Vector3(33.5f * screenSize, 33.5f * screenSize, 1 * screenSize);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.095f * screenSize, 0.095f * screenSize, 0.095f * screenSize);
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				Vector3 buttonPurchasePosition = this.buttonPurchaseRenderer.transform.position;
				buttonPurchasePosition.x = -0.295F;
				this.buttonPurchaseRenderer.transform.position = buttonPurchasePosition;
				Vector3 buttonQuitPosition = this.buttonQuitRenderer.transform.position;
				buttonQuitPosition.x = -0.34F;
				this.buttonQuitRenderer.transform.position = buttonQuitPosition;
				Vector3 buttonClearPosition = this.buttonClearRenderer.transform.position;
				buttonClearPosition.x = -0.25F;
				this.buttonClearRenderer.transform.position = buttonClearPosition;
				Vector3 buttonMoreGamesPosition = this.buttonMoreGamesRenderer.transform.position;
				buttonMoreGamesPosition.x = -0.16F;
				this.buttonMoreGamesRenderer.transform.position = buttonMoreGamesPosition;
				Vector3 buttonSocialGamingPosition = this.buttonSocialGamingRenderer.transform.position;
				buttonSocialGamingPosition.x = -0.07F;
				this.buttonSocialGamingRenderer.transform.position = buttonSocialGamingPosition;
			}
			else {
				Vector3 buttonPurchasePosition = this.buttonPurchaseRenderer.transform.position;
				buttonPurchasePosition.x = -0.295F;
				this.buttonPurchaseRenderer.transform.position = buttonPurchasePosition;
				Vector3 buttonClearPosition = this.buttonClearRenderer.transform.position;
				buttonClearPosition.x = -0.34F;
				this.buttonClearRenderer.transform.position = buttonClearPosition;
				Vector3 buttonMoreGamesPosition = this.buttonMoreGamesRenderer.transform.position;
				buttonMoreGamesPosition.x = -0.25F;
				this.buttonMoreGamesRenderer.transform.position = buttonMoreGamesPosition;
				Vector3 buttonSocialGamingPosition = this.buttonSocialGamingRenderer.transform.position;
				buttonSocialGamingPosition.x = -0.16F;
				this.buttonSocialGamingRenderer.transform.position = buttonSocialGamingPosition;
			}
			Vector3 buttonSoundPosition = this.buttonSoundRenderer.transform.position;
			buttonSoundPosition.x = 0.07F;
			this.buttonSoundRenderer.transform.position = buttonSoundPosition;
			Vector3 buttonMusicPosition = this.buttonMusicRenderer.transform.position;
			buttonMusicPosition.x = 0.16F;
			this.buttonMusicRenderer.transform.position = buttonMusicPosition;
			Vector3 buttonHowToPosition = this.buttonHowToRenderer.transform.position;
			buttonHowToPosition.x = 0.25F;
			this.buttonHowToRenderer.transform.position = buttonHowToPosition;
			Vector3 buttonCreditsPosition = this.buttonCreditsRenderer.transform.position;
			buttonCreditsPosition.x = 0.34F;
			this.buttonCreditsRenderer.transform.position = buttonCreditsPosition;
			Vector3 buttonHowToOffPosition = this.buttonHowToOffRenderer.transform.position;
			buttonHowToOffPosition.x = this.buttonHowToRenderer.transform.position.x;
			this.buttonHowToOffRenderer.transform.position = buttonHowToOffPosition;
			Vector3 buttonMusicOffPosition = this.buttonMusicOffRenderer.transform.position;
			buttonMusicOffPosition.x = this.buttonMusicRenderer.transform.position.x;
			this.buttonMusicOffRenderer.transform.position = buttonMusicOffPosition;
			Vector3 buttonSoundOffPosition = this.buttonSoundOffRenderer.transform.position;
			buttonSoundOffPosition.x = this.buttonSoundRenderer.transform.position.x;
			this.buttonSoundOffRenderer.transform.position = buttonSoundOffPosition;
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.34F;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.38F;
			this.textGameVersion.transform.position = textGameVersionPosition;
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isSmsSupported)
				this.buttonShareSMSRenderer.transform.localPosition = new Vector3(-0.31f * perspectiveScale, this.buttonShareSMSRenderer.transform.localPosition.y, this.buttonShareSMSRenderer.transform.localPosition.z);
			if ((LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS && this.isEmailSupported) || (LoopHandler.devicePlatform != LoopHandler.PLATFORM_IOS))
				this.buttonShareEmailRenderer.transform.localPosition = new Vector3(-0.31f * perspectiveScale, this.buttonShareEmailRenderer.transform.localPosition.y, this.buttonShareEmailRenderer.transform.localPosition.z);
			// Resume shares Pause's spot, so the two can swap visibility without moving.
			this.buttonResumeTransform.localPosition = new Vector3(0.348f * perspectiveScale, -0.255f, 0);
			this.buttonPauseTransform.localPosition = new Vector3(0.348f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.348f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.348f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.348f * perspectiveScale, 0.0535f, 0);
			Vector3 textSharePosition = this.textShare.transform.position;
			textSharePosition.x = -0.31f * perspectiveScale;
			this.textShare.transform.position = textSharePosition;
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.38f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.38f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.33f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			this.lifePointsUITransform.localPosition = new Vector3(-0.096f * perspectiveScale, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(-0.096f * perspectiveScale, 0, 0);
		}
		else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_5_3) {
			// The 5:3, 5:3 B and 16:9 buckets scale the backgrounds by perspectiveScale directly
			// and move only the back button, version text and HUD, leaving the menu row as placed
			// in the scene.
			this.bgStaticRenderer.transform.localScale = new Vector3(38.5f * perspectiveScale, 38.5f * perspectiveScale, 1 * perspectiveScale);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.11f * perspectiveScale, 0.11f * perspectiveScale, 0.11f * perspectiveScale);
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.44F;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.475F;
			this.textGameVersion.transform.position = textGameVersionPosition;
			this.buttonPauseTransform.localPosition = new Vector3(0.444f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.444f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.444f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.444f * perspectiveScale, 0.0535f, 0);
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.48f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.48f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.43f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			// In 5:3 the bars are not offset; the other buckets shift them left or right by a
			// bucket-specific amount times perspectiveScale.
			this.lifePointsUITransform.localPosition = new Vector3(0, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(0, 0, 0);
		}
		else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_5_3_B) {
			this.bgStaticRenderer.transform.localScale = new Vector3(39.5f * perspectiveScale, 39.5f * perspectiveScale, 1 * perspectiveScale);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.105f * perspectiveScale, 0.105f * perspectiveScale, 0.105f * perspectiveScale);
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.44F;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.475F;
			this.textGameVersion.transform.position = textGameVersionPosition;
			this.buttonPauseTransform.localPosition = new Vector3(0.456f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.456f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.456f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.456f * perspectiveScale, 0.0535f, 0);
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.485f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.485f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.435f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			this.lifePointsUITransform.localPosition = new Vector3(0.0125f * perspectiveScale, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(0.0125f * perspectiveScale, 0, 0);
		}
		else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_16_9) {
			this.bgStaticRenderer.transform.localScale = new Vector3(41.0f * perspectiveScale, 41.0f * perspectiveScale, 1 * perspectiveScale);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.11f * perspectiveScale, 0.11f * perspectiveScale, 0.11f * perspectiveScale);
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.44F;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.475F;
			this.textGameVersion.transform.position = textGameVersionPosition;
			this.buttonPauseTransform.localPosition = new Vector3(0.476f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.476f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.476f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.476f * perspectiveScale, 0.0535f, 0);
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.510f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.510f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.460f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			this.lifePointsUITransform.localPosition = new Vector3(0.032f * perspectiveScale, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(0.032f * perspectiveScale, 0, 0);
		}
		else if (LoopHandler.deviceScreenAR == LoopHandler.SCREEN_AR_16_10) {
			// The 16:10 bucket places the quit button without a platform check, because ActivateUI
			// shows it on Android only.
			this.bgStaticRenderer.transform.localScale = new Vector3(36.8f * perspectiveScale, 36.8f * perspectiveScale, 1 * perspectiveScale);
			this.bgChessboardRenderer.transform.localScale = new Vector3(0.1f * perspectiveScale, 0.1f * perspectiveScale, 0.1f * perspectiveScale);
			Vector3 buttonPurchasePosition = this.buttonPurchaseRenderer.transform.position;
			buttonPurchasePosition.x = -0.33F;
			this.buttonPurchaseRenderer.transform.position = buttonPurchasePosition;
			Vector3 buttonQuitPosition = this.buttonQuitRenderer.transform.position;
			buttonQuitPosition.x = -0.42F;
			this.buttonQuitRenderer.transform.position = buttonQuitPosition;
			Vector3 buttonClearPosition = this.buttonClearRenderer.transform.position;
			buttonClearPosition.x = -0.33F;
			this.buttonClearRenderer.transform.position = buttonClearPosition;
			Vector3 buttonMoreGamesPosition = this.buttonMoreGamesRenderer.transform.position;
			buttonMoreGamesPosition.x = -0.24F;
			this.buttonMoreGamesRenderer.transform.position = buttonMoreGamesPosition;
			Vector3 buttonSocialGamingPosition = this.buttonSocialGamingRenderer.transform.position;
			buttonSocialGamingPosition.x = -0.15F;
			this.buttonSocialGamingRenderer.transform.position = buttonSocialGamingPosition;
			Vector3 buttonSoundPosition = this.buttonSoundRenderer.transform.position;
			buttonSoundPosition.x = 0.15F;
			this.buttonSoundRenderer.transform.position = buttonSoundPosition;
			Vector3 buttonMusicPosition = this.buttonMusicRenderer.transform.position;
			buttonMusicPosition.x = 0.24F;
			this.buttonMusicRenderer.transform.position = buttonMusicPosition;
			Vector3 buttonHowToPosition = this.buttonHowToRenderer.transform.position;
			buttonHowToPosition.x = 0.33F;
			this.buttonHowToRenderer.transform.position = buttonHowToPosition;
			Vector3 buttonCreditsPosition = this.buttonCreditsRenderer.transform.position;
			buttonCreditsPosition.x = 0.42F;
			this.buttonCreditsRenderer.transform.position = buttonCreditsPosition;
			Vector3 buttonHowToOffPosition = this.buttonHowToOffRenderer.transform.position;
			buttonHowToOffPosition.x = this.buttonHowToRenderer.transform.position.x;
			this.buttonHowToOffRenderer.transform.position = buttonHowToOffPosition;
			Vector3 buttonMusicOffPosition = this.buttonMusicOffRenderer.transform.position;
			buttonMusicOffPosition.x = this.buttonMusicRenderer.transform.position.x;
			this.buttonMusicOffRenderer.transform.position = buttonMusicOffPosition;
			Vector3 buttonSoundOffPosition = this.buttonSoundOffRenderer.transform.position;
			buttonSoundOffPosition.x = this.buttonSoundRenderer.transform.position.x;
			this.buttonSoundOffRenderer.transform.position = buttonSoundOffPosition;
			Vector3 buttonBackPosition = this.buttonBackRenderer.transform.position;
			buttonBackPosition.x = 0.42F;
			this.buttonBackRenderer.transform.position = buttonBackPosition;
			Vector3 textGameVersionPosition = this.textGameVersion.transform.position;
			textGameVersionPosition.x = -0.455F;
			this.textGameVersion.transform.position = textGameVersionPosition;
			this.buttonPauseTransform.localPosition = new Vector3(0.4255f * perspectiveScale, -0.255f, 0);
			this.buttonResumeTransform.localPosition = new Vector3(0.4255f * perspectiveScale, -0.255f, 0);
			this.buttonMenuTransform.localPosition = new Vector3(-0.4255f * perspectiveScale, -0.255f, 0);
			this.buttonSlowTimeTransform.localPosition = new Vector3(0.4255f * perspectiveScale, 0.0535f, 0);
			Vector3 textScorePosition = this.textScore.transform.position;
			textScorePosition.x = -0.456f * perspectiveScale;
			this.textScore.transform.position = textScorePosition;
			Vector3 textLevelPosition = this.textLevel.transform.position;
			textLevelPosition.x = -0.456f * perspectiveScale;
			this.textLevel.transform.position = textLevelPosition;
			Vector3 textLevelCounterPosition = this.textLevelCounter.transform.position;
			textLevelCounterPosition.x = -0.406f * perspectiveScale;
			this.textLevelCounter.transform.position = textLevelCounterPosition;
			this.lifePointsUITransform.localPosition = new Vector3(-0.018f * perspectiveScale, 0, 0);
			this.timeBarUITransform.localPosition = new Vector3(-0.018f * perspectiveScale, 0, 0);
		}
		// jewel UI start stuff
		this.defaultJewelYPos = -0.05f;
		// Captured after any repositioning so the purchase pulse in the menu adds to the laid-out
		// scale.
		this.defaultPurchaseButtonScale = this.buttonPurchaseRenderer.transform.localScale;
	}

	// Day2+
	private IEnumerator ShowBannerAd(bool show, float waitTime)
	{
		// With a delay, it remembers the main state, waits waitTime seconds of scaled time, and
		// gives up if the main state differs when the wait ends; a delay of 0 runs at once.
		if (waitTime > 0) {
			int currentMainState = LoopHandler.loopMainState;
			yield return new WaitForSeconds(waitTime);
			if (currentMainState != LoopHandler.loopMainState) {
				yield break;
			}
		}
		// Hiding only acts on Android and only after a banner exists; hideBanner(true) hides it
		// and hideBanner(false) shows it again.
		if (!show) { // hide ad banner
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				if (this.isBannerCreated)
					AdMobAndroid.hideBanner(true);
			}
			else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
				if (this.isBannerCreated) {
				}
			}
		}
		else { // show ad banner
			// Showing requires a network. The first call on Android creates the banner at the
			// bottom centre, phone or tablet size by isTablet; later calls only unhide it.
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
					if (!this.isBannerCreated) {
						// The flag is set before createBanner, so repeated calls never create a
						// second banner.
						this.isBannerCreated = true;
						if (!this.isTablet) {
							AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdMobAndroidAd.phone_320x50,
							                          AdMobAdPlacement.BottomCenter);
						}
						else {
							AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_AD_UNIT_ID", AdMobAndroidAd.tablet_728x90,
							                          AdMobAdPlacement.BottomCenter);
						}
					}
					else if (this.isBannerCreated) {
						AdMobAndroid.hideBanner(false);
					}
				}
				else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
					if (!this.isBannerCreated) {
					}
				}
			}
		}
	}

	/// <summary>
	/// Rations interstitials by call count and time. Walk-through with frequency 2: call 1
	/// (interval 0, timer -1) shows and sets interval 1, timer 0; call 2 raises interval to 2; call
	/// 3 raises it to 3, which passes 2, so it wraps to 0; call 4 shows again only if the timer is
	/// at least 100 s.
	/// </summary>
	private void ShowExtraInterstitialAd(int serviceType, float currentFrequency)
	{
		// Desktop never shows interstitials, and every branch below calls the Android plugins.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			if (this.interstitialShowInterval == 0) { // init
				if (this.interstitialTimer == -1 || this.interstitialTimer >= this.INTERSTITIAL_TTL) {
					this.interstitialShowInterval = this.interstitialShowInterval + 1;
					this.interstitialTimer = 0;
					// STANDARD shows a ready AdMob interstitial, or requests one that
					// InterstitialReceivedAdEvent displays on arrival. CHARTBOOST shows a cached
					// one, or caches one that DidCacheInterstitialEvent shows.
					if (serviceType == LoopHandler.STANDARD) {
						if (AdMobAndroid.isInterstitalReady()) {
							AdMobAndroid.displayInterstital();
						}
						else {
							AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"); // PROD
						}
					}
					else if (serviceType == LoopHandler.CHARTBOOST) {
						if (!ChartboostAndroid.hasCachedInterstitial(null)) {
							ChartboostAndroid.cacheInterstitial(null);
						}
						else {
							ChartboostAndroid.showInterstitial(null);
						}
					}
				}
			}
			else {
				// Between shows each call only advances the counter; the counter wraps to 0 once
				// it exceeds currentFrequency.
				if (this.interstitialShowInterval > 0) {
					this.interstitialShowInterval = this.interstitialShowInterval + 1;
					if (this.interstitialShowInterval > currentFrequency) {
						this.interstitialShowInterval = 0;
					}
				}
			}
		}
	}
	
	private void RestoreTransactions()
	{
		// Asks the billing plugin to replay past purchases, only on Android with billing supported
		// and a network; results arrive through the purchase events.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			if (this.isInAppBillingSupported && Application.internetReachability != NetworkReachability.NotReachable) {
				IABAndroid.restoreTransactions();
			}
		}
		else if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS) {
		}
	}
	
	// event functions
	private void AlertButtonClickedEvent(String positiveButton)
	{
		// Dispatches on the label of the pressed alert button. "Clear" wipes data and then offers
		// a restore; "No" on the clear dialog also offers a restore; "Restore" restores. "Cancel",
		// "Ok" and any other label do nothing.
		if (positiveButton == "Quit") {
			Application.Quit();
		}
		else if (positiveButton == "Clear") {
			this.ClearUserData();
			if (!this.isSamsungAndroidMarket)
				EtceteraAndroid.showAlert("Restore Purchase", "Do you want to restore purchases?", "Restore", "Cancel");
		}
		else if (positiveButton == "Restore") {
			this.RestoreTransactions();
		}
		else if (positiveButton == "No") {
			if (!this.isSamsungAndroidMarket)
				EtceteraAndroid.showAlert("Restore Purchase", "Do you want to restore purchases?", "Restore", "Cancel");
		}
	}
	
	private void BillingSupportedEvent(bool isSupported)
	{
		// Written once the plugin answers; until then, purchase presses show the "unavailable"
		// alert.
		this.isInAppBillingSupported = isSupported;
	}
	
	private void PurchaseSucceededEvent(String productId)
	{
		// we stored that purchase in a local preference
		if (productId == "content_1_no.ads") {
			// The unlock is stored and saved at once. The banner is destroyed and its flag
			// cleared, and ShowBannerAd callers skip unlocked copies from now on.
			PlayerPrefs.SetInt("content_1_no.ads", 1);
			PlayerPrefs.Save();
			this.isContent1Unlocked = true;
			if (this.isBannerCreated) {
				this.isBannerCreated = false;
				AdMobAndroid.destroyBanner();
			}
			// The purchase button is hidden right away only while in the menu; in other states
			// ActivateUI handles it on the next menu entry.
			if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE)
				this.buttonPurchaseRenderer.gameObject.active = false;
			EtceteraAndroid.showAlert("Purchase Done", "Your recent purchased item has been received!", "Ok");
		}
	}
	
	private void PurchaseFailedEvent(String productId)
	{
		// Failure, cancellation and refund all store 0 and clear the unlock, so a refund removes a
		// previous purchase and shows the purchase button again in the menu.
		if (productId == "content_1_no.ads") {
			PlayerPrefs.SetInt("content_1_no.ads", 0);
			PlayerPrefs.Save();
			this.isContent1Unlocked = false;
			if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE)
				this.buttonPurchaseRenderer.gameObject.active = true;
			EtceteraAndroid.showAlert("Purchase Failed", "Your recent purchase has failed! Please try later.", "Ok");
		}
	}
	
	private void PurchaseCancelledEvent(String productId)
	{
		// Cancellation is handled exactly like a failed purchase, including its alert.
		this.PurchaseFailedEvent(productId);
	}
	
	private void PurchaseRefundedEvent(String productId)
	{
		// A refund revokes the unlock through the same failure path.
		this.PurchaseFailedEvent(productId);
	}
	
	private void TransactionsRestoredEvent()
	{
	}

	private void DidCacheInterstitialEvent(String location)
	{
		// A cached interstitial is shown unless a stage is actively running; during play it is not
		// shown and the counters reset, so the next eligible call tries again.
		if (LoopHandler.loopMainState != LoopHandler.INGAME_STATE || (LoopHandler.loopMainState == LoopHandler.INGAME_STATE
		                                                              && StageHandler.stageState != StageHandler.UPDATING)) {
			ChartboostAndroid.showInterstitial(null);
		}
		else {
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				this.interstitialShowInterval = 0;
				this.interstitialTimer = -1;
			}
		}
	}
	
	private void DidCacheMoreAppsEvent()
	{
		// Cache results that arrive without a pending request, such as the menu's pre-cache, are
		// ignored; a requested list is shown only in the menu, then re-cached.
		if (!this.requestMoreApps)
			return;
		if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) {
			ChartboostAndroid.showMoreApps();
		}
		this.requestMoreApps = false;
		ChartboostAndroid.cacheMoreApps();
	}

	private void DidFailToCacheInterstitialEvent(String location)
	{
		// When the Chartboost cache fails outside active play, AdMob is used instead: a ready
		// interstitial is shown, otherwise one is requested.
		if (LoopHandler.loopMainState != LoopHandler.INGAME_STATE || (LoopHandler.loopMainState == LoopHandler.INGAME_STATE
		                                                              && StageHandler.stageState != StageHandler.UPDATING)) {
			if (AdMobAndroid.isInterstitalReady()) {
				AdMobAndroid.displayInterstital();
			}
			else {
				AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID"); // PROD
			}
		}
		else {
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				this.interstitialShowInterval = 0;
				this.interstitialTimer = -1;
			}
		}
	}

	private void DidFailToCacheMoreAppsEvent()
	{
		// A pending request whose list failed to cache opens a store page instead, but only in the
		// menu; the request is cleared either way.
		if (this.requestMoreApps) {
			if (LoopHandler.loopMainState == LoopHandler.MAIN_STATE) {
				// if not in Samsung market, we open a google promotion
				if (!this.isSamsungAndroidMarket)
					AndroidStoreFacade.OpenAndroidStore("market://search?q=pub:\"CyroLin Games\"");
				else // we open a Samsung store promotion
					AndroidStoreFacade.OpenAndroidStore("samsungapps://SellerDetail/YOUR_SELLER_ID");
			}
		}
		this.requestMoreApps = false;
	}
	
	private void InterstitialReceivedAdEvent()
	{
		// A received AdMob interstitial is displayed unless a stage is actively running, in which
		// case the counters reset.
		if (LoopHandler.loopMainState != LoopHandler.INGAME_STATE || (LoopHandler.loopMainState == LoopHandler.INGAME_STATE
		                                                              && StageHandler.stageState != StageHandler.UPDATING)) {
			AdMobAndroid.displayInterstital();
		}
		else {
			if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
				this.interstitialShowInterval = 0;
				this.interstitialTimer = -1;
			}
		}
	}
	
	private void InterstitialFailedToReceiveAdEvent()
	{
		// A failed request resets the rationing so the next menu or game-over call may try again
		// without waiting for the timer.
		if (LoopHandler.devicePlatform == LoopHandler.PLATFORM_IOS || LoopHandler.devicePlatform == LoopHandler.PLATFORM_ANDROID) {
			this.interstitialShowInterval = 0;
			this.interstitialTimer = -1;
		}
	}
}
