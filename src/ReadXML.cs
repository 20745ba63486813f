/*
 * Keeps the game's settings with built-in defaults: store ids, share and rate rewards, ad
 * placements and delays, achievement ids and links. LoadBaseXMLData overwrites them from the file.
 * It then picks the first more-games package not in the installed list in PlayerPrefs, and hands
 * the menu ad image named in the file to MenuAdHandler. Items and Number read a list element's
 * child texts and a float. SaveMoreGameDetails stores the chosen package, and LoadNextLevel
 * returns to the Menu after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class InAppProduct
{
	public string id;
}

// The game's settings, read from StreamingAssets/Settings.xml. The defaults work until it is read.
public class ReadXML : MonoBehaviour
{
	// '#'-separated packages of the more-games offers already installed and paid for.
	public const string DOWNLOADED_GAMES = "DOWNLOADED_GAMES";
	/// <summary>
	/// SaveMoreGameDetails stores currentPackageMoreGame under this key.
	/// </summary>
	const string MORE_GAME_PACKAGE = "MoreGamePackage";

	// 0-5 coin packs, 6-15 one dino's full upgrade each, 16 all dinos, 17 all levels, 18 no ads, 19 premium.
	public InAppProduct[] productIds = new InAppProduct[]
	{
		new InAppProduct { id = "com.example.dinosaurhunting.coins5000" },
		new InAppProduct { id = "com.example.dinosaurhunting.coins25000" },
		new InAppProduct { id = "com.example.dinosaurhunting.coins50000" },
		new InAppProduct { id = "com.example.dinosaurhunting.coins100000" },
		new InAppProduct { id = "com.example.dinosaurhunting.coins250000" },
		new InAppProduct { id = "com.example.dinosaurhunting.coins500000" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino1upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino2upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino3upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino4upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino5upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino6upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino7upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino8upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino9upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.dino10upgrade" },
		new InAppProduct { id = "com.example.dinosaurhunting.alldinos" },
		new InAppProduct { id = "com.example.dinosaurhunting.alllevels" },
		new InAppProduct { id = "com.example.dinosaurhunting.noads" },
		new InAppProduct { id = "com.example.dinosaurhunting.premium" }
	};

	public string promoSuccessCode = "DINO5000";
	public string shareMessage = "Share the game with your friends and get 500 cash!";
	public string rateMessage = "Enjoying the hunt? Rate the game and get 500 cash!";
	public List<int> shareLevels = new List<int> { 2, 4 };
	public List<int> rateLevels = new List<int> { 3, 5 };
	public int shareBonus = 500;
	public int rateBonus = 500;
	public bool isUnityVideoOnTop = true;
	public string moreGamesPackage = "ExampleGameStudio";
	// Package name -> coins for installing it.
	public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
	public Texture2D moreGamesPopupTexture;
	public string currentPackageMoreGame = string.Empty;
	// ReachedPage numbers (as strings) that show each kind of ad.
	public List<string> admobPlacementsInfo = new List<string> { "2", "3" };
	public List<string> otherAdsPlacementsInfo = new List<string> { "3" };
	public float adtoAdDelay = 30;
	public string[] achievementIDs = new string[]
	{
		"achievement_4_levels", "achievement_dino_2", "achievement_7_levels", "achievement_dino_3", "achievement_9_levels",
		"achievement_dino_5", "achievement_11_levels", "achievement_dino_7", "achievement_15_levels", "achievement_dinos"
	};
	public string discountshow = "0";
	public float levelFailAdDelay = 1;
	public float levelCompleteAdDelay = 1;
	public float nextSceneLoadingDelay = 2;
	public string shareWhatsappUrl = "https://example.com/dinosaurhunting";
	public string menuAdMarketUrl = "https://example.com/games/dinoracer";

	/// <summary>
	/// Runs as a coroutine: it waits for the file, keeps every default on a read error, and
	/// otherwise overwrites the fields in the order below. A missing element makes root[...] null,
	/// which stops the coroutine with an exception after the earlier fields were already set.
	/// </summary>
	public IEnumerator LoadBaseXMLData()
	{
		WWW www = new WWW(Application.streamingAssetsPath + "/Settings.xml");
		yield return www;

		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.Log("Settings couldn't be read : " + www.error);
			yield break;
		}

		XmlDocument doc = new XmlDocument();
		doc.LoadXml(www.text);
		XmlElement root = doc.DocumentElement;

		List<string> ids = Items(root, "productIds");
		// The product list is replaced whole, so its length and order follow the file.
		productIds = new InAppProduct[ids.Count];
		for (int i = 0; i < ids.Count; i++)
		{
			productIds[i] = new InAppProduct { id = ids[i] };
		}
		promoSuccessCode = root["promoSuccessCode"].InnerText;
		shareMessage = root["shareMessage"].InnerText;
		rateMessage = root["rateMessage"].InnerText;
		shareLevels = Items(root, "shareLevels").ConvertAll(int.Parse);
		rateLevels = Items(root, "rateLevels").ConvertAll(int.Parse);
		shareBonus = int.Parse(root["shareBonus"].InnerText);
		rateBonus = int.Parse(root["rateBonus"].InnerText);
		isUnityVideoOnTop = bool.Parse(root["isUnityVideoOnTop"].InnerText);
		moreGamesPackage = root["moreGamesPackage"].InnerText;
		moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
		// Each element gives a package from its package attribute and coins from its text. A
		// repeated package keeps the last value.
		foreach (XmlNode game in root["moreGamesPopupBundleIdsValues"].ChildNodes)
		{
			if (game is XmlElement)
				moreGamesPopupBundleIdsValues[((XmlElement)game).GetAttribute("package")] = int.Parse(game.InnerText);
		}
		admobPlacementsInfo = Items(root, "admobPlacementsInfo");
		otherAdsPlacementsInfo = Items(root, "otherAdsPlacementsInfo");
		adtoAdDelay = Number(root, "adtoAdDelay");
		achievementIDs = Items(root, "achievementIDs").ToArray();
		discountshow = root["discountshow"].InnerText;
		levelFailAdDelay = Number(root, "levelFailAdDelay");
		levelCompleteAdDelay = Number(root, "levelCompleteAdDelay");
		nextSceneLoadingDelay = Number(root, "nextSceneLoadingDelay");
		shareWhatsappUrl = root["shareWhatsappUrl"].InnerText;
		menuAdMarketUrl = root["menuAdMarketUrl"].InnerText;

		// The first more-games offer not installed yet.
		List<string> downloaded = new List<string>(PlayerPrefs.GetString(DOWNLOADED_GAMES, string.Empty).Split('#'));
		currentPackageMoreGame = string.Empty;
		foreach (string package in moreGamesPopupBundleIdsValues.Keys)
		{
			if (!downloaded.Contains(package))
			{
				currentPackageMoreGame = package;
				break;
			}
		}
		Debug.Log("Settings loaded");

		// The image file is resolved inside StreamingAssets. It is fetched only after the whole
		// settings read succeeded.
		WWW image = new WWW(Application.streamingAssetsPath + "/" + root["menuAdImage"].InnerText);
		yield return image;
		MenuAdHandler.Instance.Enable(image.texture);
	}

	// Texts of the child elements of a list element.
	List<string> Items(XmlElement root, string name)
	{
		// Only element children count, so whitespace and comment nodes between items are skipped.
		List<string> items = new List<string>();
		foreach (XmlNode node in root[name].ChildNodes)
		{
			if (node is XmlElement)
				items.Add(node.InnerText);
		}
		return items;
	}

	float Number(XmlElement root, string name)
	{
		// The invariant culture makes "1.5" parse the same whatever the device's language.
		return float.Parse(root[name].InnerText, CultureInfo.InvariantCulture);
	}

	public IEnumerator SaveMoreGameDetails()
	{
		// Writes on the coroutine's first step and then ends.
		PlayerPrefs.SetString(MORE_GAME_PACKAGE, currentPackageMoreGame);
		yield break;
	}

	public IEnumerator LoadNextLevel(float delay)
	{
		// WaitForSeconds counts scaled time, so a time scale of 0 holds the load back. The scene
		// is always Menu, whatever the delay.
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene("Menu");
	}
}
