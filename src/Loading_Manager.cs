using UnityEngine;

/// <summary>
/// Loads a scene after a delay of game time, showing the loading panel on request.
/// </summary>
public class Loading_Manager : MonoBehaviour
{
	public GameObject Loading_Panel;
	int LevelToLoad;

	public void Load_Level(int level,float delay,bool showLoading)
	{
		LevelToLoad=level;
		if (showLoading)
		{
			Loading_Panel.SetActive(true);
		}
		Invoke("Load_Now",delay);
	}
	void Load_Now()
	{
		Application.LoadLevel(LevelToLoad);
	}
}
