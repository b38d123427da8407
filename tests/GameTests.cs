using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>Each feature of the game through the scenes that example/ builds, pressing buttons as a player would.</summary>
public class GameTests
{
	readonly StringWriter output=new StringWriter();

	public GameTests()
	{
		// DeleteAll clears only the in-memory prefs, so values read from a file at startup or left
		// by an earlier test are dropped; no test calls Save.
		PlayerPrefs.DeleteAll();
		Billing.Paid.Clear();
		Store.isPlay=Store.PlayReady=false;
		MainMenu.SelectedLevel=0;
		Time.timeScale=1;
		Screen.sleepTimeout=0;
		Engine.Quit=false;
		// All console output, including billing requests, "Purchase failed" lines and OpenURL
		// lines, goes into output for the assertions.
		Console.SetOut(output);
		// Register clears Engine.Scenes first, so calling it for every test does not add duplicate
		// scenes.
		Scenes.Register();
	}

	/// <summary>
	/// LoadScene sends Awake and the one frame sends Start, leaving the scene as a player would
	/// first see it.
	/// </summary>
	static void Load(int scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}
	/// <summary>
	/// This uses the host's own parser: an argument such as "8" becomes the method's parameter
	/// type, and "wait S" runs S*60 frames.
	/// </summary>
	static void Press(string command) { Program.Command(command); }
	static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	/// <summary>
	/// Child 0 of a World holder is Levels, and level is 0-based, so Level(holder,2) is the Level_3
	/// button.
	/// </summary>
	static Button Level(Transform holder,int level) { return holder.GetChild(0).GetChild(level).GetComponent<Button>(); }
	/// <summary>
	/// Child 1 of a level button is Stars; star is 0-based, and the result is the sprite's name.
	/// </summary>
	static string Star(Transform holder,int level,int star) { return Level(holder,level).transform.GetChild(1).GetChild(star).GetComponent<Image>().sprite.name; }
	/// <summary>
	/// Each call loads a fresh store scene, so money and purchases persist between calls only
	/// through PlayerPrefs.
	/// </summary>
	static Store Store_At(int atv)
	{
		Load(32);
		for (int i=0;i<atv;i++) Press("Store.OnNext_ATV");
		return Find<Store>();
	}

	[Fact]
	public void Menu_opens_on_main_panel_or_once_on_level_selection()
	{
		Load(1);
		MainMenu MM=Find<MainMenu>();
		Assert.True(MM.Panel_Main_Menu.activeSelf);
		Press("MainMenu.On_Play");
		Assert.True(MM.Panel_Level_Selection.activeSelf);
		Assert.False(MM.Panel_Main_Menu.activeSelf);
		Press("MainMenu.On_Back");
		Assert.True(MM.Panel_Main_Menu.activeSelf);

		// With isPlay set, the menu is expected to open on level selection once; the second load
		// shows the main panel again.
		Store.isPlay=true;
		Load(1);
		Assert.True(Find<MainMenu>().Panel_Level_Selection.activeSelf);
		Load(1);
		Assert.True(Find<MainMenu>().Panel_Main_Menu.activeSelf);
	}

	[Fact]
	public void Level_selection_unlocks_levels_and_draws_stars_from_places()
	{
		// The keys are "World_w_Levels" and "World_wn". A value of 2 unlocks Level_1 to Level_3.
		// The stars follow the place: place 1 gives three yellow stars, place 2 gives two and
		// place 3 gives one, so World_32=2 gives yellow, yellow, silver on Level_2.
		PlayerPrefs.SetInt("World_3_Levels",2);
		PlayerPrefs.SetInt("World_31",1);
		PlayerPrefs.SetInt("World_32",2);
		PlayerPrefs.SetInt("World_33",3);
		PlayerPrefs.SetInt("World_64",1);
		Load(1);
		MainMenu MM=Find<MainMenu>();
		Assert.Equal(new[] { true,true,true,false,false },new[] { 0,1,2,3,4 }.Select(k => Level(MM.Level3Holder,k).interactable));
		Assert.True(Level(MM.Level1Holder,0).interactable);
		Assert.False(Level(MM.Level2Holder,0).interactable);
		Assert.Equal(new[] { "YellowStar","YellowStar","SilverStar" },new[] { 0,1,2 }.Select(s => Star(MM.Level3Holder,1,s)));
		Assert.Equal("YellowStar",Star(MM.Level3Holder,2,0));
		Assert.Equal("SilverStar",Star(MM.Level3Holder,2,1));
		Assert.Equal("SilverStar",Star(MM.Level3Holder,3,0));
		// World_64=1 still draws three stars on World 6 Level_4 although its button stays locked.
		Assert.Equal("YellowStar",Star(MM.Level6Holder,3,2));
		Assert.False(Level(MM.Level6Holder,3).interactable);
	}

	[Fact]
	public void World_slider_wraps_keeps_one_highlight_and_moves_by_pages()
	{
		Load(1);
		MainMenu MM=Find<MainMenu>();
		// PreviousButton from world index 0 wraps to 5. The slider moves -400 per world, so page 5
		// is at -2000.
		Press("MainMenu.PreviousButton");
		Press("wait 1");
		Assert.Equal(5,MainMenu.SelectedLevel);
		Assert.Equal(-2000,MM.LevelSlider.transform.localPosition.x);
		Assert.Equal(new[] { false,false,false,false,false,true },new[] { 0,1,2,3,4,5 }.Select(k => MM.LevelOn.GetChild(k).GetChild(0).gameObject.activeSelf));
		// From 5, NextButton twice wraps to 0 and then 1, and one more press gives 2 at -800. The
		// short wait falls in the middle of a slide.
		Press("MainMenu.NextButton");
		Press("MainMenu.NextButton");
		Press("wait 0.1");
		Press("MainMenu.NextButton");
		Press("wait 1");
		Assert.Equal(2,MainMenu.SelectedLevel);
		Assert.Equal(-800,MM.LevelSlider.transform.localPosition.x);
		Assert.True(MM.LevelOn.GetChild(2).GetChild(0).gameObject.activeSelf);
		Assert.False(MM.LevelOn.GetChild(1).GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void Controls_are_asked_on_first_launch_and_applied_on_the_next_start()
	{
		Load(1);
		Assert.True(Find<MainMenu>().ControlsPanel.activeSelf);
		// The choice is expected to be saved: on the next start the panel stays hidden and the
		// static DefaultControls is read back as false.
		Press("MainMenu.SelectControl false");
		Assert.False(Find<MainMenu>().ControlsPanel.activeSelf);
		GameManager.DefaultControls=true;
		Load(1);
		Assert.False(Find<MainMenu>().ControlsPanel.activeSelf);
		Assert.False(GameManager.DefaultControls);
	}

	[Fact]
	public void World_6_unlocks_only_when_paid()
	{
		Load(1);
		MainMenu MM=Find<MainMenu>();
		// Billing is asked for world_6 but does not pay, so the lock and the buttons stay as they
		// were.
		Press("MainMenu.PurchaseLevel6");
		Assert.True(MM.Level6Lock.activeSelf);
		Assert.False(Level(MM.Level6Holder,0).interactable);
		Assert.Contains("world_6",output.ToString());

		Billing.Paid.Add("world_6");
		Press("MainMenu.PurchaseLevel6");
		Assert.False(MM.Level6Lock.activeSelf);
		Assert.True(Level(MM.Level6Holder,0).interactable);
		// After a reload, World 6 stays unlocked, but only its first level opens.
		Load(1);
		Assert.False(Find<MainMenu>().Level6Lock.activeSelf);
		Assert.True(Level(Find<MainMenu>().Level6Holder,0).interactable);
		Assert.False(Level(Find<MainMenu>().Level6Holder,1).interactable);
	}

	[Fact]
	public void A_level_button_goes_through_the_store_to_the_level()
	{
		Load(1);
		// Scene 8 is 2+(2-1)*5+(2-1), that is, world 2 level 2. The button goes to the store
		// first, and the level loads between 1 and 2 seconds after GoToLevel.
		Press("MainMenu.OnClick_Levels 8");
		Press("wait 0.5");
		Assert.Equal(32,Application.loadedLevel);
		Assert.True(Find<Store>().NextLevelButton.activeSelf);
		Press("Store.GoToLevel");
		Assert.True(Find<Loading_Manager>().Loading_Panel.activeSelf);
		Press("wait 1");
		Assert.Equal(32,Application.loadedLevel);
		Press("wait 1");
		Assert.Equal(8,Application.loadedLevel);
		Assert.Equal(2,Find<GameManager>().LevelNumber);
		Assert.Equal(GameManager.EnvironmentType.World_2,Find<GameManager>().envType);
	}

	[Fact]
	public void The_store_opens_from_menu_or_level_without_next_level_and_goes_back()
	{
		Load(1);
		Press("MainMenu.On_Store");
		Press("wait 0.5");
		Assert.Equal(32,Application.loadedLevel);
		Assert.False(Find<Store>().NextLevelButton.activeSelf);
		Press("Store.On_MainMenu");
		Press("wait 0.5");
		Assert.Equal(1,Application.loadedLevel);

		// Scene 5 is world 1, level 4.
		Load(5);
		Press("UI_Manager.On_Store");
		Press("wait 0.5");
		Assert.Equal(32,Application.loadedLevel);
		Assert.False(Find<Store>().NextLevelButton.activeSelf);
	}

	[Fact]
	public void Links_and_more_games_open_their_pages_and_exit_quits()
	{
		Load(1);
		foreach (string link in new[] { "Twitter","Facebook","Instagram","Youtube","MoreGamesClick" }) Press("MainMenu."+link);
		Load(32);
		Press("Store.MoreGamesClick");
		Load(2);
		Press("UI_Manager.MoreGamesClick");
		// Seven pages are opened: the five menu links plus more-games from the store and the
		// level. Five of them are distinct, and three are the more-games page.
		string[] urls=output.ToString().Split('\n').Where(l => l.StartsWith("[OpenURL https://")).ToArray();
		Assert.Equal(7,urls.Length);
		Assert.Equal(5,urls.Distinct().Count());
		Assert.Equal(3,urls.Count(u => u.Contains("developer?id=SampleStudio")));
		Load(1);
		Press("MainMenu.On_Exit");
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void Reset_data_sets_progress_and_skins_back()
	{
		PlayerPrefs.SetInt("World_1_Levels",4);
		PlayerPrefs.SetInt("Selected_ATV_Skin",3);
		Load(1);
		Press("MainMenu.ResetData");
		Assert.False(Level(Find<MainMenu>().Level1Holder,1).interactable);
		Assert.Equal(0,PlayerPrefs.GetInt("Selected_ATV_Skin"));

		PlayerPrefs.SetInt("Atv_Bought_3",1);
		PlayerPrefs.SetInt("Player_Bought_14",1);
		// The scene is built without a frame so resetData can be set before Store's Start runs in
		// the frame that follows.
		Engine.LoadScene(32);
		Find<Store>().resetData=true;
		Engine.Frame();
		Assert.Equal(0,PlayerPrefs.GetInt("Atv_Bought_3"));
		Assert.Equal(0,PlayerPrefs.GetInt("Player_Bought_14"));
		Assert.Equal(1,PlayerPrefs.GetInt("Atv_Bought_0"));
	}

	[Fact]
	public void Browsing_wraps_and_hides_riders_20_and_21_until_owned()
	{
		Store S=Store_At(0);
		Colors_Textures CT=Find<Colors_Textures>();
		// From ATV 0, Previous wraps to 9, the exclusive skin. Next twice goes 9→0→1, shown
		// 1-based as "skin 2".
		Press("Store.OnPrevious_ATV");
		Assert.Same(CT.Col_ATV[9],S.rATV.sharedMaterial.mainTexture);
		Assert.Equal("Available in Exclusive pack",S.T_PriceATV.text);
		Press("Store.OnNext_ATV");
		Press("Store.OnNext_ATV");
		Assert.Same(CT.Col_ATV[1],S.rATV.sharedMaterial.mainTexture);
		Assert.Equal("Buy skin 2 for 300 coins",S.T_PriceATV.text);

		// Rider browsing wraps from 0 to 19 and skips 20 and 21 until they are owned. With
		// Memorial_IAP set, Previous from 0 reaches 20.
		Press("Store.OnPrevious_Player");
		Assert.Same(CT.Tex_Player[19],S.rPlayer.sharedMaterial.mainTexture);
		Press("Store.OnNext_Player");
		Assert.Same(CT.Tex_Player[0],S.rPlayer.sharedMaterial.mainTexture);
		PlayerPrefs.SetInt("Memorial_IAP",1);
		Press("Store.OnPrevious_Player");
		Assert.Same(CT.Tex_Player[20],S.rPlayer.sharedMaterial.mainTexture);
		Assert.Equal("Skin USA Purchased",S.T_PricePlayer.text);
	}

	[Fact]
	public void Skins_are_bought_with_coins_then_selected()
	{
		// ATV 1 costs 300 with 0 coins, so the prompt shows. Two free 250s make 500, the purchase
		// leaves 200, and the second press only selects it.
		Store S=Store_At(1);
		Press("Store.SelectOrPurchaseATV");
		Assert.True(S.Prompt.activeSelf);
		Assert.Equal(0,PlayerPrefs.GetInt("Atv_Bought_1"));

		Press("Store.Add_250_Extra_Coins");
		Press("Store.Add_250_Extra_Coins");
		Press("Store.SelectOrPurchaseATV");
		Assert.Equal(200,S.Money);
		Assert.Equal(1,PlayerPrefs.GetInt("Atv_Bought_1"));
		Assert.Equal("Skin 2 Purchased",S.T_PriceATV.text);
		Press("Store.SelectOrPurchaseATV");
		Assert.Equal("Selected",S.T_PriceATV.text);
		Assert.Equal(1,PlayerPrefs.GetInt("Selected_ATV_Skin"));
		Assert.Equal(200,S.Money);
	}

	[Fact]
	public void Exclusive_skins_are_sold_only_by_the_pack()
	{
		// Even with 5000 coins, skin index 9 is not sold for coins: billing is asked for
		// exclusive_set and the money is untouched.
		PlayerPrefs.SetInt("Current_Money",5000);
		Store S=Store_At(9);
		Press("Store.SelectOrPurchaseATV");
		Assert.Contains("exclusive_set",output.ToString());
		Assert.Equal(5000,S.Money);
		Assert.Equal("Available in Exclusive pack",S.T_PriceATV.text);

		Billing.Paid.Add("exclusive_set");
		Press("Store.SelectOrPurchaseATV");
		Assert.Equal("Skin 10 Purchased",S.T_PriceATV.text);
		S=Store_At(9);
		Assert.Equal("Skin 10 Purchased",S.T_PriceATV.text);
		Press("Store.SelectOrPurchaseATV");
		Assert.Equal("Selected",S.T_PriceATV.text);
		Assert.Equal(9,PlayerPrefs.GetInt("Selected_ATV_Skin"));
	}

	[Fact]
	public void Paid_in_app_purchases_reach_the_store()
	{
		// 500 and 1000 give 1500, and the super pack then brings it to 2500. No ads must not also
		// unlock World 6.
		Billing.Paid.UnionWith(new[] { "coins_500","coins_1000","no_ads" });
		Store S=Store_At(0);
		Press("Store.Get500Coins");
		Press("Store.Get1000Coins");
		Assert.Equal(1500,S.Money);
		Assert.Equal(1500,PlayerPrefs.GetInt("Current_Money"));
		Press("Store.NoAds");
		Assert.False(S.NoAdsButton.activeSelf);
		Assert.Equal(0,PlayerPrefs.GetInt("Level6Purchase"));

		Billing.Paid.Add("super_pack");
		Press("Store.GetSuperPack");
		Assert.Equal(2500,S.Money);
		Assert.False(S.SuperPackButton.activeSelf);

		Billing.Paid.Add("unlock_all");
		Press("Store.IAP_UnlockAll");
		Assert.False(S.ButtonUnlockAll.activeSelf);
		// Unlock all is expected to mark rider 21 as bought, but not rider 12 or ATV 9.
		Assert.Equal(1,PlayerPrefs.GetInt("Player_Bought_21"));
		Assert.Equal(0,PlayerPrefs.GetInt("Player_Bought_12"));
		Assert.Equal(0,PlayerPrefs.GetInt("Atv_Bought_9"));

		S=Store_At(0);
		Assert.False(S.ButtonUnlockAll.activeSelf);
		Assert.False(S.SuperPackButton.activeSelf);
		Assert.False(S.NoAdsButton.activeSelf);
		Assert.Equal(2500,S.Money);
	}

	[Fact]
	public void Unpaid_in_app_purchases_change_nothing()
	{
		Store S=Store_At(0);
		foreach (string buy in new[] { "Get500Coins","Get1000Coins","NoAds","GetSuperPack","IAP_UnlockAll" }) Press("Store."+buy);
		// Splitting on the phrase and subtracting 1 counts its occurrences: one per press, five in
		// all.
		Assert.Equal(5,output.ToString().Split("Purchase failed").Length-1);
		Assert.Equal(0,S.Money);
		Assert.True(S.NoAdsButton.activeSelf && S.SuperPackButton.activeSelf && S.ButtonUnlockAll.activeSelf);
		Assert.Equal(0,PlayerPrefs.GetInt("UnlockAll"));
	}

	[Fact]
	public void Free_coins_show_on_the_counter_and_are_kept()
	{
		Store S=Store_At(0);
		Press("Store.Add_250_Extra_Coins");
		Assert.Equal("You Have : 250 coins",S.T_Money.text);
		// Store_At reloads the store, so 250 here shows that the coins were saved to PlayerPrefs.
		Assert.Equal(250,Store_At(0).Money);
	}

	[Fact]
	public void Rewarded_video_button_pulses_while_ready_and_a_finished_video_pays_150()
	{
		Store S=Store_At(0);
		Video_Ad_Button_Blink blink=Find<Video_Ad_Button_Blink>();
		// The ad button starts hidden. After 1.5 s it is shown and pulsing above 1.1 toward
		// Max_Scale 1.2, and a second later it has shrunk back below 1.1.
		Assert.False(blink.Button_Ad.gameObject.activeSelf);
		Press("wait 1.5");
		Assert.True(blink.Button_Ad.gameObject.activeSelf);
		Assert.True(blink.Button_Ad.localScale.x>1.1f);
		Press("wait 1");
		Assert.True(blink.Button_Ad.localScale.x<1.1f);

		// The ad stub always finishes, so the reward of 150 coins is paid and saved.
		Press("Video_Ad_Store.Show_Ad_For_Money");
		Assert.Equal(150,S.Money);
		Assert.Equal(150,PlayerPrefs.GetInt("Current_Money"));
		Assert.True(Find<Video_Ad_Store>().panel_reward_ok.activeSelf);
		Press("Video_Ad_Store.On_Reward_OK");
		Assert.False(Find<Video_Ad_Store>().panel_reward_ok.activeSelf);
		Assert.False(blink.Button_Ad.gameObject.activeSelf);
		// After OK the button hides and is back within 1.1 s.
		Press("wait 1.1");
		Assert.True(blink.Button_Ad.gameObject.activeSelf);
	}

	[Fact]
	public void In_level_pause_controls_restart_and_main_menu()
	{
		// Scene 3 is world 1, level 2.
		Load(3);
		UI_Manager UI=Find<UI_Manager>();
		Assert.False(UI.Canvas_Pause.activeSelf);
		// Time.deltaTime is timeScale/60, so while paused no Invoke falls due and no tween moves.
		Press("UI_Manager.On_Pause");
		Assert.Equal(0,Time.timeScale);
		Assert.True(UI.Canvas_Pause.activeSelf);
		Assert.False(UI.PauseButton.activeSelf);
		Press("UI_Manager.On_Resume");
		Assert.Equal(1,Time.timeScale);
		Assert.True(UI.PauseButton.activeSelf);
		Press("UI_Manager.ShowControls");
		Assert.True(UI.ControlsPopUp.activeSelf);

		Press("UI_Manager.On_Pause");
		Press("UI_Manager.On_Restart");
		Press("wait 2");
		// loadedLevel is 3 either way, so the ControlsPopUp being hidden again is what shows the
		// scene was rebuilt; the reload could only fall due with a nonzero time scale.
		Assert.Equal(3,Application.loadedLevel);
		Assert.False(Find<UI_Manager>().ControlsPopUp.activeSelf);
		Press("UI_Manager.On_Pause");
		Press("UI_Manager.On_Main_Menu");
		Press("wait 0.5");
		Assert.Equal(1,Application.loadedLevel);
		Assert.Equal(1,Time.timeScale);
	}

	[Fact]
	public void Next_level_goes_through_the_store_except_after_world_5_without_world_6()
	{
		// Scene 6 is world 1, level 5. Next goes through the store and sets LevelToLoad to 7,
		// which is world 2, level 1.
		Load(6);
		Press("UI_Manager.On_Next");
		Press("wait 0.5");
		Assert.Equal(32,Application.loadedLevel);
		Assert.True(Find<Store>().NextLevelButton.activeSelf);
		Assert.Equal(7,Store.LevelToLoad);

		// Scene 26 is 2+(5-1)*5+4, the last level of world 5. Without World 6 the player returns
		// to level selection on page 5: World 6 highlighted and the slider at -2000.
		Load(26);
		Press("UI_Manager.On_Pause");
		Press("UI_Manager.On_Next");
		Press("wait 1");
		Assert.Equal(1,Application.loadedLevel);
		Assert.Equal(1,Time.timeScale);
		Assert.True(Find<MainMenu>().Panel_Level_Selection.activeSelf);
		Assert.True(Find<MainMenu>().LevelOn.GetChild(5).GetChild(0).gameObject.activeSelf);
		Assert.Equal(-2000,Find<MainMenu>().LevelSlider.transform.localPosition.x);

		// With World 6 bought, Next goes through the store to scene 27, world 6 level 1.
		PlayerPrefs.SetInt("Level6Purchase",1);
		Load(26);
		Press("UI_Manager.On_Next");
		Press("wait 0.5");
		Assert.Equal(32,Application.loadedLevel);
		Assert.Equal(27,Store.LevelToLoad);
	}

	[Fact]
	public void The_human_rider_gets_the_saved_skins_and_ai_riders_random_ones()
	{
		PlayerPrefs.SetInt("Selected_Player_Skin",4);
		PlayerPrefs.SetInt("Selected_ATV_Skin",3);
		Load(2);
		Colors_Textures CT=Find<Colors_Textures>();
		// The player's car is built first, so skins[0] is the human rider. Reading .material
		// copies the shared texture into the renderer's instance.
		MySkin[] skins=Engine.Roots.Select(r => r.GetComponent<MySkin>()).Where(s => s).ToArray();
		Assert.Same(CT.Tex_Player[4],skins[0].rPlayer.material.mainTexture);
		foreach (MySkin skin in skins)
		{
			Texture body=skin.rATV.material.mainTexture;
			Assert.Contains(body,CT.Col_ATV);
			Assert.All(new[] { skin.FLWheel,skin.RLWheel,skin.BLWheel,skin.BRWheel },w => Assert.Same(body,w.material.mainTexture));
		}
		Assert.Same(CT.Col_ATV[3],skins[0].rATV.material.mainTexture);
		Assert.True(skins[1].isRandom);
		Assert.False(skins[0].isRandom);
	}

	[Fact]
	public void The_pool_spawns_reuses_vanishes_and_clears()
	{
		// Loading twice checks that Pooler.instance points at the current scene's pooler.
		Load(2);
		Load(2);
		Pooler P=Find<Pooler>();
		Assert.Same(P,Pooler.instance);
		P.SpawnObject("Coin",new Vector3(1,2,3),Quaternion.Euler(0,90,0),Vector3.one*2);
		GameObject first=P.LastPooledObj;
		Assert.True(first.activeSelf);
		Assert.Same(first,P.transform.GetChild(0).gameObject);
		Assert.Equal(new Vector3(1,2,3),first.transform.position);
		Assert.Equal(2,first.transform.localScale.x);
		// Euler(0,90,0) is a half-angle of 45° about y, so y is sin(45°), about 0.707.
		Assert.Equal(Math.Sin(Math.PI/4),first.transform.rotation.y,3);
		P.SpawnObject("Coin");
		Assert.NotSame(first,P.LastPooledObj);
		P.VanishObjects("Coin");
		Assert.False(first.activeSelf);
		P.SpawnObject("Coin");
		Assert.Same(first,P.LastPooledObj);
		// After Clear the next spawn is a new copy, and the pooler ends with three children.
		P.Clear();
		P.SpawnObject("Coin");
		Assert.NotSame(first,P.LastPooledObj);
		Assert.Equal(3,P.transform.childCount);
		P.SpawnObject("Nothing");
		Assert.Contains("No Object With That Name",output.ToString());
	}

	[Fact]
	public void The_rotator_spins_by_speed_and_time_and_the_screen_never_sleeps()
	{
		Engine.LoadScene(2);
		// The UI_Manager is removed before the first frame, so it gets no Start or Update.
		UnityEngine.Object.Destroy(Find<UI_Manager>());
		// 60 frames of 1/60 s at speed 90 should leave 90° about y, that is, y and w both about
		// 0.707.
		Press("wait 1");
		Assert.Equal(SleepTimeout.NeverSleep,Screen.sleepTimeout);
		Quaternion r=Find<Obj_Rotate>().transform.rotation;
		Assert.Equal(Math.Sin(Math.PI/4),r.y,3);
		Assert.Equal(Math.Cos(Math.PI/4),r.w,3);
	}
}
