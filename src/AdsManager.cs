/*
 * AdsManager is a singleton that lasts across scenes and turns purchases, promo codes, share and
 * rate prompts, rewarded videos and page changes into coin grants, unlock flags, ad calls and
 * analytics. Every coin change goes through AddCoins, which saves progress, raises CoinsAddedEvent
 * and refreshes whichever screens are open. Page changes enter through SetStatus, which picks an
 * interstitial or a video from the page number and a rotation flag, then reports the page to
 * CrashlyticsHandler and FirebaseAnalyticsHandler. Rewarded videos fall back through several
 * providers, and the reward is applied in VideoRewardSuccess from the type stored before the video
 * was shown. One-time flags are kept as PlayerPrefs keys, where only the key's presence matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Fabric.Answers;

/// <summary>
/// Members such as productIds, shareLevels, isUnityVideoOnTop, promoSuccessCode and adtoAdDelay are
/// not declared here, so they are inherited through ReadXML.
/// </summary>
public class AdsManager : ReadXML
{
    /// <summary>
    /// Subscribers receive the new coin total, not the amount added.
    /// </summary>
    public delegate void CoinsAdded(int total);
    public static event CoinsAdded CoinsAddedEvent;

    /// <summary>
    /// Cached by the Instance getter, which fills it only on first use.
    /// </summary>
    private static AdsManager _instance;

    /// <summary>
    /// The last page passed to SetStatus; RequestAd preloads an interstitial only while this is
    /// InGame.
    /// </summary>
    private ReachedPage currentPage;
    /// <summary>
    /// Written by ShowRewardedVideo and read once by VideoRewardSuccess, which resets it to None; a
    /// second video request before the reward arrives overwrites the first type.
    /// </summary>
    private RewardType currentRewardType;
    /// <summary>
    /// Set only by ShowAlertDialog and never reset, so AlertCallback acts on the most recent dialog
    /// opened through that method.
    /// </summary>
    private AlertType alertType;

    // Keeps tracks of other ads for every Show Interstitial call
    private string alternativeAdsString = string.Empty;//admob or others can be included
    /// <summary>
    /// Cleared when a video placement starts its cooldown and set again by MakeRequestAdAvailable
    /// after adtoAdDelay seconds.
    /// </summary>
    protected internal bool canRequestAd = true;
    /// <summary>
    /// Scratch counter for CheckAchievements, reset at the start of every call.
    /// </summary>
    private int unlockedDinos = 1;

    public static AdsManager Instance
    {
        get
        {
            // Found lazily; stays null while no AdsManager exists in the loaded scenes.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        // Kept across scene loads so its coroutines, Invoke calls and event subscription keep
        // running.
        DontDestroyOnLoad(this.gameObject);
        AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
    }

    /// <summary>
    /// Fallback when the AdMob video reports a load result. When isUnityVideoOnTop is set, Unity
    /// was already tried first in ShowRewardedVideo, so this goes straight to Vungle; otherwise it
    /// tries Unity and uses Vungle only if Unity does not show. A successful load changes nothing
    /// here.
    /// </summary>
    void AdmobVideoHandler(bool loaded)
    {
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else if (!UnityVideoHandler.Instance.ShowRewardedAd())
            {
                //Unity ad not issued, try some other ad
                VungleAdsHandler.Instance.ShowRewardAd();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Starts the inherited loader that fills the ad and product settings used below.
        StartCoroutine(LoadBaseXMLData());

        // The install ping repeats on every launch until a success has stored this key.
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
            StartCoroutine(IncreaseInstallCount());
    }

    /// <summary>
    /// Chooses the effect by the product's position in productIds: 0–5 are coin packs, 6–15 single
    /// dinos, 16 all dinos, 17 all levels, 18 ad removal and 19 premium, so that list's order must
    /// match. An unmatched id grants nothing but is still tracked and logged.
    /// </summary>
    public void PurchaseSuccess(string productId)
    {
        if (productId == productIds[0].id)
        {
            AddCoins(5000, true);
        }
        else if (productId == productIds[1].id)
        {
            AddCoins(25000, true);
        }
        else if (productId == productIds[2].id)
        {
            AddCoins(50000, true);
        }
        else if (productId == productIds[3].id)
        {
            AddCoins(100000, true);
        }
        else if (productId == productIds[4].id)
        {
            AddCoins(250000, true);
        }
        else if (productId == productIds[5].id)
        {
            AddCoins(500000, true);
        }
        else if (productId == productIds[6].id)//dino1
        {
            // No product data is passed on, so the single-dino branches differ only in which id
            // matched.
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[7].id)//dino2
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[8].id)//dino3
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[9].id)//dino4
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[10].id)//dino5
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[11].id)//dino6
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[12].id)//dino7
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[13].id)//dino8
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[14].id)//dino9
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[15].id)//dino10
        {
            CharacterSelection.ins.UnlockSuccess();
        }
        else if (productId == productIds[16].id)//all dinos
        {
            //unlock all dinos,.
            for (int i = 0; i < PlayerProgress.gameData.allDinoDetails.Length; i++)
            {
                // An unlockStatus of 1 marks a dino as unlocked, the same value CheckAchievements
                // tests.
                PlayerProgress.gameData.allDinoDetails[i].unlockStatus = 1;
            }
            // Progress is saved before the open screens are refreshed.
            PlayGameServicesHandler.Instance.SaveData();
            if (CharacterSelection.ins)
            {
                CharacterSelection.ins.UnlockAllDinos();
            }
        }
        else if (productId == productIds[17].id)//Unlock all levels
        {
            PlayerProgress.gameData.forestUnlockedLevels = 16;
            PlayGameServicesHandler.Instance.SaveData();
            if (LevelSelection.ins)
                LevelSelection.ins.UnlockAllLevels();
        }
        else if (productId == productIds[18].id)//Remove Ads
        {
            PurchasedNoAds();
        }
        else if (productId == productIds[19].id)//Premium. unlock all
        {
            for (int i = 0; i < PlayerProgress.gameData.allDinoDetails.Length; i++)
            {
                PlayerProgress.gameData.allDinoDetails[i].unlockStatus = 1;
            }
            PlayerProgress.gameData.forestUnlockedLevels = 16;
            PlayGameServicesHandler.Instance.SaveData();
            if (CharacterSelection.ins)
            {
                CharacterSelection.ins.UnlockAllDinos();
            }
            if (LevelSelection.ins)
                LevelSelection.ins.UnlockAllLevels();
            // Premium also sets the Discount flag in PlayerPrefs, beyond doing what the all-dinos
            // and all-levels branches do.
            PlayerPrefs.SetInt("Discount", 1);
        }

        // Runs for every product, after its effect has been applied.
        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Debug.Log("purchased successfully : " + productId);
    }

    void PurchasedNoAds()
    {
        // The stored value is never read; isPurchasedNoads checks only that the key exists.
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    bool isPurchasedNoads()
    {
        if (PlayerPrefs.HasKey("NoAdsRequired"))
            return true;
        return false;
    }

    /// <summary>
    /// Sends the app identifier to an install counter; on success it stores CountIncreasedOnInstall
    /// so Start stops repeating it, and on failure the next launch tries again.
    /// </summary>
    IEnumerator IncreaseInstallCount()
    {
        WWW www = new WWW("http://installs.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;

        if (www.error == null)
        {

            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");

        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    /// <summary>
    /// Adds the coins.
    /// </summary>
    /// <param name="addCoins">Add coins.</param>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        // A negative amount subtracts, and no lower bound is applied here. The new total is saved
        // before anyone is notified.
        PlayerProgress.gameData.coins += addCoins;
        PlayGameServicesHandler.Instance.SaveData();

        // The toast needs both the flag and a positive amount, so silent grants and deductions
        // show nothing.
        if (showToast && addCoins > 0)
            ShowToast(addCoins + " Cash added successfully");

        // The null check covers the case where nothing is subscribed.
        if (CoinsAddedEvent != null)
            CoinsAddedEvent(PlayerProgress.gameData.coins);

        // Each screen is refreshed only if its static ins reference is set, which means it is
        // currently loaded.
        if (CharacterSelection.ins)
            CharacterSelection.ins.UpdateCoins();
        if (LevelSelection.ins)
            LevelSelection.ins.UpdateCoins();
        if (GameHandler.ins)
            GameHandler.ins.UpdateReward();
        if (SettingsPage.ins)
            SettingsPage.ins.UpdateCoins();
        if (Shop.ins)
            Shop.ins.UpdateCoins();
    }

    #region AlertDialog

    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        // The choice arrives later through AlertCallback, which uses this stored type.
        alertType = currentAlert;
        if (string.IsNullOrEmpty(noButtonName))
            noButtonName = string.Empty;
        // The final false asks for the plain dialog without a text field.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        // The true flag asks for the variant with a text input; alertType is left unchanged.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }
    #endregion

    #region PromoCode

    public void ShowPromoPopup()
    {
        // The price shown is the localized string cached in PlayerPrefs under the first coin
        // pack's id, which is the 5000-cash pack in PurchaseSuccess.
        ShowDialogWithEdittext("Enter Promo Code to get 5000 Cash, worth " + PlayerPrefs.GetString(productIds[0].id), "Ok", "Cancel");
    }

    private void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        // The comparison ignores case, and an empty configured code rejects every entry.
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.ToLower().Equals(promoSuccessCode.ToLower()))
        {
            // Redeemed codes are joined in one string, each with a leading underscore. For
            // example, after "abc" is used the string is "_abc", so entering "ABC" again matches
            // and only the one-time toast appears.
            if (!PlayerPrefs.GetString("PromoSuccessCodes", string.Empty).Contains("_" + promoSuccessCode))
            {
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promoSuccessCode);
                PromoSuccess();
                ShowToast("Promo code applied successfully 5000 cash added");
            }
            else
            {
                ShowToast("Promo code is valid for one time");
            }
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    private void PromoSuccess()
    {
        // No toast is requested because PromoCallback shows its own message.
        AddCoins(5000);
    }

    #endregion

    /// <summary>
    /// Callback which pops when any dialog with interactive parameters appeared on the screen.
    /// Notifies developer about the state of the pressed button in dialog. It's parameter will contains
    /// the text written in the optional 'input text' field.
    /// In case of no optional region: Yes for properly button click and No for "Later" button state
    /// </summary>
    /// <param name="input">Input.</param>
    private void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        // Only exact lowercase "yes" triggers an action; any other input is ignored.
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    // The share bonus is granted separately, through ShareCallback, which
                    // FacebookHandler.Share invokes after a delay.
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {
            /// Do nothing
        }
    }

    #region Share

    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    public void ShowShareDialog(int currentLevel)
    {
        // Only the levels listed in shareLevels open the prompt; other levels do nothing.
        if (shareLevels.Contains(currentLevel))
        {
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    public void ShareCallback()
    {
        // The bonus is paid once; after that the SharedAlready key blocks it.
        if (!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    public bool IsShared { get { return (PlayerPrefs.HasKey("SharedAlready")); } }

    #endregion

    #region Rate

    public void ShowRateDialog()
    {
        // Once RatedAlready exists, the rate prompt is never offered again.
        if (!IsRated)
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
    }

    public void ShowRateDialog(int currentLevel)
    {
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    public void RateGame()
    {
        // Opens the store page for this app's identifier. The bonus is paid on opening, the first
        // time only, whether or not a rating is left.
        Application.OpenURL("market://details?id=" + Application.identifier);
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated { get { return (PlayerPrefs.HasKey("RatedAlready")); } }

    #endregion

    #region Toast

    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    #endregion

    #region MoreGames

    public void HandleMoreGamesDownload()
    {
        /// Check if installed
        if (isGameInstalled(currentPackageMoreGame))
        {
            /// Add Coins
            if (PlayerPrefs.HasKey(DOWNLOADED_GAMES))
                PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
            else
                PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
            // The reward comes from moreGamesPopupBundleIdsValues for the current package, and the
            // toast appears only when that value is positive.
            AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
            if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
                ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");

            MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
            // Clearing the package and texture after saving the '#'-separated downloaded list
            // stops the same install from paying twice.
            currentPackageMoreGame = string.Empty;
            moreGamesPopupTexture = null;
            StartCoroutine(SaveMoreGameDetails());
        }
    }

    #endregion

    #region RewardBasedVideo

    /// <summary>
    /// With isUnityVideoOnTop, the order is Unity (rewarded, or skippable when the type is None),
    /// then Vungle, then an AdMob request. Otherwise AdMob is requested first, and a failed load
    /// comes back through AdmobVideoHandler to try the others.
    /// </summary>
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;

        if (isUnityVideoOnTop)
        {
            if (type != RewardType.None ? !UnityVideoHandler.Instance.ShowRewardedAd() :
                !UnityVideoHandler.Instance.ShowSkippableAd())
            {
                if (!VungleAdsHandler.Instance.ShowRewardAd())
                {
                    AdmobHandler.Instance.RequestRewardBasedVideo();
                }
            }
        }
        else
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Success
    /// </summary>
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        // Applies the stored reward type once; None, used for placement videos, grants nothing.
        switch (currentRewardType)
        {
            case RewardType.None:
                break;
            case RewardType.Coins:
                AddCoins(500, true);
                break;
            case RewardType.Unlock:
                // In the menu, Unlock unlocks a dinosaur and the break skips the coin path; in a
                // level, it adds the level reward again and calls DoublleReward.
                if (MenuScript.myScript)
                {
                    MenuScript.myScript.UnlockDinosaurWatchVideo();
                    break;
                }
                AddCoins(GameHandler.ins.reward, true);
                GameHandler.ins.DoublleReward();
                break;
            case RewardType.WatchToResume:
                // Resuming guarantees at least 60 seconds: a timer at 12.5 becomes 60, while 75 is
                // left as it is.
                if (GameTimerHandler.myScript.mf_LevelCompleteTimer <= 60.0f)
                {
                    GameTimerHandler.myScript.mf_LevelCompleteTimer = 60;
                }

                // Clearing both fail flags lets the level continue instead of staying on the fail
                // page.
                GameTimerHandler.myScript.Is_LevelFail = false;
                GameTimerHandler.myScript.Is_FailPageShown = false;

                if (DinoCtrl_F.myScript)
                {
                    DinoCtrl_F.myScript.MakeIdle();
                }

                if (DinoController.myScript)
                {
                    DinoController.myScript.MakeIdle();
                }

                GameHandler.ins.lifeobj.SetActive(false);
                break;
        }
        // The reset stops a later success callback from paying the same reward again.
        currentRewardType = RewardType.None;
    }
    #endregion


    /// <summary>
    /// Sets the status with delay.
    /// </summary>
    /// <param name="page">Page.</param>
    /// <param name="delay">Delay.</param>
    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        // Waits the given seconds in a coroutine, then runs the same steps as the direct SetStatus
        // overload.
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    private IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }

    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        if (page == ReachedPage.Menu)
        {
            // Sign-in is started only on the first menu visit ever; the key then blocks it.
            if (!PlayerPrefs.HasKey("GameOpenedForFirstTime"))
            {
                PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
                PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
            }
        }

        currentPage = page;

        // The page's enum value is the placement number that ShowAds looks for in the placement
        // strings.
        ShowAds((int)page);

        if (canRequestAd) RequestAd();

        CrashlyticsHandler.TrackEvent(page, levelNum);

        // FireBase
        if (levelNum > 0)
        {
            // Firebase gets the level number only when it is positive; otherwise it logs just the
            // page name.
            FirebaseAnalyticsHandler.TrackEvent(levelNum, page.ToString());
        }
        else
            FirebaseAnalyticsHandler.TrackEvent(page.ToString());
    }

    public void ShowMoreGames()
    {
        // A value containing "com." is treated as one package and opens its store page; anything
        // else opens a publisher search.
        if (moreGamesPackage.Contains("com."))
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        else
            Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
    }

    #region Ads
    private void ShowAds(int num)
    {
        // After an ad-removal purchase, no placement shows anything.
        if (isPurchasedNoads()) return;

        // Placements are matched by substring within the placement strings.
        if (admobPlacementsInfo.Contains(num.ToString()) && otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            // When a placement is in both lists, the ads alternate. From empty, AdMob is tried and
            // the rotation moves to "others" only if an interstitial actually showed. The next
            // call, if not in cooldown, sets the rotation back to "admob", starts the cooldown and
            // plays a skippable video.
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                if (AdmobHandler.Instance.ShowIntersitial())
                {
                    alternativeAdsString = "others";
                }
            }
            else if (canRequestAd)
            {
                canRequestAd = false;
                alternativeAdsString = "admob";
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
        }
        else if (admobPlacementsInfo.Contains(num.ToString()))
        {
            // An AdMob-only placement shows whenever an interstitial is ready, with no cooldown.
            AdmobHandler.Instance.ShowIntersitial();
            /// Show AdMob Ads
        }
        else if (otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            // Video placements respect the same cooldown as the alternating case.
            if (canRequestAd)
            {
                canRequestAd = false;
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
            /// Show Other's Ads
        }
    }

    public IEnumerator MakeRequestAdAvailable()
    {
        // After the cooldown, requests are allowed again and an interstitial is preloaded if the
        // conditions in RequestAd hold.
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    private void RequestAd()
    {
        if (isPurchasedNoads()) return;

        // Preloads only during gameplay, and only when the rotation next points to AdMob.
        if (currentPage == ReachedPage.InGame)
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
        }
    }

    #endregion Ads

    private void OnApplicationPause(bool isPaused)
    {
        // Acts on resume only; the install flag is cleared either way, so each trip away from the
        // app is checked once.
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }

    #region Achievements

    // Call me when got connected
    public void CheckAchievements()
    {
        // The level count is the sum of two PlayerPrefs progress values; thresholds 4, 7, 9, 11
        // and 15 unlock achievements 0, 2, 4, 6 and 8.
        var lvl = PlayerPrefs.GetInt("Level") + PlayerPrefs.GetInt("Level1");
        if (lvl >= 4)
            UnlockAch(0);
        // Dinos at indices 1, 2, 4 and 6 map to achievements 1, 3, 5 and 7.
        if (PlayerProgress.gameData.allDinoDetails[1].unlockStatus == 1)
            UnlockAch(1);

        if (lvl >= 7)
            UnlockAch(2);
        if (PlayerProgress.gameData.allDinoDetails[2].unlockStatus == 1)
            UnlockAch(3);

        if (lvl >= 9)
            UnlockAch(4);
        if (PlayerProgress.gameData.allDinoDetails[4].unlockStatus == 1)
            UnlockAch(5);

        if (lvl >= 11)
            UnlockAch(6);
        if (PlayerProgress.gameData.allDinoDetails[6].unlockStatus == 1)
            UnlockAch(7);

        if (lvl >= 15)
            UnlockAch(8);

        // The count starts at 1 and adds one per unlocked entry, so nine unlocked entries reach 10
        // and unlock achievement 9.
        unlockedDinos = 1;
        for (int i = 0; i < PlayerProgress.gameData.allDinoDetails.Length; i++)
        {
            if (PlayerProgress.gameData.allDinoDetails[i].unlockStatus == 1)
                unlockedDinos++;
            if (unlockedDinos >= 10)
                UnlockAch(9);
        }
    }
    private void UnlockAch(int id)
    {
        // The id is an index into the inherited achievementIDs list.
        PlayGameServicesHandler.Instance.UnlockAchievement(Instance.achievementIDs[id]);
    }
    #endregion
}

/// <summary>
/// Static helpers send page and purchase events to Fabric Answers.
/// </summary>
public class CrashlyticsHandler : MonoBehaviour
{
    static Dictionary<string, object> customAttributes = new Dictionary<string, object>();

    public static void TrackEvent(ReachedPage page, int levelNum)
    {
        // The shared attribute dictionary is cleared on every call so that values from earlier
        // events do not carry over.
        customAttributes.Clear();
        switch (page)
        {
            case ReachedPage.Menu:
                customAttributes.Add("reached", true);
                Answers.LogCustom(page.ToString(), customAttributes);
                break;
            case ReachedPage.InGame:
                // Level 3 gives "Level_3InGame", "Level_3_Complete" or "Level_3_Fail"; pages not
                // listed log nothing.
                Answers.LogCustom("Level_" + levelNum + "InGame");
                break;
            case ReachedPage.LevelComplete:
                Answers.LogCustom("Level_" + levelNum + "_Complete");
                break;
            case ReachedPage.LevelFail:
                Answers.LogCustom("Level_" + levelNum + "_Fail");
                break;
        }
    }

    /// <summary>
    /// Call this after purchase has happened
    /// </summary>
    public static void TrackPurchaseEvent(string productId)
    {
        // Logs only products that Purchaser knows, with their localized price and currency code.
        if (Purchaser.Instance.productsDict.ContainsKey(productId))
        {
            Answers.LogPurchase(Purchaser.Instance.productsDict[productId].metadata.localizedPrice,
            Purchaser.Instance.productsDict[productId].metadata.isoCurrencyCode,
            success: true, productId: productId);
        }
    }
}

/// <summary>
/// Singleton that is set in Awake, or found lazily if accessed before Awake runs.
/// </summary>
public class FacebookHandler : MonoBehaviour
{
    private static FacebookHandler _instance;
    public static FacebookHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookHandler>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    public void Share()
    {
        // Shares with empty text.
        CaltaVoLibHandler.Instance.FBShare("");
        // ShareCallback is invoked by name after 2 seconds whatever the share's outcome, so
        // renaming that method stops the bonus.
        AdsManager.Instance.Invoke("ShareCallback", 2f);
    }

    public void Share(string title, string url, string description = null)
    {
        // Only the description is sent; an empty or null one is sent as an empty string.
        if (string.IsNullOrEmpty(description))
        {
            CaltaVoLibHandler.Instance.FBShare("");
        }
        else
        {
            CaltaVoLibHandler.Instance.FBShare(description);
        }
    }
}

/// <summary>
/// Checks Firebase dependencies, enables analytics and offers static event helpers.
/// </summary>
public class FirebaseAnalyticsHandler : MonoBehaviour
{
    private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    // Use this for initialization
    void Start()
    {
        dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
        if (dependencyStatus != Firebase.DependencyStatus.Available)
        {
            // The continuation runs after the asynchronous repair, on a thread-pool thread because
            // no scheduler is given, and initializes only if dependencies became available.
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }

    void InitializeFirebase()
    {
        Debug.Log("Enabling data collection.");
        // Collection is turned on before the user property and login event are sent.
        Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        Debug.Log("Set user properties.");
        // Set the user's sign up method.
        Firebase.Analytics.FirebaseAnalytics.SetUserProperty(
          Firebase.Analytics.FirebaseAnalytics.UserPropertySignUpMethod, "Google");

        AnalyticsLogin();
    }

    public void AnalyticsLogin()
    {
        Debug.Log("Logging a login event.");
        Firebase.Analytics.FirebaseAnalytics.LogEvent(
            Firebase.Analytics.FirebaseAnalytics.EventLogin);
    }

    public static void TrackEvent(string eventName)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(eventName);
    }

    public static void TrackEvent(int reachedLevel, string status)
    {
        // Logs "player_status" with the page name as the parameter name and the level as its
        // value; for example, LevelComplete on level 5 gives LevelComplete = 5.
        Firebase.Analytics.FirebaseAnalytics.LogEvent(
          "player_status",
          status,
          reachedLevel);
    }

    public static void TrackEvent(string storeId, string status)
    {
        // The store id is the parameter name and the status is its string value.
        Firebase.Analytics.FirebaseAnalytics.LogEvent("store_inapp", storeId, status);
    }

    public static void AchievementUnlocked()
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(
                Firebase.Analytics.FirebaseAnalytics.EventUnlockAchievement);
    }

}
