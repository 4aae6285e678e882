/*
 * Drives the touch controls and on-screen panels of a first-person shooter level. Each frame,
 * Update reads TouchScreenVal screen regions and passes aim, jump, fire, zoom and breath-holding
 * to FPSController and GunHanddle. OnGUI draws the HUD plus whichever pause, game-over,
 * level-cleared, congratulations or store panel its flags select. The static flags GameOverDialog,
 * GamePauseDialog and LevelClearedDialog are shared state; a panel stops play by zeroing
 * Time.timeScale, disabling the motor and pausing audio until one of its buttons restores them.
 * Scores, the best score, unlocked levels and the chosen gun persist through PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes Unity add an FPSController alongside this script, so the GetComponent
/// call in Awake has something to find.
/// </summary>
[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour
{
	public AudioClip clickSound;

	/// <summary>
	/// Receives aim, jump and breath input; every panel disables it, and the buttons that close a
	/// panel enable it again.
	/// </summary>
	private FPSController FPSmotor;
	/// <summary>
	/// Although public, Awake overwrites it with the GunHanddle on the same GameObject, so an
	/// Inspector assignment does not survive.
	/// </summary>
	public GunHanddle gunHanddle;

	//class for controlling touch pad
	private TouchScreenVal touchMove;
	private TouchScreenVal touchAim;
	/// <summary>
	/// Start sizes every region from the screen; ShowHud draws the fire and zoom buttons over
	/// touchShoot and touchZoom's own rectangles, so each picture matches its hit area.
	/// </summary>
	private TouchScreenVal touchShoot, touchZoom, touchBreath;

	//width and height
	private int w, h;

	//styles
	public GUIStyle MainGUI;
	/// <summary>
	/// blnShoot is rewritten each Update to whether the fire region is pressed in that frame.
	/// </summary>
	private bool blnShoot, blnZoom;
	public GUIStyle ShootBtnStyle, ZoomBtnStyle, PauseBtnStyle, SliderStyle, SliderThumbStyle;
	public GUISkin SliderSkin;
	public GUIStyle equipBtnStyle;

	/// <summary>
	/// Computed once in Start from the screen size, so they do not follow a later resolution
	/// change.
	/// </summary>
	private Rect KillsRect, lblKilledRect, TimerRect, lblTimerRect;
	private Texture2D KillsTex, TimerTex;

	/// <summary>
	/// Tracks the scope state; every change is paired with a gunHanddle.Zoom() call, which is why
	/// each panel that forces it false also calls Zoom() once to keep the gun in step.
	/// </summary>
	public bool ShowZoomSlider = false;
	private bool GameOver;

	private float vSliderValue;

	/// <summary>
	/// Written by ShowHud as whole seconds since the level loaded, plus one.
	/// </summary>
	int startTime;

	int pauseTime;

	/// <summary>
	/// Static, so other scripts can open these panels; Start clears both on each scene load because
	/// static values survive the load.
	/// </summary>
	public static bool GameOverDialog, GamePauseDialog;

	//booleans for different dialogs on screen
	private bool GamePlayerDialog, LevelFailedDialog;
	/// <summary>
	/// Opened from outside this class; only the level-cleared panel's own buttons clear it here.
	/// </summary>
	public static bool LevelClearedDialog = false;

	//textures
	private Texture texGameOverDialog, texLevelClearDialog,
				texLevelFailedDialog, texPauseDialog, texPlayerDialog, StoreTex;
	public Texture storeBox;
	private Texture gun1, gun2, gun3, congratsTex;
	//styles for buttons
	public GUIStyle MenuBtnStyle, ReplayBtnStyle, NextBtnStyle, RestartBtnStyle, PDMenuBtnStyle, PDStoreBtnStyle,
				PDRestartBtnStyle, PDResumeBtnStyle, SubmitBtnStyle, SkipBtnStyle, NameTfStyle;

	/// <summary>
	/// HeadShots and Accuracy change only through HeadShotsBonus and start at zero.
	/// </summary>
	private int HeadShots;

	private int Accuracy;
	public GUIStyle backBtnStyle;

	//Rect onject to Store Dialog Window
	private LTRect StoreDialogWindowRect;

	/// <summary>
	/// One-shot latches: each permits a single ad request, is cleared once that request is made,
	/// and is re-armed by Start or by the resume and restart paths.
	/// </summary>
	public bool showAd = true, isMenuAds = false, showLevelClearAd = false;

	/// <summary>
	/// Set on the first fire press, so that press alone also calls audio.Play(); later presses skip
	/// it while the flag stays true.
	/// </summary>
	public static bool attack = false;
    /// <summary>
    /// Cleared in Awake on every scene load and set by the Next button just before scene index 1
    /// loads.
    /// </summary>
    public static bool ispanellogic = false;

	//boolean to make zoom button available
	private bool zoomAvailable = true, showHud = true;

	//strings for inputting player name
	private string strPlayerName = "Player 1", strTitleLabel = "Enter Your Name";

	//Boolean to invoke Headshots Bonus
	private bool invokeHeadShotsBonus = true;

	/// <summary>
	/// Health bar geometry taken only from screen height, so the bar keeps its proportions on any
	/// aspect ratio.
	/// </summary>
	float btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;

	/// <summary>
	/// clockBG is the frame, clockFG the normal fill, and clockFR the fill used when health falls
	/// below 15.
	/// </summary>
	Texture clockBG, clockFG, clockFR;

	/// <summary>
	/// While true, OnGUI draws the store; opening it hides the pause panel, and the store's back
	/// button brings the pause panel back.
	/// </summary>
	bool showStore;

	bool showLabel = false;

	/// <summary>
	/// OnGUI draws the congratulations panel while showCongrats is true; its back button and
	/// HideCongrats clear it.
	/// </summary>
	bool showCongrats = false, showCongratsDialog = false;

	private float FontSize = 16;

	public GameObject admob;

	/// <summary>
	/// Message under the store's gun row; each equip press sets it and hides it again three seconds
	/// later.
	/// </summary>
	private string storeLabel = string.Empty;

	private bool doAction = true;

	/// <summary>
	/// Runs before Start, and again for each freshly loaded scene, resetting the static
	/// ispanellogic.
	/// </summary>
	void Awake()
	{
        ispanellogic = false;
		//Initializing the FPSController
		FPSmotor = GetComponent<FPSController>();
		gunHanddle = GetComponent<GunHanddle>();
	}

	/// <summary>
	/// Resets the per-level panel and ad flags, caches the screen size, loads button art from
	/// Resources, and builds every rectangle and touch region. Update and OnGUI depend on all of
	/// this being in place.
	/// </summary>
	void Start()
	{
		showAd = true;

		GameOverDialog=false;

		GamePauseDialog = false;
		//Calculating the w and h
		w = Screen.width;
		h = Screen.height;

		//Assigning the varibles
		showLevelClearAd = true;
		isMenuAds = true;


		// Resources.Load returns null for a missing asset, and the as-cast yields null for a wrong
		// type; in either case the style simply has no background.
		ShootBtnStyle.normal.background = Resources.Load("FireOff") as Texture2D;
		ShootBtnStyle.active.background = Resources.Load("FireOn") as Texture2D;
		ZoomBtnStyle.normal.background = Resources.Load("ZoomOff") as Texture2D;
		ZoomBtnStyle.active.background = Resources.Load("ZoomOn") as Texture2D;
		StoreTex = Resources.Load("storeDialog") as Texture;
		gun1 = Resources.Load("gun1") as Texture2D;
		gun2 = Resources.Load("gun2") as Texture2D;
		gun3 = Resources.Load("gun3") as Texture2D;
		congratsTex = Resources.Load("congratsDialog") as Texture2D; 
		equipBtnStyle.normal.background = Resources.Load("btnEquip") as Texture2D;
		equipBtnStyle.active.background = Resources.Load("btnEquipPressed") as Texture2D;
		storeBox = Resources.Load("storeBox") as Texture2D;
		backBtnStyle.normal.background = Resources.Load("btnNO") as Texture2D;
		backBtnStyle.active.background = Resources.Load("btnNoPressed") as Texture2D;

		PauseBtnStyle.normal.background = Resources.Load("PauseOff") as Texture2D;
		PauseBtnStyle.active.background = Resources.Load("PauseOn") as Texture2D;
		// Centred window 70% of the width and 80% of the height: left = 0.5w − 0.35w = 0.15w, so w
		// = 1280 gives x = 192 and width = 896.
		StoreDialogWindowRect = new LTRect(
								0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.8f * h * 0.5f,
								 0.7f * w, 0.8f * h);

		// The kills box takes the right quarter of the screen and the score box the left quarter,
		// both 13.5% down; h = 720 puts their top at 97.2.
		KillsRect = new Rect(w * 0.75f, h * 0.135f, w * 0.25f, h * 0.1f);
		TimerRect = new Rect(0, h * 0.135f, w * 0.25f, h * 0.1f);

		// The label heights are derived from the width, not the height.
		lblKilledRect = new Rect(w * 0.1f, h * 0.055f, w * 0.2f, w * 0.1f);
		lblTimerRect = new Rect(w * 0.8f, h * 0.055f, w * 0.2f, w * 0.1f);

		KillsTex = Resources.Load("kills") as Texture2D;
		TimerTex = Resources.Load("score") as Texture2D;

		// For h = 720 this gives a bar 252 wide and about 31 tall, placed at x = 14.4 and y = 108.
		btnHealthWidth = h * 0.35f;
		btnHealthHeight = h * 0.043f;
		btnHealthX = h * 0.02f;
		btnHealthY = h * 0.15f;

		clockBG = Resources.Load("barFrame2") as Texture;
		clockFG = Resources.Load("bar") as Texture;
		clockFR = Resources.Load("bar4") as Texture;


		SliderStyle.normal.background = Resources.Load("SliderBar") as Texture2D;
		SliderThumbStyle.normal.background = Resources.Load("SliderThumb") as Texture2D;


		texGameOverDialog = Resources.Load("levelFailedDialog") as Texture;
		texLevelClearDialog = Resources.Load("levelClearDialog") as Texture;
		texPauseDialog = Resources.Load("PauseDialog") as Texture;
		texPlayerDialog = Resources.Load("PopupNameBg") as Texture;
		texLevelFailedDialog = Resources.Load("LevelFailedBg") as Texture;

		MenuBtnStyle.normal.background = Resources.Load("MenuOff") as Texture2D;
		MenuBtnStyle.active.background = Resources.Load("MenuOn") as Texture2D;

		ReplayBtnStyle.normal.background = Resources.Load("replayOff") as Texture2D;
		ReplayBtnStyle.active.background = Resources.Load("replayOn") as Texture2D;

		NextBtnStyle.normal.background = Resources.Load("nextOff") as Texture2D;
		NextBtnStyle.active.background = Resources.Load("nextOn") as Texture2D;

		PDMenuBtnStyle.normal.background = Resources.Load("menuOff") as Texture2D;
		PDMenuBtnStyle.active.background = Resources.Load("menuOn") as Texture2D;

		PDStoreBtnStyle.normal.background = Resources.Load("storeButtonOff") as Texture2D;
		PDStoreBtnStyle.active.background = Resources.Load("storeButtonOn") as Texture2D;

		PDRestartBtnStyle.normal.background = Resources.Load("restartOff") as Texture2D;
		PDRestartBtnStyle.active.background = Resources.Load("restartOn") as Texture2D;

		PDResumeBtnStyle.normal.background = Resources.Load("resumeOff") as Texture2D;
		PDResumeBtnStyle.active.background = Resources.Load("resumeOn") as Texture2D;

		NameTfStyle.normal.background = Resources.Load("TextBg") as Texture2D;

		SubmitBtnStyle.normal.background = Resources.Load("SubmitOff") as Texture2D;
		SubmitBtnStyle.active.background = Resources.Load("SubmitOn") as Texture2D;

		SkipBtnStyle.normal.background = Resources.Load("SkipOff") as Texture2D;
		SkipBtnStyle.active.background = Resources.Load("SkipOn") as Texture2D;

		Application.targetFrameRate = 60;

		//Initializing the touchpad scripts
		touchMove = new TouchScreenVal(new Rect(0, h * 0.2f, Screen.width * 0.75f, Screen.height - h * 0.2f));
		touchAim = new TouchScreenVal(new Rect(Screen.width / 2, 0, Screen.width, Screen.height));
		// The fire region is a square sized from the width: w = 1280 gives 192 × 192, starting at
		// x = 1024.
		touchShoot = new TouchScreenVal(new Rect(w * 0.80f, h * 0.72f, w * 0.15f, w * 0.15f));
		touchZoom = new TouchScreenVal(new Rect(w * 0.87f, h * 0.52f, w * 0.12f, w * 0.12f));
		// The breath region is a square sized from the height, in the lower-left corner.
		touchBreath = new TouchScreenVal(new Rect(w * 0.03f, h * 0.81f, h * 0.18f, h * 0.18f));


	}

	/// <summary>
	/// Escape toggles pause only when neither the game-over nor the level-cleared panel is up.
	/// Closing restores time, HUD, motor and audio here; opening only flips the flag and lets
	/// ShowPauseDialog, in the next OnGUI pass, do the rest.
	/// </summary>
	void Update()
	{

		//Pausing and unpausing the game
		if (Input.GetKeyDown(KeyCode.Escape) && (!GameOverDialog && !LevelClearedDialog))
		{
			if (GamePauseDialog)
			{
				Time.timeScale = 1.0f;
				showHud = true;
				FPSmotor.enabled = true;
                audio.PlayOneShot(clickSound);
                audio.Play();
				// Re-arms the pause-menu ad so the next pause may request one.
				isMenuAds = true;
			}

			GamePauseDialog = !GamePauseDialog;
		}



		// Touch input is blocked only by GameOverDialog; the other panels instead disable the
		// motor.
		if (!GameOverDialog)
		{
			//Using the aim to rotate the player
			Vector2 cameraAxisVector = touchMove.OnDragDirection(true);
			FPSmotor.Aim(cameraAxisVector);

			Vector2 moveVector = touchMove.OnTouchDirection(false);
			// Passes the held state of the "Jump" input button each frame.
			FPSmotor.Jump(Input.GetButton("Jump"));


			//Firing the weapon
			if (touchShoot.OnTouchPress())
			{
				if(!attack){
					attack = true;
					audio.Play();
				}
				blnShoot = true;
				// Called on every frame the fire region is held; any rate limit lives inside
				// GunHanddle.
				gunHanddle.Shoot();
			}

			else if (!touchShoot.OnTouchPress())
			{
				blnShoot = false;
			}


			//Zooming onto objects using the gun
			if (touchZoom.OnTouchPress() && zoomAvailable)
			{
				// Flips the slider flag together with the scope, so both stay in the same state.
				if (ShowZoomSlider)
					ShowZoomSlider = false;
				else
					ShowZoomSlider = true;


				gunHanddle.Zoom();

				// A press reads true on every frame the finger stays down; without this 0.3 s
				// lockout a held finger would toggle zoom every frame. Invoke finds AllowZoom by
				// its name string, so renaming that method stops zoom from re-enabling.
				zoomAvailable = false;
				Invoke("AllowZoom", 0.3f);
			}

			// Sets the default of 1 each frame; the 0 below overrides it in the same frame, so
			// breath is held only while the finger is on the region.
			FPSmotor.Holdbreath(1);

			if (touchBreath.OnTouchPress())
			{
				//Holding breath while aiming
				FPSmotor.Holdbreath(0);
			}
		}



	}


	//OnGUI for displaying everything
	void OnGUI()
	{
		// Unity calls OnGUI several times per frame, once for each GUI event, which is why the ad
		// calls below sit behind one-shot latches.
		if (showHud)
			ShowHud();

		// Health below zero opens the game-over panel even before the flag is set;
		// ShowGameOverDialog then sets GameOverDialog, which stops Update's input.
		if (GameOverDialog || GameManager.Health < 0)
		{
			ShowGameOverDialog();
			if (showAd) {
				AdsManager.Instance.ShowHeyzapp();
				showAd = false;
			}

		}

		//Pause Dialog
		if (GamePauseDialog)
		{
			ShowPauseDialog();
		}

		//Next level Dialog
		if (LevelClearedDialog)
		{
			ShowLevelClearedDialog();
			// Requested once per level-cleared screen; the latch is re-armed only by Start.
			if (showLevelClearAd) {
				AdsManager.Instance.ShowUnityRewardedVideo ();
				showLevelClearAd =false;
			}
               
		}


		if (showCongrats)
		{
			// Centred panel 30% of the screen in each dimension.
			GUI.DrawTexture(
					new Rect(
						0.5f * w - 0.3f * w * 0.5f, 0.5f * h - 0.3f * h * 0.5f,
						0.3f * w, 0.3F * h),
					 congratsTex);

			// The close button sits just under the screen centre, at y = 0.57h.
			if (GUI.Button(
				new Rect(0.5f * w - 0.1f * w * 0.5f, 0.5f * h + h * 0.07f,
					0.1f * w, 0.06f * h),
				 string.Empty, backBtnStyle))
			{
				showCongrats = false;
			}
		}


		//Store Dialog
		if (showStore)
			ShowStoreWindow();
	}





	/// <summary>
	/// Draws the kills count, score, health bar and pause button, plus images for the fire and zoom
	/// controls. The results of those last two GUI.Button calls are ignored, because their presses
	/// are read from the touch regions in Update.
	/// </summary>
	void ShowHud()
	{

		GUI.DrawTexture(KillsRect, KillsTex);
		// GetFontSize(22) with a 1280 × 720 screen gives 720 / 22 = 32.
		MainGUI.fontSize = GetFontSize(22);
		// Shows kills against the target count, for example "3/5".
		GUI.Label(new Rect(w * 0.9f, h * 0.160f, w * 0.2f, w * 0.08f),"" + Status.targetsKilled + "/" + SceneManager.targetToBeKilled, MainGUI);


		GUI.DrawTexture(TimerRect, TimerTex);
		GUI.Label(new Rect(w * 0.15f, h * 0.160f, w * 0.2f, w * 0.08f), GameManager.MyTotalScore.ToString(), MainGUI);

		// "Score1" keeps the best score: a HUD repaint raises it once the current score passes it.
		if (GameManager.MyTotalScore > PlayerPrefs.GetInt ("Score1"))
			PlayerPrefs.SetInt ("Score1", GameManager.MyTotalScore);

		// MainGUI is shared and changed here; every panel sets its own size, style and colour
		// before drawing with it.
		MainGUI.fontSize = GetFontSize(35);
		MainGUI.fontStyle = FontStyle.Bold;
		MainGUI.normal.textColor = Color.white;


		startTime = (int)Time.timeSinceLevelLoad + 1;

		float width = 0;
		// The fill width scales with health: Health 50 with a bar width of 252 gives 0.5 × 252 /
		// 1.12 = 112.5.
		width = (GameManager.Health / 100f) * btnHealthWidth / 1.12f;

		// Below 15 health the red-style fill is used, drawn at btnHealthY × 2.33 instead of ×
		// 2.15; in both cases the height works out to −0.7 × btnHealthHeight.
		if (GameManager.Health < 15) {
			GUI.DrawTexture (new Rect (h * 0.05f,
				btnHealthY + btnHealthY * 1.33f,
				width, btnHealthHeight - btnHealthHeight * 1.7f), clockFR);
		}
		else {
			GUI.DrawTexture (new Rect (h * 0.05f,
				btnHealthY + btnHealthY * 1.15f,
				width, btnHealthHeight - btnHealthHeight * 1.7f), clockFG);
		}

		// The frame is drawn after the fill, so it lies on top of it.
		GUI.DrawTexture(new Rect(btnHealthX,
			btnHealthY * 1.95f,
			btnHealthWidth, btnHealthHeight), clockBG);




		// Stops time and raises the flag at once; ShowPauseDialog finishes the rest on the
		// following OnGUI passes. Saving here writes the best score set above.
		if (GUI.Button(new Rect(w * 0.89f, h * 0.25f, w * 0.12f, h * 0.20f),
					  string.Empty, PauseBtnStyle))
		{
			//Pausing the Game

			GamePauseDialog = true;
			PlayerPrefs.Save();
			Time.timeScale = 0.0f;
		}



		//Shooting button
		GUI.Button(touchShoot.AreaTouch, string.Empty, ShootBtnStyle);

		//Zoom button
		GUI.Button(touchZoom.AreaTouch, string.Empty, ZoomBtnStyle);

	}


	/// <summary>
	/// Runs on every OnGUI pass while paused, so its setup steps repeat each pass; the zoom reset
	/// and the ad latch keep the one-off parts from repeating.
	/// </summary>
	void ShowPauseDialog()
	{
		if (ShowZoomSlider)
		{
			//Destroying the zoomDialog
			ShowZoomSlider = false;
			gunHanddle.Zoom();
		}

		//disabling the Firing controller
		FPSmotor.enabled = false;

		//Pausing the game's audio
		audio.Pause();

		if (GamePauseDialog)
		{

			// At most one menu ad per pause; resume and restart re-arm the latch.
			if (isMenuAds)
			{
				AdsManager.Instance.ShowUnityadd();
				isMenuAds = false;
			}
		}
        
		// pausing the game
		Time.timeScale = 0f;

		showHud = false;

		// Centred window 70% wide and 65% tall; inside BeginGroup, coordinates are relative to its
		// corner. Resume, menu and restart sit side by side, with store under menu.
		Rect PauseDialogWindowRect = new Rect(0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.65f * h * 0.5f, 0.7f * w, 0.65f * h);
		GUI.BeginGroup(PauseDialogWindowRect);
		float width = PauseDialogWindowRect.width;
		float height = PauseDialogWindowRect.height;
		GUI.DrawTexture(new Rect(0, 0, width, height), texPauseDialog);

		//Display the buttons
		if (GUI.Button(
				new Rect(0.05f * width, 0.45f * height, 0.3f * width, 0.25f * height),
				 string.Empty, PDResumeBtnStyle))
		{
			//Resuming and Closing the dialog
			Time.timeScale = 1.0f;

			GamePauseDialog = false;
			showHud = true;
			FPSmotor.enabled = true;
            audio.PlayOneShot(clickSound);
            audio.Play();
			isMenuAds = true;
		}

		/// Displaying the Menu Button
		if (GUI.Button(
				new Rect(0.35f * width, 0.45f * height, 0.3f * width, 0.25f * height),
				 string.Empty, PDMenuBtnStyle))
		{
			// Time.timeScale is global and persists across scene loads, so it is restored before
			// leaving; Health is a static on GameManager and is reset for the same reason.
			Time.timeScale = 1.0f;

			GamePauseDialog = false;
			showHud = true;
			FPSmotor.enabled = true;

            audio.PlayOneShot(clickSound);
            audio.Play();
				Application.LoadLevel("Loading");
			Time.timeScale = 1.0f;
			GamePauseDialog = false;
			GameManager.Health = 100;
            audio.PlayOneShot(clickSound);
            showHud = true;
            audio.Play();
			Application.LoadLevel("Loading");
		}
		if (GUI.Button(
				new Rect(0.35f * width, 0.68f * height, 0.3f * width, 0.25f * height),
				 string.Empty, PDStoreBtnStyle))
		{

			// Before opening the store, saves TotalScore under "SCORE" if it is higher, because
			// the store's prices are checked against that key.
			GamePauseDialog = false;
            audio.PlayOneShot(clickSound);

			int myScore=PlayerPrefs.GetInt("SCORE", 0);
			if (GameManager.TotalScore > myScore) {
				PlayerPrefs.SetInt ("SCORE", GameManager.TotalScore);
				PlayerPrefs.Save();
			}

			showStore = true;

		}
		/// Displaying the ReStart Button
		if (GUI.Button(
				new Rect(0.65f * width, 0.45f * height, 0.3f * width, 0.25f * height),
				 string.Empty, PDRestartBtnStyle))
		{
			// Restart resets health and then reloads the current scene by name.
			GameManager.Health = 100;
			//Restarting the Level
			GamePauseDialog = false;
			Time.timeScale = 1;
			FPSmotor.enabled = true;

            audio.PlayOneShot(clickSound);
            audio.Play();
			isMenuAds = true;
			Application.LoadLevel(Application.loadedLevelName);
		}
		GUI.EndGroup();
	}


	/// <summary>
	/// Sets GameOverDialog itself, so arriving here through Health &lt; 0 also stops input. It
	/// recomputes the end time and rewrites the best scores on every pass while the panel is shown.
	/// </summary>
	void ShowGameOverDialog()
	{
		
		GameOverDialog = true;
		GameManager.LevelEndTime = (int)Time.time;
		string strTargetsKilled = "Enemies Killed : " + Status.targetsKilled;
		string strTime = "No of Enemies : " + SceneManager.targetToBeKilled;
		// Elapsed time is LevelEndTime − LevelStartTime, both whole seconds.
		string strTotalShots = "Time Taken     : " + (GameManager.LevelEndTime - GameManager.LevelStartTime).ToString() + " secs";
		string strScore = "Score              :  0";
		string strTotalScore = "Total Score     : " + GameManager.TotalScore;


		// "SCORE" keeps the best of TotalScore plus this level's CountScore; for example 300 + 80
		// = 380 is stored if it beats the saved value.
		int myScore=PlayerPrefs.GetInt("SCORE", 0);
		if (GameManager.TotalScore+CountScore() > myScore) {
			PlayerPrefs.SetInt ("SCORE", GameManager.TotalScore + CountScore ());
			PlayerPrefs.Save();
		}

		if (GameManager.MyTotalScore > PlayerPrefs.GetInt ("Score1")) {
			PlayerPrefs.GetInt ("Score1");
			PlayerPrefs.SetInt ("Score1", GameManager.MyTotalScore);
		}

		MainGUI.fontSize = GetFontSize(22);
		MainGUI.fontStyle = FontStyle.Italic;
		// Translucent blue italic for the summary lines.
		MainGUI.normal.textColor = new Color(0.2f, 0.6f, 0.8f, 0.6f);


		if (ShowZoomSlider)
		{
			//Destroying the zoomDialog
			ShowZoomSlider = false;
			gunHanddle.Zoom();
		}
		//Pausing the game's audio
		audio.Pause();
		//disabling the Firing controller
		FPSmotor.enabled = false;
		// Time stops only when health is below zero; if the panel was opened by the flag alone,
		// time keeps running.
		if (GameManager.Health < 0)
			Time.timeScale = 0f;

		showHud = false;

		Rect GameOverDialogWindowRect = new Rect(0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.65f * h * 0.5f, 0.7f * w, 0.65f * h);
		GUI.BeginGroup(GameOverDialogWindowRect);
		float width = GameOverDialogWindowRect.width;
		float height = GameOverDialogWindowRect.height;
		GUI.DrawTexture(new Rect(0, 0, width, height), texGameOverDialog);

		/// Displaying the targets killed
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.2f * height, 0.3f * width, 0.1f * width), strTargetsKilled, MainGUI);


		// displaying the number of enemies
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.3f * height, 0.3f * width, 0.1f * width), strTime, MainGUI);


		// displaying the level completion time
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.4f * height, 0.3f * width, 0.1f * width), strTotalShots, MainGUI);


		/// Displaying the TotalScore 
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.5f * height, 0.3f * width, 0.1f * width), "Score               :" + GameManager.MyTotalScore.ToString(), MainGUI);
		// Read after the update above, so the high score already includes this run.
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.6f * height, 0.3f * width, 0.1f * width), "High Score       :" + PlayerPrefs.GetInt ("Score1").ToString(), MainGUI);
		/// Displaying the Replay Button
		if (GUI.Button(
		  new Rect(0.08f * width,
				  0.7f * height, 0.25f * width, 0.18f * height),
				   string.Empty, ReplayBtnStyle))
		{
			// Replay restores full health and reloads the current scene.
			GameManager.Health = 100;

			audio.PlayOneShot(clickSound);
			GameOverDialog = false;
			Time.timeScale = 1;
			FPSmotor.enabled = true;

			audio.Play();
			Application.LoadLevel(Application.loadedLevelName);
		}

		//Displaying the menu button
		if (GUI.Button(
		  new Rect(0.67f * width,
				  0.7f * height, 0.25f * width, 0.18f * height),
				   string.Empty, PDMenuBtnStyle))
		{
			// Returns to the "Loading" scene with time and health restored.
			Time.timeScale = 1;
			GameOverDialog = false;
			GameManager.Health = 100;
			audio.PlayOneShot(clickSound);
			showHud = true;

			audio.Play();
			Application.LoadLevel("Loading");
		}
		GUI.EndGroup();

	}


	/// <summary>
	/// Unlocks the next level: a currentScene n from 1 to 9 writes "Level{n+1}" = n+1, so scene 3
	/// writes "Level4" = 4; any other value writes nothing. These writes repeat on every pass but
	/// always store the same values.
	/// </summary>
	void ShowLevelClearedDialog()
	{
		if (LevelScene.currentScene == 1) {
			PlayerPrefs.SetInt ("Level2", 2);
		} else if (LevelScene.currentScene == 2) {
			PlayerPrefs.SetInt ("Level3", 3);
		} else if (LevelScene.currentScene == 3) {
			PlayerPrefs.SetInt ("Level4", 4);
		} else if (LevelScene.currentScene == 4) {
			PlayerPrefs.SetInt ("Level5", 5);
		} else if (LevelScene.currentScene == 5) {
			PlayerPrefs.SetInt ("Level6", 6);
		} else if (LevelScene.currentScene == 6) {
			PlayerPrefs.SetInt ("Level7", 7);
		} else if (LevelScene.currentScene == 7) {
			PlayerPrefs.SetInt ("Level8", 8);
		} else if (LevelScene.currentScene == 8) {
			PlayerPrefs.SetInt ("Level9", 9);
		} else if (LevelScene.currentScene == 9) {
			PlayerPrefs.SetInt ("Level10", 10);
		}
		GameManager.LevelEndTime = (int)Time.time;
		// The kill line shows the target count rather than Status.targetsKilled.
		string strTargetsKilled = "Enemies Killed     : " + SceneManager.targetToBeKilled;
		string strSeconds = "Time Taken          : " + (GameManager.LevelEndTime - GameManager.LevelStartTime).ToString() + " secs";
		string strHeadShots = "HeadShots          : " + GameManager.headShots;
		// Shown only here; TotalScore itself grows only when Next is pressed.
		int totalScore = GameManager.TotalScore + CountScore();
		string strScore = "Total Score        : " + totalScore;

		// For example, CountScore 60 and two headshots give +40.
		string strHealth = "Health Added    : +" + CountHealth(CountScore());
		int myScore=PlayerPrefs.GetInt("SCORE", 0);
		// Font size comes from the width: w = 1280 gives 28.16, which the cast below truncates to
		// 28.
		float fontSize = w*0.022f;

		if (GameManager.MyTotalScore > PlayerPrefs.GetInt ("Score1")) {
			PlayerPrefs.GetInt ("Score1");
			PlayerPrefs.SetInt ("Score1", GameManager.MyTotalScore);
		}
		if (ShowZoomSlider)
		{
			//Destroying the zoomDialog
			ShowZoomSlider = false;
			gunHanddle.Zoom();
		}
		// Pausing the game audio
		audio.Pause();
		// disabling the Firing controller
		FPSmotor.enabled = false;

		Time.timeScale = 0.0f;

		showHud = false;

		MainGUI.fontSize = (int)fontSize;
		MainGUI.fontStyle = FontStyle.Italic;
		MainGUI.normal.textColor = new Color(0.2f, 0.6f, 0.8f, 0.6f);

		Rect LevelClearDialogWindowRect = new Rect(0.5f * w - 0.7f * w * 0.5f, 0.5f * h - 0.65f * h * 0.5f, 0.7f * w, 0.65f * h);
		GUI.BeginGroup(LevelClearDialogWindowRect);
		float width = LevelClearDialogWindowRect.width;
		float height = LevelClearDialogWindowRect.height;
		GUI.DrawTexture(new Rect(0, 0, width, height), texLevelClearDialog);

		/// Displaying the targets killed
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.2f * height, 0.3f * width, 0.1f * width), strTargetsKilled, MainGUI);
		/// Displaying the completetion time
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.28f * height, 0.3f * width, 0.1f * width), strSeconds, MainGUI);
		// displaying the headshots on the Dialog Window
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.36f * height, 0.3f * width, 0.1f * width), strHeadShots, MainGUI);

		/// Displaying the Total Score
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.44f * height, 0.3f * width, 0.1f * width), "Score              :" + GameManager.MyTotalScore.ToString(), MainGUI);
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.52f * height, 0.3f * width, 0.1f * width), "High Score       :" + PlayerPrefs.GetInt ("Score1").ToString(), MainGUI);
		GUI.Label(new Rect(0.5f * width - 0.3f * width * 0.5f, 0.6f * height, 0.3f * width, 0.1f * width), strHealth, MainGUI);
		// Next adds the score before the health bonus, and both CountScore calls read the same
		// pre-bonus Health. Example: Health 70 with 5 targets gives 60 points; with 2 headshots
		// the bonus is 40, so health reaches 110 and is clamped to 100.
		if (GUI.Button(new Rect(0.67f * width, 0.7f * height, 0.25f * width, 0.18f * height), string.Empty, NextBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			Time.timeScale = 1;
			GameManager.TotalScore += CountScore();
			LevelClearedDialog = false;
			showHud = true;
			FPSmotor.enabled = true;
			showLevelClearAd = false;
			GameManager.Health += CountHealth(CountScore());
			if (GameManager.Health > 100)
				GameManager.Health = 100;
			


			doAction = true;
			ispanellogic = true;
			// Loads scene index 1 from the build settings, with ispanellogic set for that scene to
			// read.
			Application.LoadLevel(1); 
		}

		// Replay reloads the current scene and, unlike the menu button, leaves GameManager.Health
		// unchanged.
		if (GUI.Button(new Rect(0.08f * width, 0.7f * height, 0.25f * width, 0.18f * height), string.Empty, ReplayBtnStyle))
		{
			//Replaying the level
			audio.PlayOneShot(clickSound);
			Time.timeScale = 1;


			Application.LoadLevel(Application.loadedLevelName);
			LevelClearedDialog = false;
			showHud = true;
			FPSmotor.enabled = true;

			audio.Play();
			doAction = true;
		}



		// Goes to the "Loading" scene with time restored and health reset to 100.
		if (GUI.Button(new Rect(0.37f * width, 0.7f * height, 0.25f * width, 0.18f * height), string.Empty, PDMenuBtnStyle))
		{
			Time.timeScale = 1;
			LevelClearedDialog = false;
			GameManager.Health = 100;
			audio.PlayOneShot(clickSound);
			showHud = true;

			audio.Play();
			Application.LoadLevel("Loading");
		}



		GUI.EndGroup();

	}


	/// <summary>
	/// Offers three guns: index 0 needs no points, 1 needs a saved "SCORE" of at least 250, and 2
	/// at least 500. Points are only compared, never spent. The choice is saved under "GUN" and
	/// applied to the gun only when the back button is pressed.
	/// </summary>
	void ShowStoreWindow()
	{
		MainGUI.fontSize = GetFontSize(35);
		MainGUI.fontStyle = FontStyle.BoldAndItalic;
		MainGUI.normal.textColor = Color.white;
		//Displaying the other buttons
		GUI.BeginGroup(StoreDialogWindowRect.rect);
		float width = StoreDialogWindowRect.rect.width;
		float height = StoreDialogWindowRect.rect.height;
		GUI.DrawTexture(new Rect(0, 0, width, height), StoreTex);

		// The leading spaces shift the saved score to the right inside its label.
		GUI.Label(new Rect(0.06f * width, 0.11f * height, 0.12f * width, 0.12f * height), "          " + PlayerPrefs.GetInt("SCORE", 0).ToString(), MainGUI);

		GUI.DrawTexture(new Rect(0.09f * width, 0.2f * height, 0.26f * width, 0.55f * height), gun1);

		if (GUI.Button(
					 new Rect(0.15f * width, 0.72f * height, 0.15f * width, 0.08f * height),
						  string.Empty, equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			storeLabel = "Success!! M57A sniper Equiped.";
			showLabel = true;
			// HideStoreLabel is found by its name string, three seconds after the press.
			Invoke("HideStoreLabel", 3f);
			PlayerPrefs.SetInt("GUN", 0);
			PlayerPrefs.Save();
		}

		GUI.DrawTexture(new Rect(0.37f * width, 0.2f * height, 0.26f * width, 0.55f * height), gun2);

		if (GUI.Button(
					 new Rect(0.43f * width, 0.72f * height, 0.15f * width, 0.08f * height),
						  string.Empty, equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			// A score of exactly 250 passes this check.
			if(PlayerPrefs.GetInt("SCORE", 0)>=250){
				storeLabel = "Success!! Airsoft sniper Equiped.";
				PlayerPrefs.SetInt ("GUN", 1);
				PlayerPrefs.Save();
			}
			else
				storeLabel = "Failed!! You need 250 Points to Buy.";
			
			showLabel = true;
			Invoke("HideStoreLabel", 3f);
		}

		GUI.DrawTexture(new Rect(0.65f * width, 0.2f * height, 0.26f * width, 0.55f * height), gun3);

		if (GUI.Button(
					 new Rect(0.7f * width, 0.72f * height, 0.15f * width, 0.08f * height),
						  string.Empty, equipBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			if(PlayerPrefs.GetInt("SCORE", 0)>=500){
				storeLabel = "Success!! Dragnov niper Equiped.";
				PlayerPrefs.SetInt ("GUN", 2);
				PlayerPrefs.Save();
			}
			else
				storeLabel = "Failed!! You need 500 Points to Use.";
			
			showLabel = true;
			Invoke("HideStoreLabel", 3f);

		}

		// The box is drawn before the message, so the text sits on top of it.
		GUI.DrawTexture(new Rect(0.25f * width, 0.76f * height, 0.5f * width, 0.15f * height), storeBox);
		if (showLabel)
			GUI.Label(new Rect(0.27f * width, 0.8f * height, 0.45f * width, 0.1f * height), storeLabel, MainGUI);



		// Closes the store, reopens the pause panel, and equips the saved gun, which defaults to
		// index 0.
		if (GUI.Button(
					new Rect(0.88f * width, 0.02f * height, 0.1f * width, 0.1f * height),
						 string.Empty, backBtnStyle))
		{
			audio.PlayOneShot(clickSound);
			showStore = false;
			GamePauseDialog = true;
			gunHanddle.SwitchGun(PlayerPrefs.GetInt("GUN", 0));
		}
		GUI.EndGroup();
	}




	/// <summary>
	/// Rates damage taken per target: avg = (100 − Health) / targetToBeKilled, using integer
	/// division. Bands: above 10 scores 20, 7–10 scores 40, 5–6 scores 60, 3–4 scores 80, 1–2
	/// scores 90, and 0 or less scores 100. Example: Health 40 with 6 targets gives 60 / 6 = 10, so
	/// 40. A target count of zero throws DivideByZeroException, and health above 100 makes avg
	/// negative, which scores 100.
	/// </summary>
	int CountScore()
	{
		int avg = 100 - (int)GameManager.Health;

		avg = avg / SceneManager.targetToBeKilled;

		if (avg > 10)
			return 20;

		if (avg > 6)
			return 40;

		if (avg > 4)
			return 60;

		if (avg > 2)
			return 80;

		if (avg >= 1)
			return 90;

		return 100;

	}


	/// <summary>
	/// The health bonus is a base chosen by score band plus 5 per headshot: 90 or more gives 50, 80
	/// gives 40, 60 gives 30, 40 gives 25 and 20 gives 20, so 90 points with 3 headshots returns
	/// 65.
	/// </summary>
	int CountHealth(int score)
	{
		if (score >= 90)
			return GameManager.headShots * 5 + 50;
		
		if (score >= 80)
			return GameManager.headShots * 5 + 40;

		if (score >= 60)
			return GameManager.headShots * 5 + 30;

		if (score >= 40)
			return GameManager.headShots * 5 + 25;

		if (score >= 20)
			return GameManager.headShots * 5 + 20;

		return GameManager.headShots * 5 + 10;
	}


	// Handling the headShot bonus
	public void HeadShotsBonus()
	{
		if (HeadShots > 0)
			HeadShots--;
		else
		{
			if (HeadShots == 0 && Accuracy > 0)
				Accuracy--;
		}
	}



	//Allowing the Zoom button to be pressed. this function is invoked by Invoke delegate
	void AllowZoom()
	{
		// Ends the 0.3 s lockout that the zoom press starts.
		zoomAvailable = true;
	}


	/// <summary>
	/// Integer division scaled by the shorter screen side: 720 / 35 = 20.
	/// </summary>
	int GetFontSize(int Ratio)
	{

		return Mathf.Min(w, h) / Ratio;
	}

	/// <summary>
	/// Target of the three-second Invoke calls in the store.
	/// </summary>
	void HideStoreLabel()
	{
		showLabel = false;
		print("HIDE LABEL");
	}


	/// <summary>
	/// Clears both congratulations flags, closing that panel on the next OnGUI pass.
	/// </summary>
	void HideCongrats()
	{
		showCongrats = false;
		showCongratsDialog = false;
	}

}
