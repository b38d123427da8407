/*
 * Offers a rewarded video for coins. Check_Now polls once a second from Start until an ad is
 * ready, then sets IsVideoReady, which Video_Ad_Button_Blink reads to show its button. Showing an
 * ad clears the flag, and polling resumes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Video_Ad_Store : MonoBehaviour {

	public GameObject panel_reward_ok;
	public bool IsVideoReady;

	// Use this for initialization
	void Start ()
	{
		Invoke("Check_Now",1);
		panel_reward_ok.SetActive(false);
	}
	void Check_Now()
	{
		if (Check_If_Ready())
		{
			IsVideoReady=true;
		}
		else
		{
			IsVideoReady=false;
			Invoke("Check_Now",1);
		}
	}
	bool Check_If_Ready()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public void Show_Ad_For_Money()
	{
		print("Show Ad Called");
		if (Advertisement.IsReady("rewardedVideo"))
		{
			ShowOptions _options=new ShowOptions();
			_options.resultCallback=Give_Free_Money;
			Advertisement.Show("rewardedVideo",_options);
		}
		else
		{
			print("video Not ready");
			Invoke("Check_Now",1);
		}
		// Cleared even when no ad was shown, which hides the button until polling, resumed above or
		// in Give_Free_Money, finds one ready.
		IsVideoReady=false;
	}
	void Give_Free_Money(ShowResult result)
	{
		Invoke("Check_Now",1);
		switch(result)
		{
		case ShowResult.Finished:
			// A finished view adds 150 coins to the Store on the main camera and saves the
			// balance; skipped or failed views give nothing.
			Camera.main.GetComponent<Store>().Money+=150;
			PlayerPrefs.SetInt("Current_Money",Camera.main.GetComponent<Store>().Money);
			PlayerPrefs.Save();
			panel_reward_ok.SetActive(true);
			break;
		case ShowResult.Failed:
			break;
		case ShowResult.Skipped:
			break;
		}		
	}

	public void On_Reward_OK()
	{
		panel_reward_ok.SetActive(false);
	}
}
