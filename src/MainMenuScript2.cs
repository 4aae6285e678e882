/*
 * Runs the main menu with Unity's immediate-mode GUI. Start reads the screen size once and builds
 * layout rects as fractions of it. Update maps Escape to opening an exit dialog, closing panels or
 * leaving the level view. OnGUI draws the exit dialog or the menu each frame. The public store
 * methods compare the saved Score1 with a threshold, write the chosen gun to the GUN preference,
 * show one of three result texts and hide it after three seconds. The static
 * LevelScene.showLevelScene is shared state: while it is true this menu draws nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class MainMenuScript2 : MonoBehaviour
{
    bool firstStart = true;
    int w, h;
    public AudioClip clickSound;
    Texture HelpTe;
    Texture HelpDialogTex, UpgradesDialogTex, OptionsDialogTex;
    Texture  TitleTex, LoadingTex, bgButtons;
    Texture gun1, gun2, gun3;
    bool isLoading, showStore, showUpgrades, showOptions;
    public GUIStyle MainGUI,AboutMoreAppsStyle;
    public GUIStyle PlayBtnStyle,MoreAppsStyle, HelpBtnStyle, SoundBtnStyle,equipBtnStyle,backBtnStyle;
    public Texture storeBox;
    string storeLabel = string.Empty;
    LTRect HelpWindowRect, StoreDialogWindowRect, BgButtonsRect;
    Texture StoreTex;
     Texture2D lockImage;
    LTRect SoundBtnRect, TileBtnRect, PlayBtnRect, HelpBtnRect, MoreAppsBtnRect, TitleTexRect;
    public static bool isMenuAds=true;
    int count = 0;
    public GUIStyle sniperGameTex;
    public GUIStyle sniperGameTex1;
    public GUIStyle noButtonStyle;
    public GUIStyle yesButtonStyle;
    LTRect exitDialogRect;
    bool ExitDialog;
    Texture2D SoundOn, SoundOff;
    bool sound;
    public GUISkin Mainskin;
    private bool game1 = true;
      GameObject obj;
    Texture bgTransparent;
    bool showLabel;
    bool isadshow;
    Texture2D isStore;
    public Text PurchaseText,PurchaseText2,PurchaseText3,ScoreText ;
    bool isyes;

    /// <summary>
    /// Shows the saved Score1, which is 0 if it was never saved. It also hides all three result
    /// texts until a store method shows one.
    /// </summary>
    void Awake()
    {
        ScoreText.text = PlayerPrefs.GetInt("Score1").ToString();
        PurchaseText.gameObject.SetActive(false);
        PurchaseText2.gameObject.SetActive(false);
        PurchaseText3.gameObject.SetActive(false);
    }
    void Start()
    {

        // Restores normal time and reads the SOUND preference, whose default of 1 means sound
        // starts on.
        isMenuAds = true;
        Time.timeScale = 1;
        w = Screen.width;
        h = Screen.height;
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            sound = true;
        }
        else
        {
            sound = false;
        }
        ExitDialog = false;
        // Each centred rect is placed at half the screen minus half its own size. For w = 1000
        // this gives x = 500 - 350 = 150, so the rect spans 150 to 850.
        StoreDialogWindowRect = new LTRect(0.5f * w - (0.7f * w) * 0.5f, 0.5f * h - (0.8f * h) * 0.5f, 0.7f * w, 0.8f * h);
        // The x offset takes 0.63 of the width, not half, so the panel sits left of centre. For w
        // = 1000, x = 500 - 352.8 = 147.2 and the panel ends near 707.
        BgButtonsRect = new LTRect(0.5f * w - (0.56f * w) * 0.63f, 0.5f * h - (0.35f * h) * 0.5f, w * 0.56f, 0.42f * h);
        HelpWindowRect = new LTRect(0.025f * w, 0.28f * h, 0.95f * w, 0.68f * h);
        SoundBtnRect = new LTRect(0.16f * w, 0.74f * h, 0.1f * w, 0.08f * h);
        // The title's height comes from the screen width (0.1w), which keeps it at a fixed 5:1
        // aspect ratio.
        TitleTexRect = new LTRect(0.5f * w - 0.5f * w * 0.5f, 0.135f * h, 0.5f * w, 0.1f * w);
        PlayBtnRect = new LTRect(0.05f * w, 0.4f * h, 0.3f * w, 0.08f * w);
        HelpBtnRect = new LTRect(0.05f * w, 0.55f * h, 0.3f * w, 0.08f * w);
        MoreAppsBtnRect = new LTRect(0.05f * w, 0.7f * h, 0.3f * w, 0.08f * w);
        count = 0;
        exitDialogRect = new LTRect(0.5f * w - (0.7f * w) * 0.5f, 0.5f * h - (0.7f * h) * 0.5f, 0.7f * w, 0.7f * h);
    }


    void Update()
    {

                // These two Escape checks never both fire on one press. Neither block changes
                // showLevelScene before the other reads it, and they test opposite values of it.
                if (Input.GetKeyDown(KeyCode.Escape) && !LevelScene.showLevelScene)
        {

            if (!showStore && !showUpgrades && !showOptions && !LevelScene.showLevelScene)
            {
                // With no panel open, Escape opens the exit dialog: count = 1 makes OnGUI draw it
                // and ExitDialog hides the menu behind it. It also loads the two preview images
                // into their styles.
                count = 1;
                ExitDialog = true;
              sniperGameTex1.normal.background = Resources.Load("sniperGameImage") as Texture2D;
                sniperGameTex.normal.background = Resources.Load("sniperGame2Image") as Texture2D;
            }
            else
            {
                if(showStore)
                {
                    showStore = false;
                }
                    // With a panel open, Escape closes all of them instead.
                    showUpgrades = false;
                   showOptions = false;
            }

        }
        if(Input.GetKeyDown(KeyCode.Escape) && LevelScene.showLevelScene)
        {
            LevelScene.showLevelScene = false;
            
        }



   

    }


    void OnGUI()
    {
        // While the level view is up, this menu draws no controls at all.
        if (LevelScene.showLevelScene)
            return;
       
      
        if (count == 1)
        {
            if (!isadshow)
            {
                isadshow=true;
            }

            // Two buttons show the game images; clicking them does nothing.
            if (GUI.Button(new Rect(0.5f * w - (0.5f * w) * 0.001f, 0.5f * h - (0.35f * h) * 0.25f, 0.28f  * w, 0.25f * h), string.Empty, sniperGameTex1))
            {

            }
            if (GUI.Button(new Rect(0.5f * w - (0.5f * w) * 0.6f, 0.5f * h - (0.35f * h) * 0.25f, 0.28f * w, 0.25f * h), string.Empty, sniperGameTex))
            {
            }
            if(GUI.Button(new Rect(0.3f*w,0.68f*h,0.1f*w,0.1f*h),string.Empty,yesButtonStyle))
            {
                Application.Quit();
                GetComponent<AudioSource>().PlayOneShot(clickSound);
            }
            if(GUI.Button(new Rect(0.6f*w,0.68f*h,0.1f*w,0.1f*h),string.Empty,noButtonStyle))
            {
                // "No" clears the dialog state so that the next Escape can open it again.
                count=0;
                isadshow=false;
                ExitDialog = false;
                GetComponent<AudioSource>().PlayOneShot(clickSound);
            }
            
        }

        // Returning here keeps the menu from drawing beneath the exit dialog.
        if (ExitDialog)
            return;
        
		if(showStore)
		{
		}
      

        if (isLoading)
            ShowLoading();
        // The menu is drawn only when no store, options or loading screen is active. Once the help
        // button sets showStore, the menu stays hidden until Escape clears it.
        if (!showStore  && !showOptions && !isLoading)
        {
            MapMenu();
        }
        else
        {
        }

    }
    
    void MapMenu()
    {

        // The background is drawn one sixth wider than the screen, so it overhangs the right edge.
        GUI.DrawTexture(new Rect(0, 0, w + w / 6f, h), bgTransparent);
        GUI.DrawTexture(TitleTexRect.rect, TitleTex);
        // GUI.Toggle returns the new state each frame, and the pause flag below and the saved SOUND
        // preference follow it every frame.
        sound=GUI.Toggle(SoundBtnRect.rect, sound, string.Empty, SoundBtnStyle);
        PlayerPrefs.SetInt("SOUND", sound ? 1 : 0);
        // Besides showing the matching icon, the toggle mutes or unmutes all audio through
        // AudioListener.pause.
        if(sound)
        {
            SoundBtnStyle.normal.background = SoundOn;
            AudioListener.pause = false;
        }
        else
        {
            SoundBtnStyle.normal.background = SoundOff;
            AudioListener.pause = true;
        }


        // Button rects inside the group are relative to BgButtonsRect, so W and H are the group's
        // own size, not the screen's.
        GUI.BeginGroup(BgButtonsRect.rect);
        float W = BgButtonsRect.rect.width;
        float H = BgButtonsRect.rect.height;
        GUI.DrawTexture(new Rect(0, 0, W, H), bgButtons);
        if (GUI.Button(new Rect(0.01f * W, 0.2f * H, W * 0.285f, 0.6f * H), string.Empty, PlayBtnStyle))
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
            // Setting showLevelScene makes OnGUI return early from the next frame on. It also
            // switches Escape to closing the level view.
            LevelScene.showLevelScene=true;
            GameManager.resetData();
            
        }
        if (GUI.Button(new Rect(0.3f * W, 0.14f * H, W * 0.56f, 0.32f * H), string.Empty, MoreAppsStyle))
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
            
        }
        if (GUI.Button(new Rect(0.3f * W, 0.58f * H, W * 0.56f, 0.32f * H), string.Empty, HelpBtnStyle))
        {
            GetComponent<AudioSource>().PlayOneShot(clickSound);
         showStore = true;
        }
        GUI.EndGroup();

    }

    /// <summary>
    /// Equips gun 0 with no score check. It shows only the third text, schedules that text to hide
    /// after 3 seconds and schedules showLabel to be cleared.
    /// </summary>
    public void FreeButton()
    { 
        PurchaseText3.gameObject.SetActive(true);
        PurchaseText2.gameObject.SetActive(false);
        PurchaseText.gameObject.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(clickSound);
                PurchaseText3.text = "Success!! M57A sniper Equiped.";
                Invoke("HideStoreLabel", 3);
                PlayerPrefs.SetInt("GUN",0);
                PlayerPrefs.Save();
        Invoke("notshowtext3", 3);

    }
    /// <summary>
    /// Gun 2 needs a saved Score1 of at least 500. For example, Score1 = 400 shows the failure text
    /// and leaves GUN unchanged. The score itself is never reduced.
    /// </summary>
    public void Equip()
    {
        PurchaseText2.gameObject.SetActive(true);
        PurchaseText.gameObject.SetActive(false);
        PurchaseText3.gameObject.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayerPrefs.GetInt("Score1") >= 500) { 
                PurchaseText2.text = "Success!! Dragnov niper Equiped.";    
                PlayerPrefs.SetInt("GUN",2);
                PlayerPrefs.Save();
        }
        else
        {
            PurchaseText2.text = "Failed!! You need 500 Points to Use.";
        }

        Invoke("notshowtext2", 3);
    }
    /// <summary>
    /// Gun 1 needs Score1 &gt;= 250, so exactly 250 succeeds. Each store method activates only its
    /// own text, so one message is shown at a time.
    /// </summary>
    public void ShowStoreWindow()
    {
        PurchaseText.gameObject.SetActive(true);
        PurchaseText2.gameObject.SetActive(false);
        PurchaseText3.gameObject.SetActive(false);
		GetComponent<AudioSource>().PlayOneShot(clickSound);
        if (PlayerPrefs.GetInt("Score1")>=250)
        {
            PurchaseText.text = "Success!! Airsoft sniper Equiped.";

            PlayerPrefs.SetInt("GUN", 1);
            PlayerPrefs.Save();
        }
        else
        {
            PurchaseText.text = "Failed!! You need 250 Points to Buy.";
        }
       
        Invoke("notshowtext", 3);
    }

    void notshowtext() {
        PurchaseText.gameObject.SetActive(false);
    }

    void notshowtext2()
    {
        PurchaseText2.gameObject.SetActive(false);
    }
    void notshowtext3()
    {
        PurchaseText3.gameObject.SetActive(false);
    }
    void HideStoreLabel()
    {
        showLabel = false;
    }
    void ShowLoading()
    {
        GUI.DrawTexture(new Rect(0, 0, w, h), LoadingTex);
        MainGUI.fontSize = GetFontSize(10);
        MainGUI.normal.textColor = Color.white;
        GUI.Label(new Rect(0.5f * w - (0.3f * w) * 0.5f, 0.5f * h - (0.1f * w) * 0.5f, 0.3f * w, 0.1f * w), "Loading...", MainGUI);
    }
    /// <summary>
    /// w and h are ints, so the result is integer-divided. For example, 1920x1080 with Ratio 10
    /// gives 1080 / 10 = 108.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return (Mathf.Min(w, h) / Ratio);
    }

    /// <summary>
    /// Opens another game's store page in the external browser or store app.
    /// </summary>
    public void quitt_Game_link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gameone");
    }
    public void quit_Game_link()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gametwo");
    }
}
