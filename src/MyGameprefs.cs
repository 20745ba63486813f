// PlayerPrefs key names used by the menu and the level pages.
public class MyGameprefs
{
	public const string FromGame = "FromGame";
	public const string GameMode = "GameMode";
	public const string GameTheme = "GameTheme";
	public const string UnLckdLevels = "UnLckdLevels";
	public const string UnLckDino2 = "UnLckDino2";
	public const string UnLckDino3 = "UnLckDino3";
	public const string UnLckDino4 = "UnLckDino4";
	public const string UnLckDino5 = "UnLckDino5";
	// The keys PlayGameServicesHandler saves the unlocked levels under, so the menu's level
	// buttons open as levels are won: city (25 buttons) and forest (10 buttons).
	public const string UnLckLevels1 = "Level1";
	public const string UnLckLevels2 = "Level";
	public const string Is_TargetHelpNeed = "Is_TargetHelpNeed";
	public const string SelectedDino = "SelectedDino";
	public const string Current1Level = "Current1Level";
	public const string Current2Level = "Current2Level";
}
