/*
 * Drives the dino selection screen. The static dino index picks one of ten characters, and
 * CheckCharacter redraws the model, name, details, stat pips and buttons from
 * PlayerProgress.gameData. Button presses arrive through CharacterSelectionActions. Buying a dino
 * or a stat level spends coins, saves through PlayGameServicesHandler and redraws the screen,
 * while dino 2 is unlocked by a share that Update polls for. Being static, ins, dino and
 * reachedupgrade are reachable from other code and keep their values across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CharacterSelection:MonoBehaviour {
	/// <summary>
	/// One-based index of the shown dino, from 1 to 10; every array lookup uses dino-1, so dino 3
	/// reads entry 2.
	/// </summary>
	public static int dino=1;//max dino no-10
	/// <summary>
	/// Gates the discount offer in Awake: it is reset to 1 once it reaches 4 or more, and the offer
	/// shows only while it is 1, after which Awake raises it to 2, so a later Awake in the same run
	/// skips the offer unless something sets it back.
	/// </summary>
	public static int reachedupgrade=1;

	public Image selectedimg;
	public GameObject characterholder;
	public GameObject[] charcters;
	public string[] characternames;

	//stats

	public int[,] charactervalues=new int[,] {
		{1,3,2,4},
		{2,2,3,4},
		{3,3,3,4},
		{1,3,2,4},
		{1,4,3,4},
		{1,4,4,5},
		{1,4,3,5},
		{1,5,4,4},
		{1,5,4,5},
		{1,5,4,6},

	};

	public int health;
	public int strength;
	public int power;
	public int speed;

	public Text dinotext;
	public GameObject healthobj;
	public GameObject strengthobj;
	public GameObject powerobj;
	public GameObject speedobj;

	public Text detailstext;
	public string[] details;
	public Text coinstext;

	//buys popup

	public GameObject buypopup;
	public Text titlepopup;
	private string titletext;
	/// <summary>
	/// Which stat CheckBuy raises: 1 health, 2 strength, 3 power, 4 speed.
	/// </summary>
	private int titleno=1;
	public Text totaltitletext;
	/// <summary>
	/// Coin cost of the next stat level, indexed by the current level: a stat at level 3 costs
	/// buyvalues[3]=450 to reach 4. The ten entries cover levels 0 to 9; at 10 CheckCharacter
	/// disables that stat's buy button.
	/// </summary>
	public int[] buyvalues={
		100,
		200,
		275,
		450,
		575,
		680,
		795,
		925,
		1050,
		1175};


	public GameObject[] buys;

	public GameObject shopanel;
	public GameObject unlockbutton;

	public int[] characters1={1,0,0,0,0,0,0,0,0,0};
	/// <summary>
	/// Coin price to unlock each dino, in dino-1 order; dino 2 is priced 0 because NextPage unlocks
	/// it by sharing instead.
	/// </summary>
	public int[] characterprices={0,0,10000,25000,50000,70000,90000,150000,200000,300000};
	public AudioClip buttonsound;

	public static CharacterSelection ins;
	public GameObject selectbutton;
	public Sprite fbimg;
	public Sprite greenimg;
    public GameObject left, right;

    public GameObject discountobj;
    public Text previousamount,newamount;

    bool sharedUnlockDone;
    /// <summary>
    /// The price captured by the last Buy1 to Buy4 action; CheckBuy charges requiredcoins, so
    /// Continue must follow one of those actions.
    /// </summary>
    int statLevel=0,requiredcoins;
    public GameObject nomoney;
	private void Awake() {
		ins=this;
		titletext=string.Empty;
		HidePopup();
        HideDiscount();
        if(reachedupgrade>=4) {
            reachedupgrade=1;
        }
        // The inspector array is replaced by characterholder's children, so child order decides
        // which model belongs to each dino index.
        charcters=new GameObject[characterholder.transform.childCount];
		for(int i=0;i<characterholder.transform.childCount;i++) {
			charcters[i]=characterholder.transform.GetChild(i).gameObject;
		}
		UpdateCoins();

		shopanel.SetActive(false);
        // discountshow is parsed as an integer, so it has to hold digits; the offer also needs the
        // Discount preference to be anything other than 1.
        if(int.Parse(AdsManager.Instance.discountshow)==1&&reachedupgrade==1&&PlayerPrefs.GetInt("Discount")!=1) {
           
            ShowDiscount();
            reachedupgrade++;
        }
    }
    void HideDiscount() {
        discountobj.SetActive(false);
    }
    void ShowDiscount() {
        discountobj.SetActive(true);
        // Both labels read price strings stored in PlayerPrefs under AdsManager product ids,
        // falling back to "Buy"; 17-1 is a zero-based index, so it reads entry 16.
        previousamount.text=PlayerPrefs.GetString(AdsManager.Instance.productIds[17-1].id,"Buy");
        newamount.text=PlayerPrefs.GetString(AdsManager.Instance.productIds[20-1].id,"Buy");
    }
    void HidePopup() {
		buypopup.SetActive(false);
	}
	void ShowPopup() {
		buypopup.SetActive(true);
	}
	public void UpdateCoins() {
		coinstext.text=PlayerProgress.gameData.coins.ToString();
	}
	// Use this for initialization
	void Start() {
        CheckCharacter();
    }

	/// <summary>
	/// Redraws the screen for the current dino. It first resets the controls to the unlocked look,
	/// then applies the saved stats, then overrides the buttons if the dino is locked, so each
	/// later step wins over the defaults.
	/// </summary>
	void CheckCharacter() {
		selectbutton.GetComponent<Image>().sprite=greenimg;
		selectbutton.transform.GetChild(1).gameObject.SetActive(false);
        selectbutton.transform.GetChild(2).gameObject.SetActive(false);
        unlockbutton.SetActive(true);
		selectbutton.transform.GetChild(0).gameObject.GetComponent<Text>().text="SELECT";
		buys[0].SetActive(true);
		buys[1].SetActive(true);
		buys[2].SetActive(true);
		buys[3].SetActive(true);
		for(int i=0;i<4;i++) {
			buys[i].GetComponent<Button>().enabled=true;
		}
		for(int i=0;i<charcters.Length;i++) {
			charcters[i].SetActive(false);
		}
		charcters[dino-1].gameObject.SetActive(true);
		dinotext.text=characternames[dino-1];
		detailstext.text=details[dino-1];
		// Each stat bar needs at least ten children; all ten are hidden, then the first N are
		// shown, so a stat must lie from 0 to 10. Health 4 shows children 0 to 3.
		for(int i=0;i<10;i++){
			healthobj.transform.GetChild(i).gameObject.SetActive(false);
			strengthobj.transform.GetChild(i).gameObject.SetActive(false);
			powerobj.transform.GetChild(i).gameObject.SetActive(false);
			speedobj.transform.GetChild(i).gameObject.SetActive(false);
		}

		health=PlayerProgress.gameData.allDinoDetails[dino-1].health;
		strength=PlayerProgress.gameData.allDinoDetails[dino-1].strength;
		power=PlayerProgress.gameData.allDinoDetails[dino-1].power;
		speed=PlayerProgress.gameData.allDinoDetails[dino-1].speed;
		// A disabled Button component takes no clicks, so a stat at 10 cannot open Buy1 to Buy4
		// with buyvalues[10].
		if(health==10) {
			buys[0].GetComponent<Button>().enabled=false;
		}
		if(strength==10) {
			buys[1].GetComponent<Button>().enabled=false;
		}
		if(power==10) {
			buys[2].GetComponent<Button>().enabled=false;
		}
		if(speed==10) {
			buys[3].GetComponent<Button>().enabled=false;
		}
		if(health==10&&strength==10&&power==10&&speed==10) {
			unlockbutton.SetActive(false);
		}else{
			unlockbutton.SetActive(true);
		}

		for(int i=0;i<health;i++){
			healthobj.transform.GetChild(i).gameObject.SetActive(true);
		}
		for(int i=0;i<strength;i++){
			strengthobj.transform.GetChild(i).gameObject.SetActive(true);
		}

		for(int i=0;i<power;i++){
			powerobj.transform.GetChild(i).gameObject.SetActive(true);
		}
		for(int i=0;i<speed;i++){
			speedobj.transform.GetChild(i).gameObject.SetActive(true);
		}

		// A locked dino hides stat buying and the unlock button; dino 2 shows the fb sprite with
		// no label, the others show their coin price in child 1 and BUY in child 0.
		if(PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus==0) {
			buys[0].SetActive(false);
			buys[1].SetActive(false);
			buys[2].SetActive(false);
			buys[3].SetActive(false);
			if(dino==2) {
				selectbutton.GetComponent<Image>().sprite=fbimg;
				selectbutton.transform.GetChild(1).gameObject.SetActive(false);
                selectbutton.transform.GetChild(2).gameObject.SetActive(false);
                selectbutton.transform.GetChild(0).gameObject.GetComponent<Text>().text="";
			}else{//for coins
				selectbutton.GetComponent<Image>().sprite=greenimg;
				selectbutton.transform.GetChild(1).gameObject.SetActive(true);
                selectbutton.transform.GetChild(2).gameObject.SetActive(true);
                selectbutton.transform.GetChild(1).gameObject.GetComponent<Text>().text=characterprices[dino-1].ToString();
				selectbutton.transform.GetChild(0).gameObject.GetComponent<Text>().text="BUY";
			}
			unlockbutton.SetActive(false);
		}
	}
	/// <summary>
	/// Unlocks the current dino for characterprices[dino-1] coins, then saves and redraws. Without
	/// enough coins it shows nomoney, which CloseMoney hides one second later through Invoke.
	/// </summary>
	public void BuyCharacter() {
		int amount=characterprices[dino-1];
		if(PlayerProgress.gameData.coins>=amount) {
			PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus=1;
			PlayerProgress.gameData.coins=PlayerProgress.gameData.coins-amount;
			PlayGameServicesHandler.Instance.SaveData();
			UpdateCoins();
			CheckCharacter();

		}else{
			HidePopup();
			nomoney.SetActive(true);
            Invoke("CloseMoney",1f);
		}
	}
    private void Update() {
        // Polls every frame for a completed share that unlocks dino 2. The sharedUnlockDone flag makes
        // this run at most once for each instance of the screen.
        if(dino==2&&(PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus==0)&&AdsManager.Instance.IsShared&&!sharedUnlockDone) {
            sharedUnlockDone=true;
            PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus=1;
            PlayGameServicesHandler.Instance.SaveData();
            CheckCharacter();
        }
    }
	/// <summary>
	/// Entry point for the screen's buttons, keyed by action string. Nothing happens while the shop
	/// panel is active in the hierarchy. Page and dino moves run 0.5 seconds later through Invoke
	/// by method name.
	/// </summary>
	public void CharacterSelectionActions(string action) {
		if(!shopanel.activeInHierarchy) {
			PlayButtonSound();
            if(action=="Left") {
                Invoke("Left",0.5f);
            }
            if(action=="Right") {
            	Invoke("Right",0.5f);
            }
            if(action=="Play") {
            	Invoke("NextPage",0.5f);
            }
            if(action=="Back") {
            	Invoke("PreviousPage",0.5f);
            }
            if(action=="Store") {
            	Invoke("StorePage",0.5f);
            }
            if(action=="Unlock") {
                print("unlock"+(dino-1));
                // The product number follows the dino: dino 3 requests 5+3=8.
                Purchaser.Instance.BuyProductID(5+dino);
            }
            // Buy1 to Buy4 open the popup for one stat and price its next level from buyvalues;
            // health at 2 gives a cost of 275.
            if(action=="Buy1") {
            	ShowPopup();
            	titletext="Health";
            	titlepopup.text=titletext;
            	titleno=1;
            	health=PlayerProgress.gameData.allDinoDetails[dino-1].health;
            	statLevel=health;
            	totaltitletext.text="Get more 10% for "+buyvalues[health]+" cash";
            	requiredcoins=buyvalues[health];
            }
            if(action=="Buy2") {
            	ShowPopup();
            	titletext="Strength";
            	titlepopup.text=titletext;
            	titleno=2;
            	strength=PlayerProgress.gameData.allDinoDetails[dino-1].strength;
            	statLevel=strength;
            	totaltitletext.text="Get more 10% for "+buyvalues[strength]+" cash";
            	requiredcoins=buyvalues[strength];
            }
            if(action=="Buy3") {
            	ShowPopup();
            	titletext="Power";
            	titlepopup.text=titletext;
            	titleno=3;
            	power=PlayerProgress.gameData.allDinoDetails[dino-1].power;
            	statLevel=power;
            	totaltitletext.text="Get more 10% for "+buyvalues[power]+" cash";
            	requiredcoins=buyvalues[power];
            }
            if(action=="Buy4") {
            	ShowPopup();
            	titletext="Speed";
            	titlepopup.text=titletext;
            	titleno=4;
            	// This branch reads power, not speed, while its cost and statLevel come from the
            	// speed field as set by CheckCharacter.
            	power=PlayerProgress.gameData.allDinoDetails[dino-1].power;
            	statLevel=speed;
            	totaltitletext.text="Get more 10% for "+buyvalues[speed]+" cash";
            	requiredcoins=buyvalues[speed];
            }
            if(action=="HidePopup") {
            	HidePopup();
            }
            if(action=="Continue") {
            	CheckBuy();
            }
            if(action=="Continue1") {
            	Purchaser.Instance.BuyProductID(19);
            }
            if(action=="HideDiscount") {
                HideDiscount();
            }
		}
	}
	/// <summary>
	/// Raises the stat chosen by titleno by one and charges requiredcoins, then saves, closes the
	/// popup and redraws. With too few coins nothing changes, and nomoney shows for a second, as in
	/// BuyCharacter.
	/// </summary>
	void CheckBuy() {
		if(PlayerProgress.gameData.coins>=requiredcoins) {
		    if(titleno==1) {
                print(PlayerProgress.gameData.allDinoDetails[dino-1].health);
            	PlayerProgress.gameData.allDinoDetails[dino-1].health=PlayerProgress.gameData.allDinoDetails[dino-1].health+1;
            }
            if(titleno==2) {
            	PlayerProgress.gameData.allDinoDetails[dino-1].strength=PlayerProgress.gameData.allDinoDetails[dino-1].strength+1;
            }
            if(titleno==3) {
            	PlayerProgress.gameData.allDinoDetails[dino-1].power=PlayerProgress.gameData.allDinoDetails[dino-1].power+1;
            }
            if(titleno==4) {
            	PlayerProgress.gameData.allDinoDetails[dino-1].speed=PlayerProgress.gameData.allDinoDetails[dino-1].speed+1;
            }
			PlayerProgress.gameData.coins=PlayerProgress.gameData.coins-requiredcoins;
			PlayGameServicesHandler.Instance.SaveData();
			UpdateCoins();
			HidePopup();
			CheckCharacter();

		}else{
			HidePopup();
			nomoney.SetActive(true);
            Invoke("CloseMoney",1f);
		}
	}
    void CloseMoney() {
        nomoney.SetActive(false);
    }
	/// <summary>
	/// Wraps from 1 to 10: dino 1 is set to 11, and the decrement leaves 10.
	/// </summary>
	void Left() {
		if(dino<=1) {
			dino=11;
		}
		dino--;
		CheckCharacter();
	}
	/// <summary>
	/// Wraps from 10 to 1: dino 10 is set to 0, and the increment gives 1.
	/// </summary>
	void Right() {
		if(dino>=10) {
			dino=0;
		}
		dino++;
		CheckCharacter();
	}
	/// <summary>
	/// On a locked dino 2, Play starts a share, which Update later turns into an unlock. On another
	/// locked dino it attempts the coin purchase. Only an unlocked dino loads the Loading scene.
	/// </summary>
	void NextPage() {
		print("play"+dino);
		print(PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus);
		//character not unlocked
		if(dino==2&&PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus==0) {
			print("need to share");
			FacebookHandler.Instance.Share();

		}else if(PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus==0) {
			print("buy");
			BuyCharacter();
		}else
		//character unlocked already
		if(PlayerProgress.gameData.allDinoDetails[dino-1].unlockStatus==1) {
			SceneManager.LoadScene("Loading");
		}
	}
	void PreviousPage() {
		SceneManager.LoadScene("LevelSelection");
	}
	void StorePage() {
		shopanel.SetActive(true);
		print("Store");
	}
	/// <summary>
	/// Sets all four stats of the current dino to 10 and saves; the redraw then disables every stat
	/// buy button and hides the unlock button.
	/// </summary>
	public void UnlockSuccess() {
		PlayerProgress.gameData.allDinoDetails[dino-1].health=10;
		PlayerProgress.gameData.allDinoDetails[dino-1].strength=10;
		PlayerProgress.gameData.allDinoDetails[dino-1].power=10;
		PlayerProgress.gameData.allDinoDetails[dino-1].speed=10;
		PlayGameServicesHandler.Instance.SaveData();
		CheckCharacter();
	}
	void PlayButtonSound() {
		GetComponent<AudioSource>().clip=buttonsound;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Marks every dino in saved data as unlocked and saves, with no redraw, so the screen shows
	/// the change at the next CheckCharacter.
	/// </summary>
	public void UnlockAllDinos() {
		print("unlockalldinos");
		for(int i=0;i<PlayerProgress.gameData.allDinoDetails.Length;i++) {
			PlayerProgress.gameData.allDinoDetails[i].unlockStatus=1;
		}
		PlayGameServicesHandler.Instance.SaveData();
	}
}
