// Page the player has reached; the number is what the ad placements in Settings.xml list.
public enum ReachedPage
{
	Menu,
	InGame,
	LevelComplete,
	LevelFail
}

public enum RewardType
{
	None,
	Coins,
	Unlock,
	WatchToResume
}

public enum AlertType
{
	None,
	Quit,
	Rate,
	Share
}

public enum SignInEvent
{
	None
}
