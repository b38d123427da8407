using UnityEngine;

/// <summary>
/// On the Canvas_MoreGames prefab: opens the studio's more-games page.
/// </summary>
public class MoreGames_Manager : MonoBehaviour
{
	public void OnMG_Click()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");
	}
}
