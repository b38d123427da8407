/*
 * Runs the skin store. The player browses ATV and player skins, buys them with coins or selects
 * owned ones, and real-money purchases go to a Unity_IAP object. Ownership, selection and the coin
 * balance live in PlayerPrefs; Money mirrors the balance in memory, and each change to it is
 * written back and saved. Browsing moves CurrentATV or CurrentPlayer, and the Show_Color_ methods
 * redraw the texture, buttons and price text from those indices. The static PlayReady and
 * LevelToLoad fields carry a pending next level in from UI_Manager across the scene load.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
	public enum PurchasableItems {Coins500,Coins1000,SuperPack,NoAds,Level6Unlock,Exclusive}	
	private int SelectedATV;
	private int SelectedPlayer;
	public Renderer rPlayer;
	public Renderer rATV;
	/// <summary>
	/// Source of the skin textures; the lengths of its Col_ATV and Tex_Player lists bound the
	/// browsing indices.
	/// </summary>
	private Colors_Textures CT;
	/// <summary>
	/// Index shown in the preview, as opposed to SelectedATV, which is the saved choice;
	/// Show_Color_ATV compares the two.
	/// </summary>
	private int CurrentATV;
	private int CurrentPlayer;
	public int PricePlayer;
	public int PriceATV;

	public GameObject ButtonBuyATV;
	public GameObject ButtonSelectATV;
	public GameObject ButtonBuyPlayer;
	public GameObject ButtonSelectPlayer;
	public GameObject ExclusivePlayer;
	public GameObject ExclusiveATV;
	public Text T_PriceATV;
	public Text T_PricePlayer;
	public Text T_Money;
	public int Money;
	public bool resetData;
	public GameObject Prompt;
	public static bool isPlay;
	public static bool PlayReady;
	public static int LevelToLoad;
	bool BoughtSuperPack;
	bool BoughtExclusive;

	public GameObject SuperPackButton;
	public GameObject NoAdsButton;
	public GameObject NextLevelButton;

	public  MoreGames_Manager MGM;
	public GameObject ButtonUnlockAll;

	// Use this for initialization
	void Start ()
	{
		GameObject _g=(GameObject)Instantiate(Resources.Load("Canvas_MoreGames"));
		MGM=_g.GetComponent<MoreGames_Manager>();
		Prompt.SetActive(false);
		// PlayReady is set by UI_Manager.On_Next. It is read once here and then cleared, so a
		// later visit to the store hides the next-level button.
		if (PlayReady)
		{
			NextLevelButton.SetActive(true);
		}
		else
		{
			NextLevelButton.SetActive(false);
		}
		PlayReady=false;
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		Time.timeScale=1;
		BoughtSuperPack=(PlayerPrefs.GetInt("SuperPack",0)==1);
		BoughtExclusive=(PlayerPrefs.GetInt("Excluisve",0)==1);
		NoAdsButton.SetActive(PlayerPrefs.GetInt("Ads",0)==0);
		if (BoughtSuperPack)
		{
			SuperPackButton.SetActive(false);
		}
		else
		{
			SuperPackButton.SetActive(true);
		}
		if (resetData)
		{
			// Clears skins 1 to 14 only. Index 0 is marked as owned again just below on every
			// start, so the default skin is always available.
			for (int i=1;i<15;i++)
			{
				PlayerPrefs.SetInt("Atv_Bought_"+i,0);
				PlayerPrefs.SetInt("Player_Bought_"+i,0);
			}
			PlayerPrefs.SetInt("Selected_Player_Skin",0);
			PlayerPrefs.SetInt("Selected_ATV_Skin",0);
			PlayerPrefs.SetInt("CompletedSnow",0);
			PlayerPrefs.SetInt("CompletedGreen",0);
			PlayerPrefs.Save();
		}
		PlayerPrefs.SetInt("Atv_Bought_0",1);
		PlayerPrefs.SetInt("Player_Bought_0",1);
		PlayerPrefs.Save();
	
		CT=Camera.main.GetComponent<Colors_Textures>();
		SelectedATV=PlayerPrefs.GetInt("Selected_ATV_Skin",0);
		SelectedPlayer=PlayerPrefs.GetInt("Selected_Player_Skin",0);
		CurrentATV=SelectedATV;
		CurrentPlayer=SelectedPlayer;
		Show_Color_ATV();
		Show_Color_Player();
		Money=PlayerPrefs.GetInt("Current_Money",0);
		// A saved UnlockAll flag is applied again on each start, marking every non-exclusive skin
		// as owned.
		if (PlayerPrefs.GetInt("UnlockAll",0)==1)
		{
			OnBuy_UnlockAll();
		}
	}


	// Update is called once per frame
	void Update ()
	{ 
		// Refreshed every frame, so changes to Money from purchases or ad rewards appear without
		// an explicit redraw.
		T_Money.text="You Have : "+Money.ToString()+" coins";
	}

	public void GoToLevel()
	{
		FindObjectOfType<Loading_Manager>().Load_Level(LevelToLoad,1.5f,true);
	}
	public void OnNext_ATV()
	{
		CurrentATV++;
		// Wraps around: with 10 ATV textures, stepping past index 9 returns to 0.
		if (CurrentATV>=CT.Col_ATV.Count)
		{
			CurrentATV=0;
		}
		Show_Color_ATV();
	}
	public void OnPrevious_ATV()
	{
		CurrentATV--;
		if (CurrentATV<0)
		{
			CurrentATV=CT.Col_ATV.Count-1;
		}
		Show_Color_ATV();
	}
	public void SelectOrPurchaseATV()
	{
		Debug.Log("Purchaser Calling SelectOrPurchase");
		// Index 9 is the exclusive ATV. It is unlocked only by the Exclusive purchase, never with
		// coins.
		if (CurrentATV==9)
		{
			if (BoughtExclusive)
			{
				Select_ATV();
			}
			else
			{
				print("Purchaser Calling Get Exclusive");
				GetExclusive();
			}
		}
		else if (PlayerPrefs.GetInt("Atv_Bought_"+CurrentATV,0)==1)
		{
			Select_ATV();
		}
		else
		{
			Purchase_ATV();
		}
	}
	public void SelectOrPurchasePlayer()
	{
		// Index 12 is the exclusive player skin and is handled like ATV index 9.
		if (CurrentPlayer==12)
		{
			if (BoughtExclusive)
			{
				Select_Player();
			}
			else
			{
				GetExclusive();
			}
		}
		else if (PlayerPrefs.GetInt("Player_Bought_"+CurrentPlayer,0)==1)
		{
			Select_Player();
		}
		else
		{
			Purchase_Player();
		}
	}

	void Show_Color_ATV()
	{
		// sharedMaterial changes the material asset itself, so every renderer that shares it shows
		// the new texture.
		rATV.sharedMaterial.mainTexture= CT.Col_ATV[CurrentATV];
		if (CurrentATV==SelectedATV)
		{
			ButtonBuyATV.SetActive(false);
			ButtonSelectATV.SetActive(false);
			ExclusiveATV.SetActive(false);
			T_PriceATV.text="Selected";
		}
		else if (CurrentATV==9)
		{
			if (BoughtExclusive)
			{
				ButtonBuyATV.SetActive(false);
				ButtonSelectATV.SetActive(true);
				ExclusiveATV.SetActive(false);
				// Labels are one-based: index 3 reads as skin 4.
				T_PriceATV.text="Skin "+(CurrentATV+1)+" Purchased";
			}
			else
			{
				ExclusiveATV.SetActive(true);
				ButtonBuyATV.SetActive(false);
				ButtonSelectATV.SetActive(false);
				T_PriceATV.text="Available in Exclusive pack";
			}
		}
		else if (PlayerPrefs.GetInt("Atv_Bought_"+CurrentATV)==1)
		{
			ButtonBuyATV.SetActive(false);
			ExclusiveATV.SetActive(false);
			ButtonSelectATV.SetActive(true);
			T_PriceATV.text="Skin "+(CurrentATV+1)+" Purchased";
		}
		else
		{
			ButtonBuyATV.SetActive(true);
			ButtonSelectATV.SetActive(false);
			ExclusiveATV.SetActive(false);
			T_PriceATV.text="Buy skin "+(CurrentATV+1)+" for "+PriceATV+" coins";
		}
	}
	public void Select_ATV()
	{
		PlayerPrefs.SetInt("Selected_ATV_Skin", CurrentATV);
		PlayerPrefs.Save();
		SelectedATV=CurrentATV;
		Show_Color_ATV();
	}
	public void Purchase_ATV()
	{
		
		// When Money is below the price, nothing changes and the Prompt panel is shown instead.
		if (Money>= PriceATV)
		{
			Money-=PriceATV;
			PlayerPrefs.SetInt("Current_Money",Money);
			PlayerPrefs.SetInt("Atv_Bought_"+CurrentATV,1);
			PlayerPrefs.Save();
			Show_Color_ATV();
		}
		else
		{
			Prompt.SetActive(true);
			print("Dont Have enough money");
		}
	}

	public void OnNext_Player()
	{
		CurrentPlayer++;
		if (CurrentPlayer>=CT.Tex_Player.Count)
		{
			CurrentPlayer=0;
		}
		// Indices 20 and 21 are shown only when their PlayerPrefs flag is set; otherwise the
		// method calls itself to step once more, so a locked skin is skipped. With 22 textures and
		// both locked, moving forward from 19 lands on 20, recurses to 21, then recurses and wraps
		// to 0.
		if (CurrentPlayer==20)
		{
			if (PlayerPrefs.GetInt("Memorial_IAP",0)==1)
			{
				Show_Color_Player();
			}
			else
			{
				OnNext_Player();
			}

		}
		else if (CurrentPlayer==21)
		{
			if (PlayerPrefs.GetInt("Purchased_SoccerDriver",0)==1)
			{
				Show_Color_Player();
			}
			else
			{
				OnNext_Player();
			}
		}
		else
		{
			Show_Color_Player();
		}
	}
	public void OnPrevious_Player()
	{
		CurrentPlayer--;
		if (CurrentPlayer<0)
		{
			CurrentPlayer=CT.Tex_Player.Count-1;
		}

		// Same skipping as in OnNext_Player, walking backwards.
		if (CurrentPlayer==20)
		{
			if (PlayerPrefs.GetInt("Memorial_IAP",0)==1)
			{
				Show_Color_Player();
			}
			else
			{
				OnPrevious_Player();
			}

		}
		else if (CurrentPlayer==21)
		{
			if (PlayerPrefs.GetInt("Purchased_SoccerDriver",0)==1)
			{
				Show_Color_Player();
			}
			else
			{
				OnPrevious_Player();
			}

		}
		else
		{
			Show_Color_Player();
		}
	}

	public void Purchase_Successfull_Memorial()
	{
	}
	public void GetSuperPack()
	{
		// Each IAP request does nothing when there is no Unity_IAP object in the scene.
		Unity_IAP _iap=FindObjectOfType<Unity_IAP>();
		if (_iap)
		{
			_iap.BuyNow_Super_Pack();
		}
	}
	public void GetExclusive()
	{
		Unity_IAP _iap=FindObjectOfType<Unity_IAP>();
		if (_iap)
		{
			_iap.BuyNow_Exclusive_Set();
		}
	}
	public void Get500Coins()
	{
		Unity_IAP _iap=FindObjectOfType<Unity_IAP>();
		if (_iap)
		{
			_iap.BuyNow_Coins_500();
		}
	}
	public void Get1000Coins()
	{
		
		Unity_IAP _iap=FindObjectOfType<Unity_IAP>();
		if (_iap)
		{
			_iap.BuyNow_Coins_1000();
		}
	}
	public void NoAds()
	{
		Unity_IAP _iap=FindObjectOfType<Unity_IAP>();
		if (_iap)
		{
			_iap.BuyNow_No_Ads();
		}
	}
	public void Add_250_Extra_Coins()
	{
		Money+=250;
		PlayerPrefs.SetInt("Current_Money",Money);
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Applies the reward for a purchase. Coin packs add to Money and save it; SuperPack adds 1000
	/// coins and also removes ads; Exclusive sets the flag that unlocks ATV 9 and player 12 and
	/// redraws both previews. Level6Unlock has no case here and changes nothing.
	/// </summary>
	public void PurchaseCallBack(PurchasableItems Item)
	{
		switch(Item)
		{
			case PurchasableItems.Coins1000:
				Money+=1000;
				PlayerPrefs.SetInt("Current_Money",Money);
				PlayerPrefs.Save();
				break;
			case PurchasableItems.Coins500:
				Money+=500;
				PlayerPrefs.SetInt("Current_Money",Money);
				PlayerPrefs.Save();
				break;
			case PurchasableItems.NoAds:
				NoAdsButton.SetActive(false);
				PlayerPrefs.SetInt("Ads",1);
				PlayerPrefs.Save();
				break;
			case PurchasableItems.SuperPack:
				Money+=1000;
				PlayerPrefs.SetInt("Current_Money",Money);
				SuperPackButton.SetActive(false);
				BoughtSuperPack=true;
				PlayerPrefs.SetInt("SuperPack",1);
				NoAdsButton.SetActive(false);
				PlayerPrefs.SetInt("Ads",1);
				PlayerPrefs.Save();
				break;
			case PurchasableItems.Exclusive:
				BoughtExclusive=true;
				PlayerPrefs.SetInt("Excluisve",1);
				PlayerPrefs.Save();
				Show_Color_Player();
				Show_Color_ATV();
				break;
		}
	}
	public void IAP_UnlockAll()
	{
		FindObjectOfType<Unity_IAP>().BuyNow_UnlockAll();
	}
	public void OnBuy_UnlockAll()
	{
		ButtonUnlockAll.SetActive(false);
		// Loops up to the texture counts rather than over the 1 to 14 range used by the reset. It
		// skips the exclusive indices 12 and 9, which stay tied to the Exclusive purchase.
		int p_count=CT.Tex_Player.Count,a_count=CT.Col_ATV.Count;
			
		for (int i=0;i<p_count;i++)
		{
			if (i!=12)
			{
				PlayerPrefs.SetInt("Player_Bought_"+i,1);
				PlayerPrefs.Save();
			}
		}
		for (int i=0;i<a_count;i++)
		{
			if (i!=9)
			{
				PlayerPrefs.SetInt("Atv_Bought_"+i,1);
				PlayerPrefs.Save();
			}
		}
		Show_Color_ATV();
		Show_Color_Player();
	}
	void Show_Color_Player()
	{
		rPlayer.sharedMaterial.mainTexture= CT.Tex_Player[CurrentPlayer];
		if (CurrentPlayer==SelectedPlayer)
		{
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(false);
			ExclusivePlayer.SetActive(false);
			T_PricePlayer.text="Selected";
		}
		else if (CurrentPlayer==12)
		{
			if (BoughtExclusive)
			{
				ButtonBuyPlayer.SetActive(false);
				ButtonSelectPlayer.SetActive(true);
				ExclusivePlayer.SetActive(false);
				T_PricePlayer.text="Skin "+(CurrentPlayer+1)+" Purchased";
			}
			else
			{
				ButtonBuyPlayer.SetActive(false);
				ButtonSelectPlayer.SetActive(false);
				ExclusivePlayer.SetActive(true);
				T_PricePlayer.text="Available in Exclusive pack";
			}
		}
		else if (CurrentPlayer==20)
		{
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(true);
			ExclusivePlayer.SetActive(false);
			T_PricePlayer.text="Skin USA Purchased";
		}
		else if (CurrentPlayer==21)
		{
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(true);
			ExclusivePlayer.SetActive(false);
			T_PricePlayer.text="Soccer Skin Purchased";
		}
		else if (PlayerPrefs.GetInt("Player_Bought_"+CurrentPlayer)==1)
		{
			ButtonBuyPlayer.SetActive(false);
			ButtonSelectPlayer.SetActive(true);
			ExclusivePlayer.SetActive(false);
			T_PricePlayer.text="Skin "+(CurrentPlayer+1)+" Purchased";
		}
		else
		{
			ButtonBuyPlayer.SetActive(true);
			ButtonSelectPlayer.SetActive(false);
			ExclusivePlayer.SetActive(false);
			T_PricePlayer.text="Buy skin "+(CurrentPlayer+1)+" for "+PricePlayer+" coins";
		}
	}
	public void Select_Player()
	{
		PlayerPrefs.SetInt("Selected_Player_Skin", CurrentPlayer);
		PlayerPrefs.Save();
		SelectedPlayer=CurrentPlayer;
		Show_Color_Player();
	}
	public void Purchase_Player()
	{
		
		// Mirrors Purchase_ATV, using PricePlayer and the Player_Bought_ keys.
		if (Money>= PricePlayer)
		{
			Money-=PricePlayer;
			PlayerPrefs.SetInt("Current_Money",Money);
			PlayerPrefs.SetInt("Player_Bought_"+CurrentPlayer,1);
			PlayerPrefs.Save();
			Show_Color_Player();
		}
		else
		{
			Prompt.SetActive(true);
			print("Dont Have enough money");
		}
	}
	public void MoreGamesClick()
	{
		MGM.OnMG_Click();
	}
	public void On_MainMenu()
	{
		// Loads build scene 1 after a 0.1 second delay, as UI_Manager.On_Main_Menu does.
		FindObjectOfType<Loading_Manager>().Load_Level(1,0.1f,false);
	}
}
