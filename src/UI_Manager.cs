/*
 * Drives the in-level pause and end-of-level buttons and the scene changes out of a level. Each
 * exit resets Time.timeScale to 1 first, because On_Pause sets it to 0 and the value carries over
 * into the next scene. Leaving for the store hands the next level to Store through its static
 * fields.
 */
using UnityEngine;

public class UI_Manager : MonoBehaviour {

	public GameObject Canvas_Pause;
	public GameObject PauseButton;
	public GameObject ControlsPopUp;
	public  MoreGames_Manager MGM;
	// Use this for initialization
	void Start ()
	{
		GameObject _g=(GameObject)Instantiate(Resources.Load("Canvas_MoreGames"));
		MGM=_g.GetComponent<MoreGames_Manager>();
		// The More Games canvas is created before this check, so it exists even when the component
		// removes itself because the same object has no GameManager.
		if (gameObject.GetComponent<GameManager>()==null)
		{
			Destroy(this);
			return;
		}
		ControlsPopUp.SetActive(false);
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		PauseButton.SetActive(true);
		Canvas_Pause.SetActive(false);
	}
	
	public void On_Pause()
	{
		Time.timeScale=0;
		Canvas_Pause.SetActive(true);
		PauseButton.SetActive(false);
	}
	public void On_Resume()
	{	
		Canvas_Pause.SetActive(false);
		PauseButton.SetActive(true);
		Time.timeScale=1;
	}
	public void ShowControls()
	{
		ControlsPopUp.SetActive(true);
	}
	public void On_Win()
	{
	}
	public void On_Lose()
	{
	}
	public void MoreGamesClick()
	{
		MGM.OnMG_Click();
	}

	public void On_Restart()
	{
		Time.timeScale=1;
		FindObjectOfType<Loading_Manager>().Load_Level(Application.loadedLevel,1.5f,true);
	}
	public void On_Main_Menu()
	{
		Time.timeScale=1;
		FindObjectOfType<Loading_Manager>().Load_Level(1,0.1f,false);
	}
	public void On_Next()
	{
		GameManager gm=FindObjectOfType<GameManager>();
		// After level 5 of World_5, if the Level6Purchase flag is not set, the player goes to
		// scene 1 with level 5 preselected. Otherwise the next scene index goes into
		// Store.LevelToLoad and the last scene in the build is loaded, where Store.Start shows its
		// next-level button.
		if (gm.LevelNumber==5 && gm.envType==GameManager.EnvironmentType.World_5)
		{
			if (PlayerPrefs.GetInt("Level6Purchase",0)==0)
			{
				MainMenu.SelectedLevel=5;
				Store.isPlay=true;
				Time.timeScale=1;
				FindObjectOfType<Loading_Manager>().Load_Level(1,0.1f,false);
				return;
			}
		}
		Time.timeScale=1;
		Store.LevelToLoad=Application.loadedLevel+1;
		Store.PlayReady=true;
		FindObjectOfType<Loading_Manager>().Load_Level(Application.levelCount-1,0.1f,false);
	}
	public void On_Store()
	{
		Time.timeScale=1;
		Store.PlayReady=false;
		
		FindObjectOfType<Loading_Manager>().Load_Level(Application.levelCount-1,0.1f,false);
	}
}
