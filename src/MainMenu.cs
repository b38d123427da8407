/*
 * Builds the main menu and the level-selection screen from progress saved in PlayerPrefs. Awake
 * collects five buttons per world, and Start then calls Set_Levels, which unlocks buttons and
 * colours stars from the saved values. Start also picks which panel opens and applies the saved
 * control scheme. ChangeLevel and SetPosition share the static SelectedLevel to slide between
 * worlds and mark the current one. Level buttons and the store both load the last scene in the
 * build through Loading_Manager, and the Store flags tell that scene what to do.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
   public GameObject Panel_Main_Menu;
   public GameObject Panel_Level_Selection;

   public Transform Level1Holder;
   public Transform Level2Holder;
   public Transform Level3Holder;
    public Transform Level4Holder;
    public Transform Level5Holder;
    public Transform Level6Holder;

    /// <summary>
    /// Highest unlocked level index per world, read from PlayerPrefs in Set_Levels; -1 means no
    /// level in that world is unlocked.
    /// </summary>
    private int Completed1;
    private int Completed2;
    private int Completed3;
    private int Completed4;
    private int Completed5;
    private int Completed6;

    public GameObject LevelSlider;
    public Transform LevelOn;
    /// <summary>
    /// Static, so the chosen world survives scene loads and is shown again when Start calls
    /// ChangeLevel(0).
    /// </summary>
    public static int SelectedLevel;

    /// <summary>
    /// Filled in Awake with five buttons each, indexed 0 to 4 by level position inside the world.
    /// </summary>
    private List<Button> Level1 = new List<Button>();
    private List<Button> Level2 = new List<Button>();
    private List<Button> Level3 = new List<Button>();
    private List<Button> Level4 = new List<Button>();
    private List<Button> Level5 = new List<Button>();
    private List<Button> Level6 = new List<Button>();

    public GameObject Level6Lock;

    public Sprite YellowStar;
    public Sprite SilverStar;

    public GameObject ControlsPanel;

    public MoreGames_Manager MGM;


    void Awake()
    {
        // Each holder's first child holds the five level buttons, so button K is
        // GetChild(0).GetChild(K); fewer than five children would throw here.
        for(int K=0;K<5; K++)
        {
            Level1.Add(Level1Holder.GetChild(0).GetChild(K).GetComponent<Button>());
            Level2.Add(Level2Holder.GetChild(0).GetChild(K).GetComponent<Button>());
            Level3.Add(Level3Holder.GetChild(0).GetChild(K).GetComponent<Button>());
            Level4.Add(Level4Holder.GetChild(0).GetChild(K).GetComponent<Button>());
            Level5.Add(Level5Holder.GetChild(0).GetChild(K).GetComponent<Button>());
            Level6.Add(Level6Holder.GetChild(0).GetChild(K).GetComponent<Button>());
        }
    }

    void SetControls()
    {

    }
	// Use this for initialization
	void Start ()
    {
        GameObject Obj = Instantiate(Resources.Load("Canvas_MoreGames") as GameObject); //Instantiate MoreGames Prefab
        MGM = Obj.GetComponent<MoreGames_Manager>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Set_Levels();

        // Store.isPlay opens the level-selection panel directly, and it is cleared so that a later
        // entry shows the main menu instead.
        if (Store.isPlay)
        {
            Store.isPlay = false;
            Panel_Main_Menu.SetActive(false);
            Panel_Level_Selection.SetActive(true);
        }
        else
        {
            Panel_Main_Menu.SetActive(true);
            Panel_Level_Selection.SetActive(false);
        }

        // Hides every world's highlight first, so only the one that ChangeLevel(0) turns back on
        // stays visible.
        for(int K=0; K< LevelOn.childCount; K++)
        {
            LevelOn.GetChild(K).GetChild(0).gameObject.SetActive(false);
        }

        // The world 6 lock stays visible until the Level6Purchase flag has been set to 1 by
        // Level6PurchaseCallback.
        Level6Lock.SetActive(PlayerPrefs.GetInt("Level6Purchase", 0) == 0);

        // Passing 0 keeps the stored SelectedLevel, only re-highlighting it and moving the slider
        // to it.
        ChangeLevel(0);
        
        // With no saved ControlSetting the controls panel is shown so the player chooses one;
        // SelectControl saves the choice and hides it.
        if (!PlayerPrefs.HasKey("ControlSetting"))
        {
            ControlsPanel.SetActive(true);
        }
        else
        {
            GameManager.DefaultControls = PlayerPrefs.GetInt("ControlSetting") == 0;
            ControlsPanel.SetActive(false);
        }
	}
	
    /// <summary>
    /// True is saved as 0 and false as 1, matching the "== 0" check in Start.
    /// </summary>
    public void SelectControl(bool cSetting)
    {
        GameManager.DefaultControls = cSetting;
        if (cSetting)
        {
            PlayerPrefs.SetInt("ControlSetting", 0);
        }
        else
        {
            PlayerPrefs.SetInt("ControlSetting", 1);
        }
        ControlsPanel.SetActive(false);
    }

    public void PurchaseLevel6()
    {
        Unity_IAP IAP = FindObjectOfType<Unity_IAP>();
        if (IAP)
        {
            IAP.BuyNow_World_6();
        }
    }

    public void Level6PurchaseCallback()
    {
        PlayerPrefs.SetInt("Level6Purchase", 1);
        // Setting World_6_Levels to 0 unlocks only the first level of world 6, as Set_Levels
        // treats index K as unlocked when K <= 0.
        PlayerPrefs.SetInt("World_6_Levels", 0);
        PlayerPrefs.Save();
        Level6[0].interactable = true;
        Level6Lock.SetActive(false);
    }

    void ChangeLevel(int x)
    {
        // The old world's highlight is switched off before SelectedLevel changes, or it would stay
        // lit.
        LevelOn.GetChild(SelectedLevel).GetChild(0).gameObject.SetActive(false);

        SelectedLevel += x;
        // Wraps around the slider's children: with 6 worlds, index 5 plus 1 gives 6 and becomes 0,
        // and index 0 minus 1 gives 5.
        if(SelectedLevel >= LevelSlider.transform.childCount)
        {
            SelectedLevel = 0;
        }else if(SelectedLevel < 0)
        {
            SelectedLevel = LevelSlider.transform.childCount - 1;
        }

        LevelOn.GetChild(SelectedLevel).GetChild(0).gameObject.SetActive(true);
       
        SetPosition();
    }

    public void NextButton()
    {
        ChangeLevel(1);
    }
    public void PreviousButton()
    {
        ChangeLevel(-1);
    }

    void SetPosition()
    {
        // A running slide is cancelled first so fast taps do not leave two tweens moving the
        // slider at once.
        LeanTween.cancel(LevelSlider);
        // Each world is 400 units wide, so SelectedLevel 2 slides the slider to local x -800 over
        // half a second.
        LeanTween.moveLocalX(LevelSlider, -400 * SelectedLevel,0.5f);
    }

    void Set_Levels()
    {
        // World 1 defaults to 0 so its first level is always playable on a fresh install; the
        // other worlds default to -1, which locks every level.
        Completed1 = PlayerPrefs.GetInt("World_1_Levels",0);
        Completed2 = PlayerPrefs.GetInt("World_2_Levels", -1);
        Completed3 = PlayerPrefs.GetInt("World_3_Levels", -1);
        Completed4 = PlayerPrefs.GetInt("World_4_Levels", -1);
        Completed5 = PlayerPrefs.GetInt("World_5_Levels", -1);
        Completed6 = PlayerPrefs.GetInt("World_6_Levels",-1);

        int Lvl_Place = 0;
        int Coloum_Num = 0;

        for(int K=0; K<5; K++)
        {
            // A button is interactable when its index is not above the saved value, for example a
            // value of 2 unlocks levels 0, 1 and 2.
            if (K <= Completed1)
            {
                Level1[K].interactable = true;
            }
            else
            {
                Level1[K].interactable = false;
            }
            // The key joins the world and the 1-based level number, so world 1 level 3 reads
            // "World_13"; a missing key gives place 6 and therefore no stars.
            Lvl_Place = PlayerPrefs.GetInt("World_1" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            // Child 1 of each button holds three star images; the first Coloum_Num of them get the
            // yellow sprite and the rest the silver one.
            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level1[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level1[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }

            if (K <= Completed2)
            {
                Level2[K].interactable = true;
            }
            else
            {
                Level2[K].interactable = false;
            }
            Lvl_Place = PlayerPrefs.GetInt("World_2" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level2[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level2[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }

            if (K <= Completed3)
            {
                Level3[K].interactable = true;
            }
            else
            {
                Level3[K].interactable = false;
            }
            Lvl_Place = PlayerPrefs.GetInt("World_3" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level3[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level3[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }

            if (K <= Completed4)
            {
                Level4[K].interactable = true;
            }
            else
            {
                Level4[K].interactable = false;
            }
            Lvl_Place = PlayerPrefs.GetInt("World_4" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level4[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level4[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }

            if (K <= Completed5)
            {
                Level5[K].interactable = true;
            }
            else
            {
                Level5[K].interactable = false;
            }
            Lvl_Place = PlayerPrefs.GetInt("World_5" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level5[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level5[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }

            if (K <= Completed6)
            {
                Level6[K].interactable = true;
            }
            else
            {
                Level6[K].interactable = false;
            }
            Lvl_Place = PlayerPrefs.GetInt("World_6" + (K + 1).ToString(), 6);
            Coloum_Num = CheckPosition(Lvl_Place);

            for (int M = 0; M < 3; M++)
            {
                if (M < Coloum_Num)
                {
                    Level6[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = YellowStar;
                }
                else
                {
                    Level6[K].transform.GetChild(1).GetChild(M).GetComponent<Image>().sprite = SilverStar;
                }
            }
        }
    }

    /// <summary>
    /// Turns a finishing place into stars: 1st gives 3, 2nd gives 2, 3rd gives 1, and any other
    /// value, including the unplayed 6, gives 0.
    /// </summary>
    int CheckPosition(int Place)
    {
        int Star = 0;
        switch (Place)
        {
            case 1:
                Star = 3;
                break;

            case 2:
                Star = 2;
                break;

            case 3:
                Star = 1;
                break;

            default:
                Star = 0;
                break;
        }
        return Star;
    }

    public void MoreGamesClick()
    {
        MGM.OnMG_Click();
    }

    public void On_Store()
    {
        Store.PlayReady = false;
        // PlayReady false tells the loaded scene to open the store rather than start a race.
        FindObjectOfType<Loading_Manager>().Load_Level(Application.levelCount - 1, 0.1f, false);
    }

    /// <summary>
    /// PlayReady true with LevelToLoad tells the same loading scene to start the chosen level.
    /// </summary>
    public void OnClick_Levels(int lvlNumber)
    {
        Store.PlayReady = true;
        Store.LevelToLoad = lvlNumber;
        FindObjectOfType<Loading_Manager>().Load_Level(Application.levelCount - 1, 0.1f, false);
    }

    //Social_Links
    public void Twitter() // Twitter
    {
        Application.OpenURL("https://twitter.com/SampleStudio");
    }

    public void Facebook() //Facebook
    {
        Application.OpenURL("https://www.facebook.com/SampleStudio/");
    }

    public void Instagram()//Instagram
    {
        Application.OpenURL("https://www.instagram.com/samplestudio/");
    }

    public void Youtube() // Youtube
    {
        Application.OpenURL("https://www.youtube.com/channel/SampleStudio");
    }

    //General
    public void On_Play()
    {
        Panel_Main_Menu.SetActive(false);
        Panel_Level_Selection.SetActive(true);
    }
    public void On_Back()
    {
        Panel_Main_Menu.SetActive(true);
        Panel_Level_Selection.SetActive(false);
    }
    public void On_Exit()
    {
        Application.Quit();
    }

    //Reset Levels
    public void ResetData()
    {
        // Resets skin choices and unlocks only world 1's first level, matching the defaults in
        // Set_Levels.
        PlayerPrefs.SetInt("Selected_Player_Skin", 0);
        PlayerPrefs.SetInt("Selected_ATV_Skin", 0);
        PlayerPrefs.SetInt("World_1_Levels", 0);
        PlayerPrefs.SetInt("World_2_Levels", -1);
        PlayerPrefs.SetInt("World_3_Levels", -1);
        PlayerPrefs.SetInt("World_4_Levels", -1);
        PlayerPrefs.SetInt("World_5_Levels", -1);
        // Place 6 is the unplayed default: no stars.
        for (int K = 1; K <= 6; K++)
        {
            for (int M = 1; M <= 5; M++)
            {
                // The world and level numbers are joined without a separator, so K 2 and M 4 write
                // "World_24", the same key Set_Levels reads.
                PlayerPrefs.SetInt("World_" + K + M, 6);
            }
        }
        PlayerPrefs.Save();
        // Refreshes the buttons and stars at once, so the cleared progress appears without
        // reloading the scene.
        Set_Levels();
    }
}
