using UnityEngine;

// The Loading scene's script: loads the scene named in levelName.
public class Loading_RS : MonoBehaviour
{
	public static string levelName = "Forest_Final";

	void Start()
	{
		Application.LoadLevel(levelName);
	}
}
