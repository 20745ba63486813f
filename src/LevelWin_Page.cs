/*
 * Drives the level-complete screen. Each time the object is enabled, it resets delay and fills the
 * score texts. The total comes from PlayArea. The in-game score comes from DinoCollider in the
 * City_Theme scene and from DinoCollider_F otherwise. The navigation handlers set Time.timeScale
 * back to 1, store the target scene in Loading_RS.levelName and load the Loading scene, which
 * either reloads the current level or returns to Menu. The other handlers pass through to the ads,
 * sharing, subscribe and purchase singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelWin_Page : MonoBehaviour
{
   public static LevelWin_Page Instance;
	
	public GameObject Ttl_LC;
	public GameObject Panel_LC;
	public GameObject Stars3;
	public GameObject Btn_Retry_Lc;
	public GameObject Btn_Watch_Video;
	public GameObject Btn_Home_Lc;
	public GameObject Btn_Mg_LC;
	public GameObject Rays;
	public GameObject Ttl_LC_Glow;

	public Text Text_Score_Lc;
	public Text Text_Total_Lc;

	public bool isWatchVideoClicked = false;
	public Text shareText;
	public Text oldPriceText;
	public Text discountPriceText;

	public bool Is_Btn_Retry_Lc = true;
	public bool Is_Btn_Home_Lc = true;

    private float delay;

	private void Start ()
	{
		// Instance is set here in Start, not in Awake, so OnEnable runs before it on first
		// activation.
		Instance = this;		
	}

    void OnEnable()
    {
        delay = 0;

		Text_Total_Lc.text =  "Total Score: " + PlayArea.myScript.Text_Total_Lc.text;

        if(Application.loadedLevelName == "City_Theme")
        {
		    Text_Score_Lc.text = "Score: " + DinoCollider.myScript.Text_ScoreInGame.text;
        }
        else
        {
            Text_Score_Lc.text = "Score: " +  DinoCollider_F.myScript.Text_ScoreInGame.text;
        }
    }

		//-----------------------------------------------------    FUNCTIONS APEEND HERE

	public void Retry_Pressed ()
	{
		// timeScale is put back to 1 before leaving so the next scene does not start frozen or
		// slowed.
		Time.timeScale = 1;		
		Loading_RS.levelName = Application.loadedLevelName;
		Application.LoadLevel("Loading");		
	}

	public void Home_Pressed ()
	{
		Time.timeScale = 1;		
		PlayerPrefs.SetString(MyGameprefs.FromGame, "false");
		Loading_RS.levelName = "Menu";	
		Application.LoadLevel("Loading");		
	}

    public void Next_Pressed()
    {
		Time.timeScale = 1;
		if(Application.loadedLevelName == "City_Theme")
		{
			// At CurrentLevel 25 or above, Next returns to Menu without saving a new level. Below
			// that, it stores CurrentLevel + 1 and sets FromGame to "LC"; level 7, for example,
			// saves 8.
			if(CityTaskScript.myScript.CurrentLevel >= 25)
			{
				Loading_RS.levelName = "Menu";	
				Application.LoadLevel("Loading");		
			}
            else
            {
				PlayerPrefs.SetString(MyGameprefs.FromGame, "LC");
                PlayerPrefs.SetInt(MyGameprefs.Current1Level, CityTaskScript.myScript.CurrentLevel + 1);

                Loading_RS.levelName = "Menu";	
                Application.LoadLevel("Loading");
            }
		}
		else
		{                
			// At CurrentLevel 10 or above, FromGame is cleared and the saved level is left
			// unchanged. Otherwise level 4, for example, saves 5.
			if(ForestTaskScript.myScript.CurrentLevel >= 10)
			{
                PlayerPrefs.SetString(MyGameprefs.FromGame, string.Empty);
				Loading_RS.levelName = "Menu";	
				Application.LoadLevel("Loading");		
			}
			else
			{
				PlayerPrefs.SetInt(MyGameprefs.Current2Level, ForestTaskScript.myScript.CurrentLevel + 1);                
                PlayerPrefs.SetString(MyGameprefs.FromGame, "LC");
				Loading_RS.levelName = "Menu";	
				Application.LoadLevel("Loading");
			}            
		}
    }

	public void ShareFB_Pressed()
	{
		FacebookHandler.Instance.Share();
	}

	public void YoutubeBtn_Pressed()
	{
		SocialButtonEvents.Instance.Subscribe();
	}

	public void WatchVidCoinsBtn_Pressed()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
	}

	public void BuyAll_Pressed()
	{
		Purchaser.Instance.BuyProductID(3);
	}
}
