/*
 * Builds the game's scenes in code. Register fills Engine.Scenes with one builder delegate per
 * scene index and turns the more-games canvas and the coin into prefabs, so it must run before any
 * scene is loaded. Each builder makes its objects with the Make, Add and Model helpers and assigns
 * the scripts' fields directly. Common adds the camera, loading manager and purchase object that
 * every scene holds. The static Coin prefab is what each level's Pooler is given to spawn.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds each scene's objects and wires their fields as the Inspector would.
/// Art is blank placeholders with names. Scenes: 0 splash, 1 main menu, 2-31 the levels (world w
/// level n at 2+(w-1)*5+(n-1)), 32 the store.
/// </summary>
public static class Scenes
{
	static GameObject Coin;

	public static void Register()
	{
		Engine.Scenes.Clear();
		// Scene 0 gets an empty builder so that the menu, level and store builders land on their
		// documented indices.
		Engine.Scenes.Add(() => { });
		Engine.Scenes.Add(Main_Menu);
		for (int i=0;i<30;i++)
		{
			// Example: i=7 gives world 2, level 3, added as scene 2+7=9, which matches
			// 2+(2-1)*5+(3-1).
			int world=i/5+1,level=i%5+1;
			// world and level are declared inside the loop so each lambda captures its own pair; a
			// lambda that captured i would read 30 when the scene loads.
			Engine.Scenes.Add(() => Level(world,level));
		}
		Engine.Scenes.Add(Store_Scene);
		// Both prefabs start as roots of no scene yet; Engine.Prefab takes them out of Roots, so
		// LoadScene's Kill never reaches them, and stores them by name for Resources.Load.
		GameObject canvas=Make("Canvas_MoreGames");
		canvas.AddComponent<MoreGames_Manager>();
		Engine.Prefab(canvas);
		Coin=Make("Coin");
		Engine.Prefab(Coin);
	}

	static GameObject Make(string name,Transform parent=null,bool active=true)
	{
		GameObject go=new GameObject(name);
		go.transform.SetParent(parent);
		go.SetActive(active);
		return go;
	}
	static T Add<T>(string name,Transform parent=null) where T : Component,new()
	{
		return Make(name,parent).AddComponent<T>();
	}
	static Renderer Model(string name,Transform parent)
	{
		Renderer r=Add<Renderer>(name,parent);
		// Each model gets its own Material named after the object, so Show reports a texture only
		// once a skin sets mainTexture.
		r.sharedMaterial=new Material { name=name };
		return r;
	}

	/// <summary>What every scene holds: the main camera, a Loading_Manager and a Unity_IAP.</summary>
	static GameObject Common(bool textures)
	{
		GameObject camera=Add<Camera>("Main Camera").gameObject;
		if (textures)
		{
			Colors_Textures CT=camera.AddComponent<Colors_Textures>();
			// Tex_Player has indices 0 to 21 and Col_ATV has indices 0 to 9; the tests index these
			// lists directly, for example Tex_Player[20] and Col_ATV[9].
			CT.Tex_Player=Enumerable.Range(1,22).Select(i => new Texture { name="Rider_"+i }).ToList();
			CT.Col_ATV=Enumerable.Range(1,10).Select(i => new Texture { name="ATV_"+i }).ToList();
		}
		Loading_Manager LM=Add<Loading_Manager>("Loading_Manager");
		// The panel starts hidden and is a child of the Loading_Manager.
		LM.Loading_Panel=Make("Loading_Panel",LM.transform,false);
		Add<Unity_IAP>("Unity_IAP");
		return camera;
	}

	static void Main_Menu()
	{
		Common(false);
		MainMenu MM=Add<MainMenu>("MainMenu");
		MM.Panel_Main_Menu=Make("Panel_Main_Menu");
		MM.Panel_Level_Selection=Make("Panel_Level_Selection");
		MM.LevelSlider=Make("LevelSlider",MM.Panel_Level_Selection.transform);
		MM.LevelOn=Make("LevelOn",MM.Panel_Level_Selection.transform).transform;
		Transform[] holders=new Transform[6];
		for (int w=0;w<6;w++)
		{
			holders[w]=Make("World_"+(w+1),MM.LevelSlider.transform).transform;
			// The child order is load-bearing: Levels is child 0 of each World holder, and Label
			// and Stars are children 0 and 1 of each button. The tests reach buttons and stars by
			// these indices.
			Transform levels=Make("Levels",holders[w]).transform;
			for (int n=1;n<=5;n++)
			{
				Transform button=Add<Button>("Level_"+n,levels).transform;
				Add<Text>("Label",button).text=n.ToString();
				Transform stars=Make("Stars",button).transform;
				for (int s=1;s<=3;s++)
				{
					Add<Image>("Star_"+s,stars);
				}
			}
			// Each Dot_w has its Highlight as child 0, which the tests read through LevelOn.
			Make("Highlight",Make("Dot_"+(w+1),MM.LevelOn).transform);
		}
		MM.Level1Holder=holders[0];
		MM.Level2Holder=holders[1];
		MM.Level3Holder=holders[2];
		MM.Level4Holder=holders[3];
		MM.Level5Holder=holders[4];
		MM.Level6Holder=holders[5];
		// The lock is made after Levels, so Levels stays child 0 of the World_6 holder.
		MM.Level6Lock=Make("Level6Lock",holders[5]);
		MM.YellowStar=new Sprite { name="YellowStar" };
		MM.SilverStar=new Sprite { name="SilverStar" };
		MM.ControlsPanel=Make("ControlsPanel");
	}

	static void Store_Scene()
	{
		GameObject camera=Common(true);
		Store S=camera.AddComponent<Store>();
		Video_Ad_Store VAS=camera.AddComponent<Video_Ad_Store>();
		Transform ui=Make("Canvas_Store").transform;
		S.rPlayer=Model("Rider",ui);
		S.rATV=Model("ATV",ui);
		// These prices show up in the store's texts, for example "Buy skin 2 for 300 coins".
		S.PricePlayer=500;
		S.PriceATV=300;
		S.ButtonBuyATV=Make("ButtonBuyATV",ui);
		S.ButtonSelectATV=Make("ButtonSelectATV",ui);
		S.ButtonBuyPlayer=Make("ButtonBuyPlayer",ui);
		S.ButtonSelectPlayer=Make("ButtonSelectPlayer",ui);
		S.ExclusivePlayer=Make("ExclusivePlayer",ui);
		S.ExclusiveATV=Make("ExclusiveATV",ui);
		S.T_PriceATV=Add<Text>("T_PriceATV",ui);
		S.T_PricePlayer=Add<Text>("T_PricePlayer",ui);
		S.T_Money=Add<Text>("T_Money",ui);
		S.Prompt=Make("Prompt",ui);
		S.SuperPackButton=Make("SuperPackButton",ui);
		S.NoAdsButton=Make("NoAdsButton",ui);
		S.NextLevelButton=Make("NextLevelButton",ui);
		S.ButtonUnlockAll=Make("ButtonUnlockAll",ui);
		VAS.panel_reward_ok=Make("panel_reward_ok",ui);
		Video_Ad_Button_Blink blink=Add<Video_Ad_Button_Blink>("Video_Ad_Button_Blink",ui);
		blink.VAS=VAS;
		blink.Button_Ad=Add<Button>("Button_Ad",blink.transform).transform;
		blink.Max_Scale=1.2f;
		blink.Interval=1;
		blink.Speed=5;
	}

	static void Level(int world,int level)
	{
		Common(true);
		GameObject manager=Make("GameManager");
		GameManager GM=manager.AddComponent<GameManager>();
		GM.LevelNumber=level;
		// Worlds 1 to 6 map to enum values World_1 to World_6, that is, indices 0 to 5.
		GM.envType=(GameManager.EnvironmentType)(world-1);
		UI_Manager UI=manager.AddComponent<UI_Manager>();
		UI.Canvas_Pause=Make("Canvas_Pause");
		UI.PauseButton=Make("PauseButton");
		UI.ControlsPopUp=Make("ControlsPopUp");
		Car("Player_Car",true);
		Car("AI_Car",false);
		Pooler pooler=Add<Pooler>("Pooler");
		// ObjectsToPool is a non-public field, so it is set by reflection with the Coin prefab as
		// its only entry.
		typeof(Pooler).GetField("ObjectsToPool",BindingFlags.Instance|BindingFlags.NonPublic).SetValue(pooler,new[] { Coin });
		Add<Obj_Rotate>("Rotator").speed=90;
		Add<Never_Sleep>("Never_Sleep");
	}
	static void Car(string name,bool human)
	{
		GameObject car=Make(name);
		// Player_Car is built before AI_Car, so it comes earlier in Engine.Roots; the skin test
		// relies on this order.
		car.AddComponent<PlayerCar>().Human=human;
		MySkin skin=car.AddComponent<MySkin>();
		skin.rPlayer=Model("Rider",car.transform);
		skin.rATV=Model("Body",car.transform);
		skin.FLWheel=Model("FLWheel",car.transform);
		skin.RLWheel=Model("RLWheel",car.transform);
		skin.BLWheel=Model("BLWheel",car.transform);
		skin.BRWheel=Model("BRWheel",car.transform);
	}
}
