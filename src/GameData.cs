[System.Serializable]
public class GameData
{
	public DinosaurDetails[] allDinoDetails;
	public int forestUnlockedLevels;
	public int cityUnlockedLevels;
	public int coins;
}

// A struct, so PlayerProgress.Init can write straight into the elements of a new array.
[System.Serializable]
public struct DinosaurDetails
{
	public int unlockStatus;
	public int health;
	public int strength;
	public int power;
	public int speed;
}
