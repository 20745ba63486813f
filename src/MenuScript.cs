/*
 * Runs the front-end menu scene. Each frame it reads mouse press and release and tests the pointer
 * against the screen rectangles of GUITexture buttons. It moves between the main menu, settings,
 * store, gift, theme choice, two level grids and dinosaur selection by sliding and fading elements
 * with iTween, and parks hidden pages off-screen. Some buttons only set an Is_* flag on press and
 * act on release if the same button is still under the pointer; others act at once on press, such
 * as level buttons, Next/Back, Play2 and a raycast onto the dinosaur models. Page entry methods
 * such as MenuIn and DinoSelIn clear canclick and restore it only through an iTween onComplete
 * that calls ClickOn, so clicks are ignored while a page animates in. Progress lives in
 * PlayerPrefs and is read back to choose the start page and each lock state: unlocked levels,
 * unlocked dinosaurs, video countdowns, game mode and theme.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MenuScript : MonoBehaviour {
    /// <summary>
    /// UpdateCoins writes the coin total here and skips the write while this reference is
    /// unassigned.
    /// </summary>
    public Text CoinsText;
    /// <summary>
    /// Shown and hidden together with VideoBTNs[1] whenever the dinosaur on screen is still locked
    /// and can be unlocked by video or share.
    /// </summary>
    public GameObject CoinsToBuy;

    /// <summary>
    /// Gate for ButtonEventDown and ButtonEventUp. Every page transition sets it false, and only
    /// ClickOn sets it true again, from the onComplete of the page's final iTween.
    /// </summary>
    public bool canclick;
	public AudioSource audiosource;
	public AudioClip PageInSound;
	public AudioClip UpgradePageSound;
	public GUITexture Gift_Popup;
	public GUITexture Gift_Youtube;
	public GUITexture Gift_Facebook;
	public GUITexture Gift_Instagram;
	public GUITexture Gift_Download;
	public GUITexture Gift_Upperstrip;
	public GUITexture Gift_BackBTn;
	
	public GameObject Menu3DSet;
	public GameObject Menu_DummyDinosaur;
	public GameObject BG_Quad;
	public GameObject Gui_FullScreen;
	public GUITexture BG_Layer;
	public GUITexture BG_Layer1;
	/// <summary>
	/// Static handle set in Awake, so other scripts can reach the menu; if several instances wake,
	/// the last one to run Awake is the one stored.
	/// </summary>
	public static MenuScript myScript;
	public GameObject MyGameCam;
	public GameObject MyGameCamPivot;
	/// <summary>
	/// Shows how many rewarded videos remain for the dinosaur on screen, and is cleared to an empty
	/// string whenever no video unlock is on offer.
	/// </summary>
	public GUIText VideoCount;
	
	public GUITexture Ttl_Dino;
	public GUITexture Btn_Play;
	public GUITexture Btn_Store;
	public GUITexture Btn_Set;
	public GUITexture Btn_Mg;
	public GUITexture Btn_Achievement;
	public GUITexture Btn_Leaderboard;
	public GUITexture Btn_Gift;
	public GUITexture BlackPNG_Menu;
	/// <summary>
	/// Press flags: ButtonEventDown sets them when a press lands on the button, and ButtonEventUp
	/// acts only if the flag is set, so a release that began elsewhere does nothing.
	/// </summary>
	bool Is_Btn_Play;
	bool Is_Btn_Set;
	bool Is_Btn_Store;
	bool Is_Btn_Gift;
	
	public GUITexture Ttl_Set;
	public GUITexture Upperstrip_Settings;
	public GUITexture Back_Settings;
	public GUITexture Logo;
	public GUITexture Btn_Home_Set;
	public GUITexture Btn_Mg_Set;
	public GUITexture Btn_Sound;
	public GUITexture Popup;
	/// <summary>
	/// Shared by the settings Home button and Back_Settings, so pressing either and releasing on
	/// either one triggers the exit.
	/// </summary>
	bool Is_Btn_Home_Set;
	
	public GUITexture Ttl_Store;
	public GUITexture UpperStrip;
	public GUITexture Panel1_Store;
	public GUITexture Panel2_Store;
	public GUITexture Panel3_Store;
	public GUITexture Btn_Buy1_Store;
	public GUITexture Btn_Buy2_Store;
	public GUITexture Btn_Buy3_Store;
	public GUITexture Btn_Home_Store;
	bool Is_Btn_Home_Store;
	
	
	/// <summary>
	/// Set by a press on Gift_BackBTn and cleared once the release has started the return to the
	/// main menu.
	/// </summary>
	bool Is_Btn_GiftBack;
	
	public GUITexture Ttl_SM;
	public GUITexture Btn_Arcade_SM;
	public GUITexture Btn_Missions_SM;
	public GUITexture Btn_Home_SM;
	public GUITexture Btn_MG_SM;
	bool Is_Btn_Arcade_SM;
	bool Is_Btn_Missions_SM;
	bool Is_Btn_Home_SM;
	bool Is_Btn_MG_SM;
	
	public GUITexture UpperStrip_Themeselection;
	public GUITexture Back_Themeselection;
	public GUITexture Ttl_ST;
	public GUITexture Panel_City_ST;
	public GUITexture Panel_Forest_ST;
	public GUITexture Btn_City_ST;
	public GUITexture Btn_Forest_ST;
	public GUITexture Btn_Home_ST;
	public GUITexture Btn_MG_ST;
	/// <summary>
	/// Theme-page press flags. The City and Forest buttons and panels each have their own flag;
	/// Home and Back_Themeselection share Is_Btn_Home_ST.
	/// </summary>
	bool Is_Panel_City_ST;
	bool Is_Panel_Forest_ST;
	bool Is_Btn_City_ST;
	bool Is_Btn_Forest_ST;
	bool Is_Btn_Home_ST;
	bool Is_Btn_MG_ST;
	
	public GUITexture SL_UpperStrip;
	public GUITexture SL_BackBTN;
	public GUITexture Btn_Home_SL;
	public GUITexture Btn_Mg_SL;
	public GUITexture Ttl_SL;
	public GUITexture CutLevel1_SL;
	public GUITexture CutLevel2_SL;
	public GUITexture Panel_SL;
	/// <summary>
	/// Level path container for the grid of Btn_Levels; SelectLevelIn slides it to local x 0 and
	/// SelectLevelOut pushes it to x 20, off-screen.
	/// </summary>
	public GameObject PathnLevelObj;
	/// <summary>
	/// Ten level buttons read by index 0 to 9 in LevelCheck and ButtonEventDown, paired with the
	/// UnLckLevels2 count and Current2Level. SelectLevelIn shows them, and it is reached with
	/// GameTheme 2.
	/// </summary>
	public GameObject[] Btn_Levels;
	bool Is_Btn_Home_SL;
	
	
	public GUITexture SLC_UpperStrip;
	public GUITexture SLC_BackBTN;
	public GUITexture Ttl_SLC;
	public GUITexture Btn_Home_SLC;
	public GUITexture Btn_Mg_SLC;
	public GUITexture CutLevel1_SLC;
	public GUITexture CutLevel2_SLC;
	public GUITexture Panel_SLC;
	/// <summary>
	/// Container for the Btn_LevelsC grid, slid to local x 0 by SelectLevelCIn and to x 1.5 by
	/// SelectLevelCOut.
	/// </summary>
	public GameObject PathnLevelObj2;
	/// <summary>
	/// Twenty-five level buttons read by index 0 to 24, paired with UnLckLevels1 and Current1Level.
	/// SelectLevelCIn shows them, and it is reached with GameTheme 1.
	/// </summary>
	public GameObject[] Btn_LevelsC;
	bool Is_Btn_Home_SLC;
	
	
	public GUITexture DinoUpperStrip;
	public GUITexture Back_DinoSelection;
	public GUITexture Ttl_DinioSel;
	public GUITexture Btn_Next;
	public GUITexture Btn_Back;
	/// <summary>
	/// Detail panels for the five dinosaurs, indexed 0 to 4 like Dinosaurs; only the entry at
	/// DinoCount is faded in.
	/// </summary>
	public GUITexture[] DinoDetails;
	public GUITexture Btn_Home_DS;
	public GUITexture Btn_Mg_DS;
	public GUITexture Btn_Play2;
	/// <summary>
	/// Public, unlike the other press flags. It is set on a press of Btn_Home_DS and cleared after
	/// the release starts DinoSelOut.
	/// </summary>
	public bool Is_Btn_Home_DS;
	/// <summary>
	/// Camera targets. Update eases MyGameCam toward Pos_AtDS or Pos_AtDSNew while on dinosaur
	/// selection, and toward Pos_AtMenu after DinoSelOut.
	/// </summary>
	public GameObject Pos_AtDS;
	public GameObject Pos_AtDSNew;
	public GameObject Pos_AtMenu;
	/// <summary>
	/// Camera movement flags polled by Update. DinoSelIn and DinoSelOut switch between Is_MoveToDs
	/// and Is_MoveToMenu; CamMoveToDino hands over from Is_MoveToDsNew to Is_MoveToDs.
	/// </summary>
	bool Is_MoveToDsNew;
	bool Is_MoveToDs;
	bool Is_MoveToMenu;
	bool Is_Btn_Play2;
	/// <summary>
	/// Five dinosaur models indexed by DinoCount. DinoSelection keeps exactly one active, so the
	/// press raycast can only hit the one on show.
	/// </summary>
	public GameObject[] Dinosaurs;
	public GameObject Sound_Button;
	public GUITexture _lockSymbol;
	public GUITexture Btn_UA_Dino;
	public GUITexture Btn_UA_Level;
	/// <summary>
	/// Counts entries into DinoSelIn. On the third entry DinoUnlockPopUp shows the unlock popup and
	/// resets the count to 0.
	/// </summary>
	int DinoUpgrade_Count;
	/// <summary>
	/// While true, Update sends presses only to BtnEventDown (popup Yes/No) and ignores releases,
	/// whatever canclick says.
	/// </summary>
	bool Is_PopUp;
	public GUITexture Btn_Yes;
	public GUITexture Btn_No;
	public GUITexture[] DinoUnLockTex;
	/// <summary>
	/// Only slot 0 receives unlock messages from CheckDinoLocks; when DinoCount is 0, up to the
	/// first four slots are cleared.
	/// </summary>
	public GUIText[] DinoUnLock_TexT;
	/// <summary>
	/// Unlock messages for dinosaurs 2 to 5. CheckDinoLocks reads entry DinoCount-1, so at least
	/// four entries are needed.
	/// </summary>
	public string[] DinoUnLock_String;
	/// <summary>
	/// Unlocked-level counts copied from PlayerPrefs by LevelCheck. A level button at index i
	/// responds only while its count is greater than i.
	/// </summary>
	int UnLckLevelCount2;
	int UnLckLevelCount;
	public Texture LockedTexture;
	public Texture[] UnLockedTexture;
	public Texture LockedTexture_F;
	public Texture[] UnLockedTexture_F;
	public GameObject DummyDino;
	/// <summary>
	/// Index 0 to 4 of the dinosaur on screen. nextfun and backfun keep it inside that range, and
	/// DinoSelIn resets it to 0.
	/// </summary>
	int DinoCount;
	/// <summary>
	/// Shared stagger accumulator for iTween delays. Each animation method resets it before adding
	/// steps, so one page's offsets do not carry into the next.
	/// </summary>
	float delay;
	/// <summary>
	/// Lets startAnimDinoSelection start its coroutine only once. Start and a press on Btn_Home_DS
	/// reset it.
	/// </summary>
	bool isOneTime;
    public GameObject Page_DinoPopUp;
    public GUITexture BlackPng;

    /// <summary>
    /// Index roles: 0 starts a coin video; 1 is shown beside CoinsToBuy while a dinosaur is locked;
    /// 2 unlocks dinosaur index 1 through a share; 3, 4 and 5 start unlock videos for dinosaur
    /// indices 2, 3 and 4, counted by WatchVideoTo5, WatchVideoTo7 and WatchVideoTo10.
    /// </summary>
    public GUITexture[] VideoBTNs = new GUITexture[5];
    /// <summary>
    /// Records which video button (3, 4 or 5) started the rewarded video, so
    /// UnlockDinosaurWatchVideo knows which countdown to decrement; while it is -1, that method
    /// changes nothing.
    /// </summary>
    public int dinosaurCurrentIndex = -1;

    /// <summary>
    /// Base step of animfornextandback; the waits there are 1, 2, 3 and 4 times this value.
    /// </summary>
    float speedAnimVal = 0.2f;

    /// <summary>
    /// Update builds the ray from the pointer on each press outside the popup, and ButtonEventDown
    /// raycasts along it to find a tapped dinosaur model.
    /// </summary>
    RaycastHit hit;
    Ray ray;

    /// <summary>
    /// Seeds PlayerPrefs defaults before Start reads them. Clicks stay blocked until the first
    /// page's ClickOn.
    /// </summary>
    void Awake()
    {
        canclick = false;
        myScript = this;
        // The SetVideoPlayerPrefs marker makes this seeding happen once. Later launches keep the
        // countdowns as UnlockDinosaurWatchVideo has lowered them, instead of refilling them to 5,
        // 7 and 10.
        if (PlayerPrefs.GetInt("SetVideoPlayerPrefs") != 1)
        {
            PlayerPrefs.SetInt("WatchVideoTo5", 5);
            PlayerPrefs.SetInt("WatchVideoTo7", 7);
            PlayerPrefs.SetInt("WatchVideoTo10", 10);
            PlayerPrefs.SetInt("SetVideoPlayerPrefs", 1);
        }

        // Each HasKey guard writes a default only when the key is missing, so stored progress is
        // never overwritten; for example, mode and theme start at 0.
        if (!PlayerPrefs.HasKey(MyGameprefs.GameMode))
        {
            PlayerPrefs.SetInt(MyGameprefs.GameMode, 0);
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.GameTheme))
        {
            PlayerPrefs.SetInt(MyGameprefs.GameTheme, 0);
        }

        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckdLevels))
        {
            PlayerPrefs.SetInt(MyGameprefs.UnLckdLevels, 1);
        }
       
        // FromGame "false" makes Start open the main menu. The values "LC" and "LF" are the other
        // routes Start recognises.
        if (!PlayerPrefs.HasKey(MyGameprefs.FromGame))
        {
            PlayerPrefs.SetString(MyGameprefs.FromGame, "false");
        }
        DinoUpgrade_Count = 0;
        Is_MoveToDs = false;
    }

    /// <summary>
    /// Subscribed here and removed in OnDisable, so the static event does not keep calling a
    /// disabled or destroyed menu. The UpdateCoins overload used is the one that matches the
    /// event's delegate type.
    /// </summary>
    void OnEnable()
    {
        AdsManager.CoinsAddedEvent += UpdateCoins;
    }

    void OnDisable()
    {
        AdsManager.CoinsAddedEvent -= UpdateCoins;
    }

	/// <summary>
	/// Unlock flags are stored as the strings "true" and "false" and compared by exact match
	/// elsewhere. Each level count starts at 1, so the first level of each grid is open.
	/// </summary>
	void Start()
    {
        // Shows the stored coin total before any page animates in.
        UpdateCoins();
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckDino2))
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "false");
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckDino3))
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "false");
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckDino4))
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "false");
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckDino5))
        {
            PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "false");
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels1))
        {
            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, 1);
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.UnLckLevels2))
        {
            PlayerPrefs.SetInt(MyGameprefs.UnLckLevels2, 1);
        }
        if (!PlayerPrefs.HasKey(MyGameprefs.Is_TargetHelpNeed))
        {
            PlayerPrefs.SetString(MyGameprefs.Is_TargetHelpNeed, "false");
        }
        // Runs before the start page is chosen, so a level grid entered straight from here already
        // shows the right locked and unlocked textures.
        LevelCheck();
		// "LC" route: GameMode 1 goes straight to dinosaur selection; otherwise the level grid for
		// the stored theme opens. With any theme other than 1 or 2 in that branch, no page is
		// entered.
		if(PlayerPrefs.GetString(MyGameprefs.FromGame)=="LC")
		{
			if(PlayerPrefs.GetInt(MyGameprefs.GameMode)==1)
			{
				SelectThemeOUT();
				DinoSelIn();
			}
			else
			{
				if(PlayerPrefs.GetInt(MyGameprefs.GameTheme)==1)
				{
					SelectThemeOUT();
					print("Calling");
					SelectLevelCIn();
				}
				if(PlayerPrefs.GetInt(MyGameprefs.GameTheme)==2)
				{
					print("here");
					SelectThemeOUT();
					SelectLevelIn();
				}
			}
		}
		else if(PlayerPrefs.GetString(MyGameprefs.FromGame)=="LF")
		{
			DinoSelIn();
		}
		else
		{
			MenuIn();
		}

        // Tells the ads manager, after a 1.5 second delay, that the menu page has been reached.
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.Menu, 1.5f, 0);
        GPlusButtonHandler.Instance.Show();
        isOneTime = false;
    }
	
	/// <summary>
	/// Paints each level button's texture from the stored counts. Index i is unlocked when i &lt;=
	/// count-1. For example, with UnLckLevels1 = 3, buttons 0 to 2 get UnLockedTexture[0..2] and 3
	/// to 24 get LockedTexture. A count of 0 locks every button, and a count above the grid size
	/// unlocks all of them.
	/// </summary>
	void LevelCheck()
    {
        UnLckLevelCount = PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1);
        print("" + PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
        // The loop bounds 25 and 10 require Btn_LevelsC and UnLockedTexture to hold at least 25
        // entries, and Btn_Levels and UnLockedTexture_F at least 10.
        for (int i = 0; i < 25; i++)
        {
            if (i <= UnLckLevelCount - 1)
            {
                Btn_LevelsC[i].GetComponent<GUITexture>().texture = UnLockedTexture[i];
            }
            else
            {
                Btn_LevelsC[i].GetComponent<GUITexture>().texture = LockedTexture;
            }
        }
        UnLckLevelCount2 = PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2);
        print("" + PlayerPrefs.GetInt(MyGameprefs.UnLckLevels2));
        for (int i = 0; i < 10; i++)
        {
            if (i <= UnLckLevelCount2 - 1)
            {
                Btn_Levels[i].GetComponent<GUITexture>().texture = UnLockedTexture_F[i];
            }
            else
            {
                Btn_Levels[i].GetComponent<GUITexture>().texture = LockedTexture_F;
            }
        }
	}

	/// <summary>
	/// Per-frame driver. It routes clicks to the popup handler or the page handlers, then advances
	/// whichever camera ease is flagged.
	/// </summary>
	void Update ()
    {
        // The phone's back key asks whether to quit.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AdsManager.Instance.ShowAlertDialog("Do you want to quit the game?", "Yes", "No", AlertType.Quit);
        }
        // While GUIRatePopUP reports its popup as open, presses and releases are ignored here
        // entirely.
        if (Input.GetMouseButtonDown (0) && !GUIRatePopUP.Is_PopUpon) {
			if(Is_PopUp==false)
			{
				// The ray is rebuilt here only on a press outside the popup. ButtonEventDown runs
				// only when canclick is true, and its raycast uses this ray.
				ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (canclick == true) {
					ButtonEventDown (Input.mousePosition);
				}
			}
			if(Is_PopUp==true)
			{
				BtnEventDown(Input.mousePosition);
			}

		}
		// Releases do nothing while the unlock popup is open, so Yes and No act on press through
		// BtnEventDown.
		if (Input.GetMouseButtonUp (0) && !GUIRatePopUP.Is_PopUpon) {
			if(Is_PopUp==false)
			{
				if (canclick == true) {
					ButtonEventUp (Input.mousePosition);
				}
			}
			if(Is_PopUp==true)
			{
			}
		}
		// Lerp with Time.deltaTime*1 covers a fixed fraction of the remaining distance each frame,
		// for example about 1.7% at 60 fps, so the camera slows as it nears the target. Each frame
		// in this state also queues CamMoveFalse 5 seconds ahead, and DinoSelOut cancels those
		// queued calls.
		if(Is_MoveToDs==true)
		{
			MyGameCam.transform.localPosition=Vector3.Lerp(MyGameCam.transform.localPosition,Pos_AtDS.transform.position,Time.deltaTime*1f);
			MyGameCam.transform.localRotation=Quaternion.Lerp(MyGameCam.transform.localRotation,Pos_AtDS.transform.localRotation,Time.deltaTime*1f);
			Invoke("CamMoveFalse",5f);
		}
		// Here position eases at rate 2.5 while the rotation snaps to the target's angles. After 2
		// seconds, CamMoveToDino switches to the slower Is_MoveToDs ease.
		if(Is_MoveToDsNew==true)
		{
			MyGameCam.transform.localPosition=Vector3.Lerp(MyGameCam.transform.localPosition,Pos_AtDSNew.transform.position,Time.deltaTime*2.5f);
			MyGameCam.transform.localEulerAngles=Pos_AtDSNew.transform.localEulerAngles;
			Invoke("CamMoveToDino",2f);
		}
		// Stays set until DinoSelIn clears it, so the camera keeps easing back to the menu pose
		// across page changes.
		if(Is_MoveToMenu==true)
		{
			MyGameCam.transform.localPosition=Vector3.Lerp(MyGameCam.transform.localPosition,Pos_AtMenu.transform.position,Time.deltaTime*2f);
			MyGameCam.transform.localRotation=Quaternion.Lerp(MyGameCam.transform.localRotation,Pos_AtMenu.transform.localRotation,Time.deltaTime*2f);
		}

	}

	/// <summary>
	/// Invoked 5 seconds after a frame with Is_MoveToDs set, and ends the ease toward Pos_AtDS.
	/// </summary>
	void CamMoveFalse()
	{
		Is_MoveToDs=false;
	}
	/// <summary>
	/// Invoked by Update 2 seconds after the Is_MoveToDsNew ease starts, and moves to the ease
	/// toward Pos_AtDS.
	/// </summary>
	void CamMoveToDino()
	{
		print("CamMoveToDino");
		Is_MoveToDs=true;
		Is_MoveToDsNew=false;
	}

	
	/// <summary>
	/// Invoked 0.1 seconds into DinoSelOut, once the detail fades have begun.
	/// </summary>
	void TurnoffDummyDino()
	{
		DummyDino.gameObject.SetActive(false);
                            
	}
	/// <summary>
	/// DinoSelIn invokes this with zero delay, so the model appears on the next invoke pass rather
	/// than inside that call.
	/// </summary>
	void TurnonDummyDino()
	{
		DummyDino.gameObject.SetActive(true);

    }

    /// <summary>
    /// Popup handler. Yes starts the purchase of product 1 and closes the popup at once; No only
    /// closes it. The popup closes without waiting for the purchase result.
    /// </summary>
    void BtnEventDown(Vector3 Pos) {
		if (Btn_Yes.GetScreenRect().Contains (Pos)) 
        {
            Purchaser.Instance.BuyProductID(1);
            DinoUnlockPopUpClose();
		}
		if(Btn_No.GetScreenRect().Contains(Pos))
        {
            DinoUnlockPopUpClose ();
		}
	}
	/// <summary>
	/// Press handler for every page at once. Buttons of hidden pages are still tested, but those
	/// pages are parked at coordinates such as ±2, outside the pointer's range. Faded elements keep
	/// their rectangles, so some checks also test colour alpha.
	/// </summary>
	void ButtonEventDown (Vector3 Pos) {

		if (Btn_Play.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Play.gameObject , iTween.Hash("x", -0.01, "y", -0.01));
			Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Play=true;
		}
		if (Btn_Set.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Set.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Set=true;
			
		}
        if (Btn_Store.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Store.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Store=true;
		}
        if (Btn_Gift.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Gift.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Gift=true;
		}
		// A press on the settings Home button also repaints the level textures and dinosaur
		// models, before the release runs the exit itself.
		if (Btn_Home_Set.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Home_Set.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_Set=true;
			LevelCheck();
			DinoSelection1();
		}
		if (Back_Settings.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Back_Settings.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_Set=true;
		}
		if (Btn_Home_Store.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Home_Store.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_Store=true;
		}
		if (Gift_BackBTn.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Gift_BackBTn.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_GiftBack=true;
		}
		// The mode buttons darken to alpha 0.2 on press instead of punching. ButtonEventUp
		// restores them to 0.5 on every release.
		if (Btn_Arcade_SM.GetScreenRect().Contains(Pos)) {
            Btn_Arcade_SM.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Arcade_SM =true;
		}
		if (Btn_Missions_SM.GetScreenRect().Contains(Pos)) {
            Btn_Missions_SM.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Missions_SM = true;
		}
		if (Btn_Home_SM.GetScreenRect().Contains(Pos)) {
            Btn_Home_SM.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Home_SM = true;
		}

		if (Btn_City_ST.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_City_ST.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_City_ST = true;
		}
		// Panels respond only while their colour alpha is at least 0.5, so a panel faded below
		// that lets taps through to nothing.
		if (Panel_City_ST.GetScreenRect().Contains(Pos)) {
			if(Panel_City_ST.GetComponent<GUITexture>().color.a>=0.5f)
			{
                iTween.PunchScale(Panel_City_ST.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
                Sound_Button.GetComponent<AudioSource>().Play();
                Is_Panel_City_ST = true;
			}
		}
		if (Btn_Forest_ST.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Forest_ST.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Forest_ST = true;
		}
		if (Panel_Forest_ST.GetScreenRect().Contains(Pos)) {
			if(Panel_Forest_ST.GetComponent<GUITexture>().color.a>=0.5f)
			{
                iTween.PunchScale(Panel_Forest_ST.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
                Sound_Button.GetComponent<AudioSource>().Play();
                Is_Panel_Forest_ST = true;
			}
		}
		if (Btn_Home_ST.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Home_ST.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Home_ST = true;
		}
		if (Back_Themeselection.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Back_Themeselection.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Home_ST = true;
		}
		// Only unlocked levels respond (UnLckLevelCount > i). The 1-based level is stored, for
		// example i = 0 gives Current1Level 1. DinoSelIn is scheduled 1.1 seconds out so the grid
		// can slide away first. Locked buttons give no sound or feedback.
		for (int i = 0; i < 25; i++) {
			if(Btn_LevelsC[i].GetComponent<GUITexture>().GetScreenRect().Contains(Pos)){
				if(UnLckLevelCount>i){
				Sound_Button.GetComponent<AudioSource>().Play();
				print("This is level Button Down");
                    iTween.PunchScale(Btn_LevelsC[i].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
                    PlayerPrefs.SetInt(MyGameprefs.Current1Level, i+1);
				Invoke("DinoSelIn",1.1f);
				SelectLevelCOut();
				}
			}
		}
		// Same flow for the ten-button grid, checked against UnLckLevelCount2 and stored in
		// Current2Level.
		for (int i = 0; i < 10; i++) {
			if(Btn_Levels[i].GetComponent<GUITexture>().GetScreenRect().Contains(Pos)){
				if(UnLckLevelCount2>i){
				Sound_Button.GetComponent<AudioSource>().Play();
				print("This is level Button Down");
                    iTween.PunchScale(Btn_Levels[i].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
                    PlayerPrefs.SetInt(MyGameprefs.Current2Level, i+1);
				Invoke("DinoSelIn",1.1f);
				SelectLevelOut();
				}
			}
		}
		if (Btn_Home_SL.GetScreenRect().Contains(Pos))
        {
			Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_SL=true;
            iTween.PunchScale(Btn_Home_SL.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
		}
		if (SL_BackBTN.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(SL_BackBTN.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_SL=true;
		}

		if (Btn_Home_SLC.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(Btn_Home_SLC.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_SLC=true;
		}
		if (SLC_BackBTN.GetScreenRect().Contains(Pos)) {
            iTween.PunchScale(SLC_BackBTN.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
			Is_Btn_Home_SLC=true;
		}
		// Leaving dinosaur selection hides the lock symbol and resets isOneTime, so the next visit
		// can run startAnimDinoSelection again.
		if (Btn_Home_DS.GetScreenRect().Contains(Pos)) {
            Sound_Button.GetComponent<AudioSource>().Play();
            Is_Btn_Home_DS = true;
            iTween.PunchScale(Btn_Home_DS.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            _lockSymbol.GetComponent<GUITexture>().enabled = false;
            isOneTime = false;
        }
		// Next and Back act on press with no flag. nextfun and backfun keep DinoCount between 0
		// and 4.
		if(Btn_Next.GetScreenRect().Contains(Pos))
        {
            iTween.PunchScale(Btn_Next.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            nextfun();
		}
		if(Btn_Back.GetScreenRect().Contains(Pos))
        {
            iTween.PunchScale(Btn_Back.gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            backfun();
		}
									
		// Play2 stores SelectedDino as DinoCount+1 and loads the game. Index 0 is always playable;
		// indices 1 to 4 need their UnLckDino flag to equal "true", and otherwise the press does
		// nothing.
		if(Btn_Play2.GetScreenRect().Contains(Pos))
		{	
				if(DinoCount==0)
				{
				Sound_Button.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt(MyGameprefs.SelectedDino,1);
					CheckTheme();
				}
				if(DinoCount==1)
				{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2)=="true")
				{
				Sound_Button.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt(MyGameprefs.SelectedDino,2);
					CheckTheme();
				}
				}
				else if(DinoCount==2)
				{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="true")
				{
				Sound_Button.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt(MyGameprefs.SelectedDino,3);
					CheckTheme();
				}
				}
				else if(DinoCount==3)
				{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino4)=="true")
				{
				Sound_Button.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt(MyGameprefs.SelectedDino,4);
					CheckTheme();
				}
				}
				else if(DinoCount==4)
				{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino5)=="true")
				{
				Sound_Button.GetComponent<AudioSource>().Play();
				PlayerPrefs.SetInt(MyGameprefs.SelectedDino,5);
					CheckTheme();
				}
				}
		}
		
		// Raycasts up to 10000 units on every press, on any page. Only active models can be hit,
		// and DinoSelection keeps just one model active. A locked tag starts the purchase of
		// product 1 instead of loading.
		if(Physics.Raycast(ray , out hit , (1000.0f*10)))
		{
			// Dino1 has no unlock check, matching Play2, where index 0 is always playable.
			if( hit.transform.tag=="Dino1")
			{
			Sound_Button.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt(MyGameprefs.SelectedDino,1);
				CheckTheme();
			}
			else if(hit.transform.tag=="Dino2" )
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2)=="true")
				{
			Sound_Button.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt(MyGameprefs.SelectedDino,2);
					CheckTheme();
				}
                else
                {
                    Purchaser.Instance.BuyProductID(1);
                }
			}
			else if(hit.transform.tag=="Dino3")
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="true")
				{
			Sound_Button.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt(MyGameprefs.SelectedDino,3);
					CheckTheme();
				}
                else
                {
                    Purchaser.Instance.BuyProductID(1);
                }
			}
			else if(hit.transform.tag=="Dino4")
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino4)=="true")
				{
			Sound_Button.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt(MyGameprefs.SelectedDino,4);
					CheckTheme();
				}
                else
                {
                    Purchaser.Instance.BuyProductID(1);
                }
			}
			else if(hit.transform.tag=="Dino5")
			{
				if(PlayerPrefs.GetString(MyGameprefs.UnLckDino5)=="true")
				{
			Sound_Button.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt(MyGameprefs.SelectedDino,5);
					CheckTheme();
				}
                else
                {
                    Purchaser.Instance.BuyProductID(1);
                }
            
			}
		}

        // The unlock-all buttons respond only while their alpha is at least 0.5. Page exits fade
        // them to alpha 0, which makes them unresponsive again.
        if (Btn_UA_Dino.GetScreenRect().Contains(Pos)) {
            if (Btn_UA_Dino.GetComponent<GUITexture>().color.a >= 0.5f) {
                Purchaser.Instance.BuyProductID(1);
            }
        }
        if (Btn_UA_Level.GetScreenRect().Contains(Pos)) {
            if (Btn_UA_Level.GetComponent<GUITexture>().color.a >= 0.5f) {
                Purchaser.Instance.BuyProductID(1);
            }
        }
    }

    /// <summary>
    /// Chooses the unlock offers for dinosaur index Dinonumber, from 0 to 4. Index 0 hides them
    /// all. Index 1 offers the share button while UnLckDino2 equals "false". Indices 2 to 4 offer a
    /// video button while the countdown is above 0 and the dinosaur is still "false". Any other
    /// value falls through to default and changes nothing.
    /// </summary>
    void checkForVideoBTNs(int Dinonumber)
    {
        switch (Dinonumber)
        {
            case 0:
                CoinsToBuy.SetActive(false);
                VideoBTNs[1].gameObject.SetActive(false);
                VideoBTNs[1].enabled = false;
                VideoBTNs[2].gameObject.SetActive(false);
                VideoBTNs[3].gameObject.SetActive(false);
                VideoBTNs[4].gameObject.SetActive(false);
                VideoBTNs[5].gameObject.SetActive(false);
                VideoCount.text = "";
                break;

            case 1:
                // Only the exact string "false" counts as locked here; any other stored value
                // hides the share offer.
                if (PlayerPrefs.GetString(MyGameprefs.UnLckDino2) == "false")
                {
                    VideoBTNs[2].gameObject.SetActive(true);
                    VideoBTNs[2].enabled = true;
                    VideoBTNs[1].gameObject.SetActive(true);
                    VideoBTNs[1].enabled = true;
                    CoinsToBuy.SetActive(true);
                }
                else
                {
                    VideoBTNs[2].gameObject.SetActive(false);
                    VideoBTNs[2].enabled = false;
                    VideoBTNs[1].gameObject.SetActive(false);
                    VideoBTNs[1].enabled = false;
                    CoinsToBuy.SetActive(false);
                }
                VideoBTNs[3].gameObject.SetActive(false);
                VideoBTNs[4].gameObject.SetActive(false);
                VideoBTNs[5].gameObject.SetActive(false);

                VideoBTNs[3].enabled = false;
                VideoBTNs[4].enabled = false;
                VideoBTNs[5].enabled = false;
                VideoCount.text = "";
                break;

            case 2:
                // Either condition failing leads to the else branch, which also writes UnLckDino3
                // "true". For example, WatchVideoTo5 at 0 with UnLckDino3 still "false" unlocks
                // the dinosaur on display. If it is already "true", the write changes nothing.
                if (PlayerPrefs.GetInt("WatchVideoTo5") > 0 && PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="false")
                {
                    VideoBTNs[3].gameObject.SetActive(true);
                    VideoBTNs[3].enabled = true;
                    VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo5");
                    VideoBTNs[1].gameObject.SetActive(true);
                    VideoBTNs[1].enabled = true;
                    CoinsToBuy.SetActive(true);
                }
                else
                {
                    VideoBTNs[3].gameObject.SetActive(false);
                    VideoBTNs[3].enabled = false;
                    VideoCount.text = "";
                    VideoBTNs[1].gameObject.SetActive(false);
                    VideoBTNs[1].enabled = false;
                    CoinsToBuy.SetActive(false);
                    PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "true");
                }
                VideoBTNs[2].gameObject.SetActive(false);
                VideoBTNs[4].gameObject.SetActive(false);
                VideoBTNs[5].gameObject.SetActive(false);

                VideoBTNs[2].enabled = false;
                VideoBTNs[4].enabled = false;
                VideoBTNs[5].enabled = false;
                break;
                


            case 3:
                // Same rule for index 3 with WatchVideoTo7; reaching the else branch stores
                // UnLckDino4 as "true".
                if (PlayerPrefs.GetInt("WatchVideoTo7") > 0 && PlayerPrefs.GetString(MyGameprefs.UnLckDino4) == "false")
                {
                    VideoBTNs[4].gameObject.SetActive(true);
                    VideoBTNs[4].enabled = true;
                    VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo7");
                    VideoBTNs[1].gameObject.SetActive(true);
                    VideoBTNs[1].enabled = true;
                    CoinsToBuy.SetActive(true);
                }
                else
                {
                    VideoBTNs[4].gameObject.SetActive(false);
                    VideoBTNs[4].enabled = false;
                    VideoCount.text = "";
                    PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "true");
                    VideoBTNs[1].gameObject.SetActive(false);
                    VideoBTNs[1].enabled = false;
                    CoinsToBuy.SetActive(false);
                }
                VideoBTNs[2].gameObject.SetActive(false);
                VideoBTNs[3].gameObject.SetActive(false);
                VideoBTNs[5].gameObject.SetActive(false);

                VideoBTNs[2].enabled = false;
                VideoBTNs[3].enabled = false;
                VideoBTNs[5].enabled = false;
                break;
               

            case 4:
                // Same rule for index 4 with WatchVideoTo10; reaching the else branch stores
                // UnLckDino5 as "true".
                if (PlayerPrefs.GetInt("WatchVideoTo10") > 0 && PlayerPrefs.GetString(MyGameprefs.UnLckDino5) == "false")
                {
                    CoinsToBuy.SetActive(true);
                    VideoBTNs[1].gameObject.SetActive(true);
                    VideoBTNs[1].enabled = true;
                    VideoBTNs[5].gameObject.SetActive(true);
                    VideoBTNs[5].enabled = true;

                    VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo10");
                }
                else
                {
                    VideoBTNs[5].gameObject.SetActive(false);
                    VideoBTNs[5].enabled = false;
                    VideoCount.text = "";
                    PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "true");
                    VideoBTNs[1].gameObject.SetActive(false);
                    VideoBTNs[1].enabled = false;
                    CoinsToBuy.SetActive(false);
                }
                VideoBTNs[2].gameObject.SetActive(false);
                VideoBTNs[3].gameObject.SetActive(false);
                VideoBTNs[4].gameObject.SetActive(false);

                VideoBTNs[2].enabled = false;
                VideoBTNs[3].enabled = false;
                VideoBTNs[4].enabled = false;
                break;


            default:
                break;
        }
    }
	/// <summary>
	/// Steps forward and stops at index 4; the click sound plays even when the step is refused.
	/// checkForVideoBTNs runs before DinoSelection because it can write an unlock flag that
	/// DinoSelection then reads to draw the lock.
	/// </summary>
	void nextfun()
	{

        Sound_Button.GetComponent<AudioSource>().Play();
        if (DinoCount < 4)
        {
            DinoCount++;
            print("dino number" + DinoCount);
            checkForVideoBTNs(DinoCount);
            DinoSelection();
        }
    }
	/// <summary>
	/// Mirror of nextfun that stops at index 0, in the same order for the same reason.
	/// </summary>
	void backfun()
	{

        Sound_Button.GetComponent<AudioSource>().Play();
        if (DinoCount > 0)
        {
            DinoCount--;
            print("dino number" + DinoCount);

            checkForVideoBTNs(DinoCount);
            DinoSelection();
        }
    }
	
	/// <summary>
	/// Steps back four times, after waits of 0.2, 0.4, 0.6 and 0.8 seconds (2 seconds in all).
	/// Starting from index 4 it ends on index 0; from a lower index the extra steps are refused by
	/// backfun's bound. The lock symbol is hidden after each of the first three steps.
	/// </summary>
	IEnumerator animfornextandback()
	{
		yield return new WaitForSeconds (speedAnimVal);
		backfun();
        _lockSymbol.GetComponent<GUITexture>().enabled=false;
        yield return new WaitForSeconds(speedAnimVal * 2f);
		backfun();
        _lockSymbol.GetComponent<GUITexture>().enabled=false;
       
        yield return new WaitForSeconds(speedAnimVal * 3f);
		backfun();
        _lockSymbol.GetComponent<GUITexture>().enabled=false;
		
        yield return new WaitForSeconds(speedAnimVal * 4f);
		backfun();
	}
	
	/// <summary>
	/// Hands the chosen dinosaur to CharacterSelection.dino and the target scene name to
	/// Loading_RS.levelName, then loads the Loading scene. GameTheme 1 picks City_Theme and any
	/// other value picks Forest_Final.
	/// </summary>
	void CheckTheme()
	{
		CharacterSelection.dino=PlayerPrefs.GetInt(MyGameprefs.SelectedDino);
		if(PlayerPrefs.GetInt(MyGameprefs.GameTheme)==1)
		{
			Loading_RS.levelName="City_Theme";
			Application.LoadLevel("Loading");
		}
		else
		{
			Loading_RS.levelName="Forest_Final";
			Application.LoadLevel("Loading");
		}
	}

    /// <summary>
    /// Applies one rewarded-video result to the countdown chosen by dinosaurCurrentIndex. The count
    /// is decremented first, then isBought forces it to 0. For example, WatchVideoTo5 at 5 reads 4
    /// after one video, and the fifth video reaches 0, which stores the unlock, hides the offers
    /// and redraws the lock through DinoSelection.
    /// </summary>
    public void UnlockDinosaurWatchVideo(bool isBought = false)
    {
        if (dinosaurCurrentIndex == 3)
        {
            PlayerPrefs.SetInt("WatchVideoTo5", PlayerPrefs.GetInt("WatchVideoTo5") - 1);
            if (isBought)
            {
                PlayerPrefs.SetInt("WatchVideoTo5", 0);
            }
            // Any count of 0 or below unlocks, so a call that arrives when the count is already 0
            // takes it to -1 and still unlocks.
            if (PlayerPrefs.GetInt("WatchVideoTo5") > 0)
            {
                VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo5");
            }
            else
            {
                PlayerPrefs.SetString(MyGameprefs.UnLckDino3, "true");
                VideoCount.text = "";
                VideoBTNs[3].enabled = false;
                VideoBTNs[3].gameObject.SetActive (false);
                VideoBTNs[1].gameObject.SetActive(false);
                VideoBTNs[1].enabled = false;
                CoinsToBuy.SetActive(false);
                DinoSelection();
            }
        }
        else if (dinosaurCurrentIndex == 4)
        {
            PlayerPrefs.SetInt("WatchVideoTo7", PlayerPrefs.GetInt("WatchVideoTo7") - 1);
            if (isBought)
            {
                PlayerPrefs.SetInt("WatchVideoTo7", 0);
            }
            if (PlayerPrefs.GetInt("WatchVideoTo7") > 0)
            {
                VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo7");
            }
            else
            {
                VideoBTNs[1].gameObject.SetActive(false);
                VideoBTNs[1].enabled = false;
                VideoCount.text = "";
                VideoBTNs[4].enabled = false;
                VideoBTNs[4].gameObject.SetActive(false);
                PlayerPrefs.SetString(MyGameprefs.UnLckDino4, "true");
                DinoSelection();
                CoinsToBuy.SetActive(false);
            }
        }
        else if (dinosaurCurrentIndex == 5)
        {
            PlayerPrefs.SetInt("WatchVideoTo10", PlayerPrefs.GetInt("WatchVideoTo10") - 1);
            if (isBought)
            {
                PlayerPrefs.SetInt("WatchVideoTo10", 0);
            }
            if (PlayerPrefs.GetInt("WatchVideoTo10") > 0)
            {
                VideoCount.text = "" + PlayerPrefs.GetInt("WatchVideoTo10");
            }
            else
            {
                VideoBTNs[1].gameObject.SetActive(false);
                VideoBTNs[1].enabled = false;
                VideoCount.text = "";
                VideoBTNs[5].enabled = false;
                VideoBTNs[5].gameObject.SetActive(false);
                CoinsToBuy.SetActive(false);
                PlayerPrefs.SetString(MyGameprefs.UnLckDino5, "true");
                DinoSelection();
            }
        }
    }

	/// <summary>
	/// Release handler. The video buttons test Input.mousePosition rather than Pos, and require
	/// activeSelf because hidden video buttons stay in place and are only deactivated.
	/// </summary>
	void ButtonEventUp (Vector2 Pos) {

       
        // The coin video button needs no press flag and no other state; any release over it while
        // it is active asks for a rewarded coin video.
        if (VideoBTNs[0].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && VideoBTNs[0].gameObject.activeSelf)
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
        }

		// VideoBTNs[1] gives press feedback here but starts nothing itself.
		if(VideoBTNs[1].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && VideoBTNs[1].gameObject.activeSelf)
        {
            iTween.PunchScale(VideoBTNs[1].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
        }

        // One release on the share button calls Share and immediately stores UnLckDino2 as "true",
        // then hides the offers and redraws the lock. The else-if chain lets at most one of
        // buttons 2 to 5 act per release.
        if (VideoBTNs[2].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && VideoBTNs[2].gameObject.activeSelf && PlayerPrefs.GetString(MyGameprefs.UnLckDino2) == "false")
        {
            print("FACEBOOK SHARE");
            iTween.PunchScale(VideoBTNs[2].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
			Sound_Button.GetComponent<AudioSource>().Play();
            FacebookHandler.Instance.Share();
            PlayerPrefs.SetString(MyGameprefs.UnLckDino2, "true");
            VideoCount.text = "";
            VideoBTNs[2].enabled = false;
            VideoBTNs[2].gameObject.SetActive(false);
            VideoBTNs[1].gameObject.SetActive(false);
            VideoBTNs[1].enabled = false;
            CoinsToBuy.SetActive(false);
            DinoSelection(); 
        }
        else if (VideoBTNs[3].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && VideoBTNs[3].gameObject.activeSelf && PlayerPrefs.GetInt("WatchVideoTo5") > 0)
        {
            iTween.PunchScale(VideoBTNs[3].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            dinosaurCurrentIndex = 3;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
        }
        else if (VideoBTNs[4].gameObject.activeSelf && VideoBTNs[4].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)
            && PlayerPrefs.GetInt("WatchVideoTo7") > 0)
        {
            iTween.PunchScale(VideoBTNs[4].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            dinosaurCurrentIndex = 4;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
        }
        else if (VideoBTNs[5].GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition) && VideoBTNs[5].gameObject.activeSelf && PlayerPrefs.GetInt("WatchVideoTo10") > 0)
        {
            iTween.PunchScale(VideoBTNs[5].gameObject, iTween.Hash("x", -0.01, "y", -0.01));
            Sound_Button.GetComponent<AudioSource>().Play();
            dinosaurCurrentIndex = 5;
            AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
        }
		// Play sets GameMode 2, so a later theme choice leads to a level grid instead of straight
		// to dinosaur selection. The theme page is invoked after 1 second while MenuOut is still
		// running.
		if (Btn_Play.GetScreenRect().Contains(Pos) && Is_Btn_Play==true && canclick==true) {
			MenuOut();
            PlayerPrefs.SetInt(MyGameprefs.GameMode,2);
			Invoke("SelectThemeIN",1f);
		}
		if (Btn_Set.GetScreenRect().Contains(Pos) && Is_Btn_Set==true && canclick==true) {
            print("Settings Clicked");
			MenuOut();
			Invoke("SetIn",1f);
		}
		if (Btn_Store.GetScreenRect().Contains(Pos) && Is_Btn_Store==true && canclick==true) {
			MenuOut();
			Invoke("StoreIn",1f);
		}
		if (Btn_Gift.GetScreenRect().Contains(Pos) && Is_Btn_Gift==true && canclick==true) {
			MenuOut();
			Invoke("GiftIn",1f);
		}
		// These flags and colours are reset after every release, hit or miss, so a press that
		// slides off its button and is released elsewhere fires nothing.
		Btn_Play.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Play=false;
		Btn_Set.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Set=false;
		
		Btn_Store.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Store=false;

		// Settings exit: SetOut starts the slide-out and MenuIn follows 0.9 seconds later.
		if (Btn_Home_Set.GetScreenRect().Contains(Pos) && Is_Btn_Home_Set==true && canclick==true) {
			SetOut ();
			Invoke("MenuIn",0.9f);
			Is_Btn_Home_Set=false;
		}
		if (Back_Settings.GetScreenRect().Contains(Pos) && Is_Btn_Home_Set==true && canclick==true) {
			SetOut ();
			Invoke("MenuIn",0.9f);
			Is_Btn_Home_Set=false;
		}


        // MenuIn is queued before StoreOut starts; the 1 second delay still places it after most
        // of the slide-out.
        if (Btn_Home_Store.GetScreenRect().Contains(Pos) && Is_Btn_Home_Store == true && canclick == true)
        {
            Invoke("MenuIn", 1f);
            StoreOut();
            Is_Btn_Home_Store = false;
        }

        if (Gift_BackBTn.GetScreenRect().Contains(Pos) && Is_Btn_GiftBack==true && canclick==true) {
			Invoke("MenuIn",1.1f);
			GiftOut();
			Is_Btn_GiftBack=false;
		}

		// Arcade stores GameMode 1 and Missions stores GameMode 2. Both open the theme page at
		// once, with no delay.
		if (Btn_Arcade_SM.GetScreenRect().Contains(Pos) && Is_Btn_Arcade_SM==true && canclick==true) {
           
            PlayerPrefs.SetInt(MyGameprefs.GameMode,1);
			SelectModeOut();
			SelectThemeIN();
		}
		if (Btn_Missions_SM.GetScreenRect().Contains(Pos) && Is_Btn_Missions_SM==true && canclick==true) {
		
			PlayerPrefs.SetInt(MyGameprefs.GameMode,2);
			SelectModeOut();
			SelectThemeIN();
		}
		if (Btn_Home_SM.GetScreenRect().Contains(Pos) && Is_Btn_Home_SM==true && canclick==true) {
			SelectModeOut();
			MenuIn();
			print("Am Here");
		}
		Btn_Arcade_SM.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Arcade_SM=false;
		Btn_Missions_SM.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Missions_SM=false;
        Btn_Home_SM.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Home_SM=false;

		// After the theme is stored, mode 1 goes straight to dinosaur selection and any other mode
		// opens the level grid. The button path opens the grid immediately, while the panel paths
		// below delay it by 1 and 0.8 seconds.
		if (Btn_City_ST.GetScreenRect().Contains(Pos) && Is_Btn_City_ST==true && canclick==true) {
			PlayerPrefs.SetInt(MyGameprefs.GameTheme,1);
			if(PlayerPrefs.GetInt(MyGameprefs.GameMode)==1)
			{
				SelectThemeOUT();
				DinoSelIn();
			}
			else
			{
				print("Calling");
				SelectLevelCIn();
				SelectThemeOUT();
			}
		}
		if (Btn_Forest_ST.GetScreenRect().Contains(Pos) && Is_Btn_Forest_ST==true && canclick==true) {
			PlayerPrefs.SetInt(MyGameprefs.GameTheme,2);
			if(PlayerPrefs.GetInt(MyGameprefs.GameMode)==1)
			{
				SelectThemeOUT();
				DinoSelIn();
			}
			else
			{
				print("here");
				SelectLevelIn();
				SelectThemeOUT();
			}
		}
		if (Panel_City_ST.GetScreenRect().Contains(Pos) && Is_Panel_City_ST==true && canclick==true) {
			PlayerPrefs.SetInt(MyGameprefs.GameTheme,1);
			if(PlayerPrefs.GetInt(MyGameprefs.GameMode)==1)
			{
				SelectThemeOUT();
				DinoSelIn();
			}
			else
			{
				print("Calling");
				Invoke("SelectLevelCIn",1f);
				SelectThemeOUT();
			}
		}
		if (Panel_Forest_ST.GetScreenRect().Contains(Pos) && Is_Panel_Forest_ST==true && canclick==true) {
			PlayerPrefs.SetInt(MyGameprefs.GameTheme,2);
			if(PlayerPrefs.GetInt(MyGameprefs.GameMode)==1)
			{
				SelectThemeOUT();
				DinoSelIn();
			}
			else
			{
				print("here");
				Invoke("SelectLevelIn",0.8f);
				SelectThemeOUT();
			}
		}
		if (Btn_Home_ST.GetScreenRect().Contains(Pos) && Is_Btn_Home_ST==true && canclick==true) {
			SelectThemeOUT();
            Invoke("MenuIn", 0.9f);
		}
		if (Back_Themeselection.GetScreenRect().Contains(Pos) && Is_Btn_Home_ST==true && canclick==true) {
			SelectThemeOUT();
			Invoke("MenuIn",0.9f);
		}
		// Clears all theme-page flags after every release.
		Btn_Forest_ST.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Home_ST=false;
		Btn_Forest_ST.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_Forest_ST=false;
		Btn_City_ST.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
		Is_Btn_City_ST=false;
		Is_Panel_City_ST=false;
		Is_Panel_Forest_ST=false;
		
		// Leaving a level grid resets FromGame to "false", so a later reload of the scene starts
		// on the main menu rather than returning to this grid. The theme page follows after 1.2
		// seconds.
		if (Btn_Home_SL.GetScreenRect().Contains(Pos) && Is_Btn_Home_SL==true && canclick==true) {
			
			PlayerPrefs.SetString(MyGameprefs.FromGame,"false");
			Invoke("SelectThemeIN",1.2f);
			SelectLevelOut();
			Is_Btn_Home_SL=false;
		}
		if (SL_BackBTN.GetScreenRect().Contains(Pos) && Is_Btn_Home_SL==true && canclick==true) {
			
			PlayerPrefs.SetString(MyGameprefs.FromGame,"false");
			Invoke("SelectThemeIN",1.2f);
			SelectLevelOut();
			Is_Btn_Home_SL=false;
		}
		if (Btn_Home_SLC.GetScreenRect().Contains(Pos) && Is_Btn_Home_SLC==true && canclick==true) {
			SelectLevelCOut();
			Invoke("SelectThemeIN",1.2f);
			Is_Btn_Home_SLC=false;
		}
		if (SLC_BackBTN.GetScreenRect().Contains(Pos) && Is_Btn_Home_SLC==true && canclick==true) {
			SelectLevelCOut();
			Invoke("SelectThemeIN",1.2f);
			Is_Btn_Home_SLC=false;
		}
		// DinoSelOut runs now, and the theme page follows after 1.5 seconds, once its exits have
		// mostly finished.
		if (Btn_Home_DS.GetScreenRect().Contains(Pos) && Is_Btn_Home_DS==true && canclick==true) {
			DinoSelOut();
			Invoke("SelectThemeIN",1.5f);
			Is_Btn_Home_DS=false;
		}
	}

	
	/// <summary>
	/// The only place that sets canclick back to true. Page entry animations reach it through
	/// iTween's onComplete message sent to this.gameObject.
	/// </summary>
	void ClickOn()
	{
		canclick=true;
	}

	
	/// <summary>
	/// Brings in the main menu and its 3D set. Stagger: title at 0.2 seconds, Play at 0.7, the
	/// Mg/Set/Store row at 1.1, the side column at 1.5. ClickOn fires when Btn_Gift lands, about
	/// 1.85 seconds after the call.
	/// </summary>
	void MenuIn()
	{
		canclick=false;
		delay=0;
		Menu3DSet.SetActive(true);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(true);
		Gui_FullScreen.SetActive(true);
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (0), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(BlackPNG_Menu.gameObject,iTween.Hash("alpha", (0.35), "time",0.35,"delay", (delay),"easetype",iTween.EaseType.linear));
		
		
		delay+=0.2f;
		iTween.MoveTo(Ttl_Dino.gameObject,iTween.Hash("x", (0.46f),"y", (0.43f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.5f;
		iTween.MoveTo(Btn_Play.gameObject,iTween.Hash("x", (0.58f),"y", (0.25f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.4f;
		iTween.MoveTo(Btn_Mg.gameObject,iTween.Hash("x", (0.5),"y", (0.1),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Set.gameObject,iTween.Hash("x", (0.635),"y", (0.1),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Store.gameObject,iTween.Hash("x", (0.77),"y", (0.1),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.4f;
		
		iTween.MoveTo(Btn_Achievement.gameObject,iTween.Hash("x", (0.02),"y", (0.69),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(Btn_Leaderboard.gameObject,iTween.Hash("x", (0.02),"y", (0.53),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(Btn_Gift.gameObject,iTween.Hash("x", (0.02),"y", (0.37),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo,"onComplete","ClickOn","onCompleteTarget",this.gameObject));
	}
	/// <summary>
	/// Slides the main menu out to x -2 or y ±2, starting at 0.1, 0.4, 0.7 and 0.9 seconds, so it
	/// ends about 1.25 seconds in. It never calls ClickOn; canclick stays false until the next
	/// page's entry completes.
	/// </summary>
	void MenuOut()
	{
		canclick=false;
		delay=0.1f;
		
		iTween.MoveTo(Btn_Achievement.gameObject,iTween.Hash("x", (-2),"y", (0.69),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Leaderboard.gameObject,iTween.Hash("x", (-2),"y", (0.53),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Gift.gameObject,iTween.Hash("x", (-2),"y", (0.37),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.3f;
		iTween.MoveTo(Btn_Mg.gameObject,iTween.Hash("x", (0.5),"y", (-2),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Set.gameObject,iTween.Hash("x", (0.635),"y", (-2),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Store.gameObject,iTween.Hash("x", (0.77),"y", (-2),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.3f;
		iTween.MoveTo(Btn_Play.gameObject,iTween.Hash("x", (0.58f),"y", (-2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));

		delay+=0.2f;
		iTween.MoveTo(Ttl_Dino.gameObject,iTween.Hash("x", (0.46f),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.FadeTo(BlackPNG_Menu.gameObject,iTween.Hash("alpha", (0.35), "time",0.5,"delay", (0),"easetype",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Popup and Logo are first snapped back on-screen, because SetBtnsAnimOut parked them at y 2.
	/// Stagger: popup 0.1 seconds, strip 0.3, title 0.4, logo 0.75, buttons 1.2. ClickOn follows at
	/// about 1.55 seconds.
	/// </summary>
	void SetIn()
	{
		canclick=false;
		Popup.transform.position=new Vector3(0.15f,0.16f,0);
		Logo.transform.position=new Vector3(0.35f,0.35f,1);
		Gui_FullScreen.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		BG_Quad.SetActive(false);
		Menu3DSet.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		delay=0.1f;
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (0.5), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(Popup.gameObject,iTween.Hash("alpha", (1), "time",0.35,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		iTween.MoveTo(Upperstrip_Settings.gameObject,iTween.Hash("x", (0),"y", (0.86f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.1f;
		iTween.MoveTo(Ttl_Set.gameObject,iTween.Hash("x", (0.3f),"y", (0.73f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.4f;
		
		iTween.FadeTo(Logo.gameObject,iTween.Hash("alpha", (1), "time",0.5,"delay", (0.75),"easetype",iTween.EaseType.linear));
		delay+=0.4f;
		
		iTween.MoveTo(Btn_Mg_Set.gameObject,iTween.Hash("x", (0.441f),"y", (0.08f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Home_Set.gameObject,iTween.Hash("x", (0.31f),"y", (0.08f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Sound.gameObject,iTween.Hash("x", (0.57f),"y", (0.08f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(Back_Settings.gameObject,iTween.Hash("x", (0.03),"y", (0.87f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear,"onComplete","ClickOn","onCompleteTarget",this.gameObject));
	}
	/// <summary>
	/// Buttons leave at once; logo and title at 0.3 seconds; popup, strip and Back at 0.6.
	/// SetBtnsAnimOut parks Popup and Logo at y 2 after 0.5 seconds.
	/// </summary>
	void SetOut()
	{
		canclick=false;
		delay=0;
		
		iTween.MoveTo(Btn_Mg_Set.gameObject,iTween.Hash("x", (0.441f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Home_Set.gameObject,iTween.Hash("x", (0.31f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Sound.gameObject,iTween.Hash("x", (0.57f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.3f;
		
		
		
		
		iTween.FadeTo(Logo.gameObject,iTween.Hash("alpha", (0), "time",0.35,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Ttl_Set.gameObject,iTween.Hash("x", (0.3f),"y", (2f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.3f;
		iTween.FadeTo(Popup.gameObject,iTween.Hash("alpha", (0), "time",0.35,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Upperstrip_Settings.gameObject,iTween.Hash("x", (0),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Back_Settings.gameObject,iTween.Hash("x", (0.03),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		Invoke("SetBtnsAnimOut",0.5f);
	}
	
	void SetBtnsAnimOut()
	{
		Popup.transform.position=new Vector3(0.15f,2,0);
		Logo.transform.position=new Vector3(0.35f,2,1);
	}
	
	/// <summary>
	/// Hides the 3D menu and fades the gift elements to alpha 0.5 at 0.2-second steps. ClickOn
	/// follows when Gift_BackBTn lands, about 1.5 seconds in.
	/// </summary>
	void GiftIn()
	{
		canclick=false;
		delay=0;
		Menu3DSet.SetActive(false);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (0.5), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		iTween.FadeTo(Gift_Popup.gameObject,iTween.Hash("alpha", (0.5), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Gift_Upperstrip.gameObject,iTween.Hash("x", (0f),"y", (0.86f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.2f;
		iTween.FadeTo(Gift_Facebook.gameObject,iTween.Hash("alpha", (0.5), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Youtube.gameObject,iTween.Hash("alpha", (0.5), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Instagram.gameObject,iTween.Hash("alpha", (0.5), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Download.gameObject,iTween.Hash("alpha", (0.5), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		iTween.MoveTo(Gift_BackBTn.gameObject,iTween.Hash("x", (0.03f),"y", (0.87f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo,"onComplete","ClickOn","onCompleteTarget",this.gameObject));
	}
	
	/// <summary>
	/// Reverse fades starting at 0.2 seconds, with the back button, popup and strip leaving at 1.0
	/// second. The caller invokes MenuIn at 1.1 seconds.
	/// </summary>
	void GiftOut()
	{
		canclick=false;
		delay=0;
		
		delay+=0.2f;
		iTween.FadeTo(Gift_Facebook.gameObject,iTween.Hash("alpha", (0), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Youtube.gameObject,iTween.Hash("alpha", (0), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Instagram.gameObject,iTween.Hash("alpha", (0), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		
		iTween.FadeTo(Gift_Download.gameObject,iTween.Hash("alpha", (0), "time",0.3f,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.2f;
		iTween.MoveTo(Gift_BackBTn.gameObject,iTween.Hash("x", (0.03f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.FadeTo(Gift_Popup.gameObject,iTween.Hash("alpha",(0),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Gift_Upperstrip.gameObject,iTween.Hash("x", (0f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Title at 0 seconds, strip at 0.2, panels at 0.4, buy and Home buttons at 0.9. ClickOn
	/// follows when Btn_Home_Store lands, about 1.2 seconds in.
	/// </summary>
	void StoreIn()
	{
		canclick=false;
		delay=0;
		Menu3DSet.SetActive(false);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (0.5), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Ttl_Store.gameObject,iTween.Hash("x", (0.3f),"y", (0.69f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.2f;
		iTween.MoveTo(UpperStrip.gameObject,iTween.Hash("x", (0f),"y", (0.86f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.2f;
		
		iTween.MoveTo(Panel1_Store.gameObject,iTween.Hash("x", (0.1f),"y", (0.26f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel2_Store.gameObject,iTween.Hash("x", (0.37f),"y", (0.26f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel3_Store.gameObject,iTween.Hash("x", (0.64f),"y", (0.26f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.5f;
		iTween.MoveTo(Btn_Buy1_Store.gameObject,iTween.Hash("x", (0.165f),"y", (0.20f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Buy2_Store.gameObject,iTween.Hash("x", (0.435f),"y", (0.20f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Buy3_Store.gameObject,iTween.Hash("x", (0.71f),"y", (0.20f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		iTween.MoveTo(Btn_Home_Store.gameObject,iTween.Hash("x", (0.03f),"y", (0.87f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo,"onComplete","ClickOn","onCompleteTarget",this.gameObject));
	}
	/// <summary>
	/// Buy buttons leave at 0.1 seconds, panels at 0.5, strip and Home at 0.8, title at 1.0.
	/// </summary>
	void StoreOut()
	{
		canclick=false;
		delay=0.1f;
		
		iTween.MoveTo(Btn_Buy1_Store.gameObject,iTween.Hash("x", (0.165f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Buy2_Store.gameObject,iTween.Hash("x", (0.435f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Buy3_Store.gameObject,iTween.Hash("x", (0.71f),"y", (-2),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.4f;
		
		iTween.MoveTo(Panel1_Store.gameObject,iTween.Hash("x", (0.1f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel2_Store.gameObject,iTween.Hash("x", (0.37f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel3_Store.gameObject,iTween.Hash("x", (0.64f),"y", (-2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.3f;
		iTween.MoveTo(UpperStrip.gameObject,iTween.Hash("x", (0f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Home_Store.gameObject,iTween.Hash("x", (0.02f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.2f;
		iTween.MoveTo(Ttl_Store.gameObject,iTween.Hash("x", (0.3f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Only one axis is given per move, so the other axis keeps its current value. This entry
	/// neither clears canclick nor schedules ClickOn.
	/// </summary>
	void SelectModeIN()
	{
		iTween.MoveTo(Ttl_SM.gameObject,iTween.Hash("y", (0.8),"time",0.5f,"islocal",true,"delay", (0.2),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Arcade_SM.gameObject,iTween.Hash("x", (0.73),"time",0.5f,"islocal",true,"delay", (0.4),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Missions_SM.gameObject,iTween.Hash("x", (0.73),"time",0.5f,"islocal",true,"delay", (0.5),"easetype",iTween.EaseType.linear));
	}

	void SMBtnsAnimIn()
	{
	}
	
	/// <summary>
	/// Slides the mode page out with no delays. A zero-delay Invoke runs SMBtnsAnimOut on the next
	/// invoke pass rather than inside this call.
	/// </summary>
	void SelectModeOut()
	{
		iTween.MoveTo(Ttl_SM.gameObject,iTween.Hash("y", (1.5),"time",0.5f,"islocal",true,"delay", (0),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Arcade_SM.gameObject,iTween.Hash("x", (1.5),"time",0.5f,"islocal",true,"delay", (0),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Missions_SM.gameObject,iTween.Hash("x", (1.5),"time",0.5f,"islocal",true,"delay", (0),"easetype",iTween.EaseType.linear));
		Invoke("SMBtnsAnimOut", 0f);
	}
	
	void SMBtnsAnimOut()
	{
	}
	
	/// <summary>
	/// Opens the theme page with the background layer fully opaque. Title at 0.1 seconds, strip at
	/// 0.2, panels and buttons at 0.6, Home/Mg/Back at 0.9. ClickOn follows about 1.25 seconds in.
	/// </summary>
	void SelectThemeIN()
	{
		canclick=false;
		audiosource.PlayOneShot(PageInSound);

		Menu3DSet.SetActive(false);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (1), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		delay=0.1f;
		
		iTween.MoveTo(Ttl_ST.gameObject,iTween.Hash("x", (0f),"y", (0.69f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.1f;
		iTween.MoveTo(UpperStrip_Themeselection.gameObject,iTween.Hash("x", (0f),"y", (0.86f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.4f;
		iTween.MoveTo(Panel_City_ST.gameObject,iTween.Hash("x", (0.235f),"y", (0.23f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel_Forest_ST.gameObject,iTween.Hash("x", (0.535f),"y", (0.23f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_City_ST.gameObject,iTween.Hash("x", (0.291f),"y", (0.25f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Forest_ST.gameObject,iTween.Hash("x", (0.592f),"y", (0.25f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.3f;
		iTween.MoveTo(Btn_Home_ST.gameObject,iTween.Hash("x", (0.39f),"y", (0.04f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_MG_ST.gameObject,iTween.Hash("x", (0.52f),"y", (0.04f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Back_Themeselection.gameObject,iTween.Hash("x", (0.03),"y", (0.87f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear,"onComplete","ClickOn","onCompleteTarget",this.gameObject));
	}
	
	/// <summary>
	/// Home/Mg leave at 0 seconds. The City panel and button exit left to x -2 and the Forest ones
	/// right to x 2 at 0.4 seconds; the strip and Back leave at 0.7, the title at 0.8.
	/// </summary>
	void SelectThemeOUT()
	{
		canclick=false;
		delay=0;
		iTween.MoveTo(Btn_Home_ST.gameObject,iTween.Hash("x", (0.39f),"y", (-2),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_MG_ST.gameObject,iTween.Hash("x", (0.52f),"y", (-2f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.4f;
		iTween.MoveTo(Panel_City_ST.gameObject,iTween.Hash("x", (-2f),"y", (0.23f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Panel_Forest_ST.gameObject,iTween.Hash("x", (2f),"y", (0.23f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_City_ST.gameObject,iTween.Hash("x", (-2f),"y", (0.25f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		iTween.MoveTo(Btn_Forest_ST.gameObject,iTween.Hash("x", (2f),"y", (0.25f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.3f;
		iTween.MoveTo(Back_Themeselection.gameObject,iTween.Hash("x", (0.03),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(UpperStrip_Themeselection.gameObject,iTween.Hash("x", (0f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		delay+=0.1f;
		iTween.MoveTo(Ttl_ST.gameObject,iTween.Hash("x", (0f),"y", (2f),"time",0.35f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
	}
	
	/// <summary>
	/// Opens the ten-button grid. Strip and title at 0 seconds, panels and path at 0.4, buttons at
	/// 1.6; ClickOn follows about 1.95 seconds in. The page-in sound plays before any movement.
	/// </summary>
	void SelectLevelIn()
	{
		canclick=false;
		audiosource.PlayOneShot(PageInSound);
		Menu3DSet.SetActive(false);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (1), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		delay=0;

		iTween.FadeTo(Ttl_SL.gameObject,iTween.Hash("alpha", (0.5), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(SL_UpperStrip.gameObject,iTween.Hash("x", (0f),"y", (0.86f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.4f;
		iTween.FadeTo(Panel_SL.gameObject,iTween.Hash("alpha", (0.5), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel1_SL.gameObject,iTween.Hash("alpha", (0.5), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel2_SL.gameObject,iTween.Hash("alpha", (0.5), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(PathnLevelObj.gameObject,iTween.Hash("x", (0),"time",0.3f,"islocal",true,"delay", (delay),"easetype",iTween.EaseType.linear));
		
		
		
		delay+=0.4f;
		delay+=0.8f;
		
		iTween.MoveTo(Btn_Mg_SL.gameObject,iTween.Hash("x", (0.53f),"y", (0.02f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_SL.gameObject,iTween.Hash("x", (0.36f),"y", (0.02f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(SL_BackBTN.gameObject,iTween.Hash("x", (0.03),"y", (0.87f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear,"onComplete","ClickOn","onCompleteTarget",this.gameObject));

        // Fades in and starts a looping ping-pong pulse on Btn_UA_Level only while the stored
        // UnLckLevels1 count is 10 or less. Once faded in past alpha 0.5, ButtonEventDown accepts
        // taps on it.
        if (PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) <= 10) {
            iTween.FadeTo(Btn_UA_Level.gameObject, iTween.Hash("alpha", (0.5), "time", 0.5, "delay", (0.7), "easetype", iTween.EaseType.linear));
            iTween.PunchScale(Btn_UA_Level.gameObject, iTween.Hash("x", 0.1, "y", 0.05, "time", 0.75, "delay", (1), "onupdate", "myupdatefunction", "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
        }
		// LevelScroll's flag is raised after half a second, once the path has slid in (its move
		// lasts 0.3 seconds).
		Invoke("ActiveScroll",0.5f);
	}
	void ActiveScroll()
	{
		LevelScroll.myScript.Is_LevelSel=true;
	}
	/// <summary>
	/// Panels fade over 1.5 seconds from 0 seconds; the path leaves at once. Home/Mg drop at 0.4
	/// seconds, and the unlock button, Back and strip go at 0.8. Scrolling is switched off after
	/// 0.2 seconds.
	/// </summary>
	void SelectLevelOut()
	{
		canclick=false;
		
		delay=0;
		
		iTween.FadeTo(Panel_SL.gameObject,iTween.Hash("alpha", (0), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel1_SL.gameObject,iTween.Hash("alpha", (0), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel2_SL.gameObject,iTween.Hash("alpha", (0), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(PathnLevelObj.gameObject,iTween.Hash("x", (20),"time",0.3f,"islocal",true,"delay", (delay),"easetype",iTween.EaseType.linear));
		delay+=0.4f;
		iTween.MoveTo(Btn_Mg_SL.gameObject,iTween.Hash("y", (-2),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_SL.gameObject,iTween.Hash("y", (-2),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		
		delay+=0.4f;
        // A zero-length fade to alpha 0 makes Btn_UA_Level fail the alpha check in ButtonEventDown
        // from that moment on.
        iTween.FadeTo(Btn_UA_Level.gameObject, iTween.Hash("alpha", (0), "time", (0), "delay", (delay), "easetype", iTween.EaseType.linear));
        iTween.MoveTo(SL_BackBTN.gameObject,iTween.Hash("x", (0.03),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(SL_UpperStrip.gameObject,iTween.Hash("x", (0f),"y", (2f),"time",0.3f,"delay",(delay),"easetype",iTween.EaseType.easeInOutExpo));
		
		delay+=0.1f;
		iTween.FadeTo(Ttl_SL.gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (0),"easetype",iTween.EaseType.linear));
		Invoke("DeActiveScroll",0.2f);
	}
	void DeActiveScroll()
	{
		LevelScroll.myScript.Is_LevelSel=false;
	}
	
	
	/// <summary>
	/// Opens the 25-button grid. Strip at 0 seconds, title at 0.5, Home/Mg at 1.3, panels and Back
	/// at 1.8; ClickOn follows about 2.15 seconds in. The path container moves at a fixed 0.5
	/// seconds, ahead of the panels.
	/// </summary>
	void SelectLevelCIn()
	{
		canclick=false;
		audiosource.PlayOneShot(PageInSound);
		Menu3DSet.SetActive(false);
		BG_Quad.SetActive(false);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (1), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		
		delay=0;
		iTween.MoveTo(SLC_UpperStrip.gameObject,iTween.Hash("x", (0),"y", (0.86f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		delay+=0.5f;
		iTween.FadeTo(Ttl_SLC.gameObject,iTween.Hash("alpha", (0.5), "time",1.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.8f;
		
		iTween.MoveTo(Btn_Mg_SLC.gameObject,iTween.Hash("x", (0.53f),"y", (0.02f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_SLC.gameObject,iTween.Hash("x", (0.36f),"y", (0.02f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.5f;
		iTween.FadeTo(Panel_SLC.gameObject,iTween.Hash("alpha", (0.5), "time",1,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel1_SLC.gameObject,iTween.Hash("alpha", (0.5), "time",1,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel2_SLC.gameObject,iTween.Hash("alpha", (0.5), "time",1,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(PathnLevelObj2.gameObject,iTween.Hash("x", (0),"time",0.3f,"islocal",true,"delay", (0.5),"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(SLC_BackBTN.gameObject,iTween.Hash("x", (0.03),"y", (0.87f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear,"onComplete","ClickOn","onCompleteTarget",this.gameObject));

        // The unlock-levels offer pulses while UnLckLevels1 is 24 or less, which is every count
        // short of the full 25.
        if (PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1) <= 24) {
            iTween.FadeTo(Btn_UA_Level.gameObject, iTween.Hash("alpha", (0.5), "time", 0.5, "delay", (0.7), "easetype", iTween.EaseType.linear));
            iTween.PunchScale(Btn_UA_Level.gameObject, iTween.Hash("x", 0.1, "y", 0.05, "time", 0.75, "delay", (1), "onupdate", "myupdatefunction", "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
        }
        Invoke("ActiveScroll2",0.5f);
	}
	
	void ActiveScroll2()
	{
		LevelScroll2.myScript.Is_LevelSel2=true;
	}
	
	
	/// <summary>
	/// Panels and path leave at 0.3 seconds, buttons and the unlock offer at 0.6, strip and Back at
	/// 0.9, title at 1.0. Scrolling for this grid is switched off on the next invoke pass.
	/// </summary>
	void SelectLevelCOut()
	{
		canclick=false;
		delay=0;
		
		delay+=0.3f;
		iTween.FadeTo(Panel_SLC.gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel1_SLC.gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.FadeTo(CutLevel2_SLC.gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(PathnLevelObj2.gameObject,iTween.Hash("x", (1.5),"time",0.2f,"islocal",true,"delay", (delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.3f;
		iTween.MoveTo(Btn_Mg_SLC.gameObject,iTween.Hash("y", (-2),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_SLC.gameObject,iTween.Hash("y", (-2),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		iTween.FadeTo(Btn_UA_Level.gameObject, iTween.Hash("alpha", (0), "time", (0), "delay", (delay), "easetype", iTween.EaseType.linear));
		
		
		delay+=0.3f;
		iTween.MoveTo(SLC_UpperStrip.gameObject,iTween.Hash("x", (0),"y", (2f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(SLC_BackBTN.gameObject,iTween.Hash("x", (0.03),"y", (2f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		
		delay+=0.1f;
		iTween.FadeTo(Ttl_SLC.gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		Invoke("DeActiveScroll2",0f);
		print("asdads");
	}
	void DeActiveScroll2()
	{
		LevelScroll2.myScript.Is_LevelSel2=false;
	}
	
	/// <summary>
	/// Stops the ease toward the dinosaur pose and cancels the CamMoveFalse calls that Update
	/// queued, then sets the ease back to Pos_AtMenu. UI leaves over about 1.5 seconds. All unlock
	/// offers, the count text and CoinsToBuy are hidden at once.
	/// </summary>
	void DinoSelOut()
	{
		canclick=false;
		Is_MoveToDs=false;
		CancelInvoke("CamMoveFalse");
		Is_MoveToMenu=true;
		delay=0;
		for (int i=0; i <= 4; i++) {
			iTween.FadeTo(DinoDetails[i].gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (delay),"easetype",iTween.EaseType.linear));
		}
		Invoke("TurnoffDummyDino",0.1f);
		// Clears the single unlock-message slot, so a locked dinosaur's text does not stay on
		// screen after leaving.
		DinoUnLock_TexT[0].GetComponent<GUIText>().text="";

        delay += 0.4f;
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x", (2),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		// Btn_Back leaves immediately while Btn_Next waits 0.4 seconds; both go 2 units sideways
		// in local space.
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x", (-2),"time",0.5f,"islocal",true,"delay",(0),"easetype",iTween.EaseType.linear));
		
        delay+=0.4f;
        iTween.FadeTo(Btn_UA_Dino.gameObject, iTween.Hash("alpha", (0), "time", (0), "delay", (delay), "easetype", iTween.EaseType.linear));
		iTween.MoveTo(Btn_Play2.gameObject,iTween.Hash("x", (0.695f),"y", (-2f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(VideoBTNs[0].gameObject,iTween.Hash("x", (0.43f),"y", (-2f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));

        delay+=0.3f;
		iTween.MoveTo(DinoUpperStrip.gameObject,iTween.Hash("x", (0),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_DS.gameObject,iTween.Hash("x", (0.02),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
        delay+=0.3f;
		iTween.MoveTo(Ttl_DinioSel.gameObject,iTween.Hash("x", (0),"y", (2f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));

        VideoBTNs[1].gameObject.SetActive(false);
        VideoBTNs[2].gameObject.SetActive(false);
        VideoBTNs[3].gameObject.SetActive(false);
        VideoBTNs[4].gameObject.SetActive(false);
        VideoBTNs[5].gameObject.SetActive(false);

        VideoBTNs[1].enabled = false;
        VideoBTNs[2].enabled = false;
        VideoBTNs[3].enabled = false;
        VideoBTNs[4].enabled = false;
        VideoBTNs[5].enabled = false;

        VideoCount.text = "";
        CoinsToBuy.SetActive(false);
	}
	
	/// <summary>
	/// Enters dinosaur selection on index 0. It counts the visit for the every-third popup, shows
	/// the first model and its details, and starts the camera ease toward Pos_AtDS. ClickOn follows
	/// when VideoBTNs[0] lands, about 1.6 seconds in.
	/// </summary>
	void DinoSelIn()
	{
		canclick=false;
		audiosource.PlayOneShot(UpgradePageSound);
		Menu3DSet.SetActive(false);
		iTween.FadeTo(BG_Layer.gameObject,iTween.Hash("alpha", (0f), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
		BG_Quad.SetActive(true);
		Menu_DummyDinosaur.SetActive(false);
		Gui_FullScreen.SetActive(false);
		
		iTween.FadeTo(BG_Layer1.gameObject,iTween.Hash("alpha", (0.5f), "time",0.2f,"delay", (0f),"easetype",iTween.EaseType.linear));
        // The counter is raised before DinoUnlockPopUp checks it. For example, the third entry
        // since the last reset shows the popup and resets the counter to 0.
        DinoUpgrade_Count ++;
        DinoUnlockPopUp();

        Invoke("TurnonDummyDino",0);
		// DinoCount returns to 0 on each entry, so the loop below activates Dinosaurs[0],
		// deactivates the others and fades details 0 in and the rest out.
		DinoCount=0;
		for (int i=0; i <= 4; i++)
		{
			if(i==DinoCount)
			{
				Dinosaurs[DinoCount].gameObject.SetActive(true);
            iTween.FadeTo(DinoDetails[i].gameObject,iTween.Hash("alpha", (1), "time",0.5,"delay", (0.3),"easetype",iTween.EaseType.linear));
			}
			else
			{
				Dinosaurs[i].gameObject.SetActive(false);
            iTween.FadeTo(DinoDetails[i].gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (0.3),"easetype",iTween.EaseType.linear));
			}
		}
		
		Is_MoveToDs=true;
		Is_MoveToMenu=false;
		delay=0.1f;
		iTween.MoveTo(Ttl_DinioSel.gameObject,iTween.Hash("x", (0),"y", (0.69f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.3f;
		iTween.MoveTo(DinoUpperStrip.gameObject,iTween.Hash("x", (0),"y", (0.86f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Home_DS.gameObject,iTween.Hash("x", (0.02),"y", (0.87f),"time",0.35f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		delay+=0.4f;
		iTween.MoveTo(Btn_Next.gameObject,iTween.Hash("x", (0.6f),"y", (0.3f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Btn_Back.gameObject,iTween.Hash("x", (0.05f),"y", (0.3f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
        iTween.FadeTo(DinoDetails[0].gameObject, iTween.Hash("alpha", (1), "time", 0.35, "delay", (delay), "easetype", iTween.EaseType.linear));

        // The unlock-all offer fades in and pulses while any of dinosaurs 2 to 5 is not stored as
        // "true".
        if (PlayerPrefs.GetString(MyGameprefs.UnLckDino2) != "true" || PlayerPrefs.GetString(MyGameprefs.UnLckDino3) != "true" || PlayerPrefs.GetString(MyGameprefs.UnLckDino4) != "true" || PlayerPrefs.GetString(MyGameprefs.UnLckDino5) != "true")
        {
            iTween.FadeTo(Btn_UA_Dino.gameObject, iTween.Hash("alpha", (0.5), "time", 0.5, "delay", (0.7), "easetype", iTween.EaseType.linear));
            iTween.PunchScale(Btn_UA_Dino.gameObject, iTween.Hash("x", 0.1, "y", 0.05, "time", 0.75, "delay", (1), "onupdate", "myupdatefunction", "easetype", iTween.EaseType.linear, "looptype", "pingpong"));
        }

        delay += 0.3f;
        iTween.MoveTo(Btn_Play2.gameObject,iTween.Hash("x", (0.695f),"y", (0.26f),"time",0.5f,"islocal",true,"delay",(delay),"easetype",iTween.EaseType.linear));
		
		iTween.MoveTo(VideoBTNs[0].gameObject, iTween.Hash("x", (0.43f), "y", (0.03f), "time", 0.5f, "islocal", true, "delay", (delay), "easetype", iTween.EaseType.linear, "onComplete", "ClickOn", "onCompleteTarget", this.gameObject));
        Invoke("DSBtnsAnimIn",0.5f);
		_lockSymbol.GetComponent<GUITexture>().enabled=false;
	}

    /// <summary>
    /// Shows the popup and its dark backdrop only when the visit counter reaches exactly 3. Setting
    /// Is_PopUp then routes presses to BtnEventDown until DinoUnlockPopUpClose clears it.
    /// </summary>
    void DinoUnlockPopUp()
    {
        if (DinoUpgrade_Count == 3)
        {
            DinoUpgrade_Count = 0;
            Page_DinoPopUp.gameObject.SetActive(true);
            BlackPng.gameObject.SetActive(true);
            Is_PopUp = true;
        }
    }
    /// <summary>
    /// Hides the popup and backdrop and returns presses to the page handlers.
    /// </summary>
    void DinoUnlockPopUpClose()
    {
        Page_DinoPopUp.gameObject.SetActive(false);
        BlackPng.gameObject.SetActive(false);
        Is_PopUp = false;
    }


    void DSBtnsAnimIn()
	{
	}
	
	/// <summary>
	/// Runs animfornextandback only once until isOneTime is reset. The lock symbol is hidden before
	/// the first step.
	/// </summary>
	void startAnimDinoSelection()
	{
		if (isOneTime == false)
        {
            _lockSymbol.GetComponent<GUITexture>().enabled = false;
            StartCoroutine(animfornextandback());
            isOneTime = true;
        }
    }
	
	/// <summary>
	/// Redraws the selection for DinoCount. It activates only the matching model, fades its details
	/// to 0.5 and the others to 0, and dims Next at index 4 and Back at index 0 to alpha 0.2. It
	/// then shows the lock symbol and disables Play2's texture for a dinosaur still stored as
	/// "false", and finally refreshes the unlock text.
	/// </summary>
	void DinoSelection()
	{
		for (int i=0; i <= 4; i++)
        {
			if(i==DinoCount)
			{
				Dinosaurs[DinoCount].gameObject.SetActive(true);
				iTween.FadeTo(DinoDetails[i].gameObject,iTween.Hash("alpha", (0.5), "time",0.5,"delay", (0.3),"easetype",iTween.EaseType.linear));
			}
			else
			{
				Dinosaurs[i].gameObject.SetActive(false);
			iTween.FadeTo(DinoDetails[i].gameObject,iTween.Hash("alpha", (0), "time",0.5,"delay", (0.3),"easetype",iTween.EaseType.linear));
			}
			
			if(DinoCount==4)
			{
				this.Btn_Next.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.2f);
			}
			else
			{
				this.Btn_Next.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
			}
			if(DinoCount==0)
			{
				this.Btn_Back.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.2f);
			}
			else
			{
				this.Btn_Back.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
			}
		}
		// Index 0 never shows a lock. For indices 1 to 4, only the exact value "false" counts as
		// locked; Play2's press handler separately requires "true" before loading.
		if(DinoCount==0)
		{
			_lockSymbol.GetComponent<GUITexture>().enabled=false;
			Btn_Play2.GetComponent<GUITexture>().enabled=true;
			CheckDinoLocks();
		}
		if(DinoCount==1)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				Btn_Play2.GetComponent<GUITexture>().enabled=false;
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				Btn_Play2.GetComponent<GUITexture>().enabled=true;
			}
			CheckDinoLocks();
		}
		if(DinoCount==2)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				Btn_Play2.GetComponent<GUITexture>().enabled=false;
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				Btn_Play2.GetComponent<GUITexture>().enabled=true;
			}
			CheckDinoLocks();
		}
		if(DinoCount==3)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino4)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				Btn_Play2.GetComponent<GUITexture>().enabled=false;
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				Btn_Play2.GetComponent<GUITexture>().enabled=true;
			}
			CheckDinoLocks();
		}
		if(DinoCount==4)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino5)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				Btn_Play2.GetComponent<GUITexture>().enabled=false;
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				Btn_Play2.GetComponent<GUITexture>().enabled=true;
			}
			CheckDinoLocks();
		}
	}
	
	/// <summary>
	/// Same model swap and Next/Back dimming as DinoSelection, without detail fades or Play2
	/// toggling. The settings Home press uses it to refresh the models before leaving settings.
	/// </summary>
	void DinoSelection1()
	{
		for (int i=0; i <= 4; i++) {
			if(i==DinoCount)
			{
				Dinosaurs[DinoCount].gameObject.SetActive(true);
				
			}
			else
			{
				Dinosaurs[i].gameObject.SetActive(false);
				
			}
			if(DinoCount==4)
			{
				this.Btn_Next.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.2f);
			}
			else
			{
				this.Btn_Next.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
			}
			if(DinoCount==0)
			{
				this.Btn_Back.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.2f);
			}
			else
			{
				this.Btn_Back.GetComponent<GUITexture>().color=new Color(0.5f,0.5f,0.5f,0.5f);
			}
		}
		CheckDinoLocks();
		
	}
	
	/// <summary>
	/// Writes the unlock message for the dinosaur on screen into slot 0. For example, DinoCount 3
	/// with UnLckDino4 "false" shows DinoUnLock_String[2] and the lock symbol. Index 0 clears up to
	/// the first four text slots, guarding against a short array and missing entries.
	/// </summary>
	void CheckDinoLocks()
	{
		if(DinoCount==0)
		{
			_lockSymbol.GetComponent<GUITexture>().enabled=false;
			for (int i=0; i < 4; i++) {
				if(DinoUnLock_TexT.Length > i && DinoUnLock_TexT[i]!= null && DinoUnLock_TexT[i].GetComponent<GUIText>()!=null)
				DinoUnLock_TexT[i].GetComponent<GUIText>().text="";
			}
		}
		if(DinoCount==1)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino2)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				DinoUnLock_TexT[0].GetComponent<GUIText>().text=DinoUnLock_String[0];
				print("This is at Dino 2");
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				for (int i=0; i < 4; i++) {
					DinoUnLock_TexT[0].GetComponent<GUIText>().text="";
				}
			}
		}
		if(DinoCount==2)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino3)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				DinoUnLock_TexT[0].GetComponent<GUIText>().text=DinoUnLock_String[1];
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				for (int i=0; i < 4; i++) {
					DinoUnLock_TexT[0].GetComponent<GUIText>().text="";
				}
			}
		}
		if(DinoCount==3)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino4)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				DinoUnLock_TexT[0].GetComponent<GUIText>().text=DinoUnLock_String[2];
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				for (int i=0; i < 4; i++) {
					DinoUnLock_TexT[0].GetComponent<GUIText>().text="";
				}
			}
		}
		if(DinoCount==4)
		{
			if(PlayerPrefs.GetString(MyGameprefs.UnLckDino5)=="false")
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=true;
				DinoUnLock_TexT[0].GetComponent<GUIText>().text=DinoUnLock_String[3];
			}
			else
			{
				_lockSymbol.GetComponent<GUITexture>().enabled=false;
				for (int i=0; i < 4; i++) {
					DinoUnLock_TexT[0].GetComponent<GUIText>().text="";
				}
			}
		}
	}
	
	
	public void LoadStringFromLang()
	{
	}

	/// <summary>
	/// Called by DailyReward once the day's reward is paid: the menu comes in.
	/// </summary>
	public void DailyClaim()
	{
		MenuIn();
	}

    /// <summary>
    /// Reads the total from PlayerPrefs "Coins", using 0 when the key is absent, and formats it as
    /// "Coins : N ". The Unity object test skips the write when CoinsText is unassigned or
    /// destroyed.
    /// </summary>
    public void UpdateCoins()
    {
        if (CoinsText)
        {
            CoinsText.text = string.Format("Coins : {0} ", PlayerPrefs.GetInt ("Coins" ,0));
        }
    }

    /// <summary>
    /// Shows the given total directly, without reading PlayerPrefs or storing the value.
    /// </summary>
    public void UpdateCoins(int totalCoins)
    {
        if (CoinsText)
        {
            CoinsText.text = string.Format("Coins : {0} ", totalCoins);
        }
    }
}
