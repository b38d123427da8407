/*
 * Skins a rider and vehicle from the texture lists on the main camera's Colors_Textures. AI cars
 * get random picks, and the human's car uses the indices saved in PlayerPrefs.
 */
using UnityEngine;

public class MySkin : MonoBehaviour
{
    public bool isRandom;
    public int SelectedColBike;
    public int SelectedSkinPlayer;
    public Renderer rPlayer;
    public Renderer rATV;
    public Renderer FLWheel;
    public Renderer RLWheel;
    public Renderer BLWheel;
    public Renderer BRWheel;
    Colors_Textures CT;
	// Use this for initialization
	void Start ()
    {
        CT = Camera.main.GetComponent<Colors_Textures>();
        // A car whose PlayerCar is not Human always gets a random skin, even when isRandom is
        // false in the Inspector.
        if (!GetComponent<PlayerCar>().Human)
        {
            isRandom = true;
        }
        if (isRandom)
        {
            // Random.Range with int bounds excludes the upper bound, so each index stays within
            // its list.
            SelectedSkinPlayer = Random.Range(0, CT.Tex_Player.Count);
            SelectedColBike = Random.Range(0, CT.Col_ATV.Count);
        }
        else
        {
            // Both indices default to 0, the first texture, when nothing has been saved yet.
            SelectedSkinPlayer = PlayerPrefs.GetInt("Selected_Player_Skin",0);
            SelectedColBike = PlayerPrefs.GetInt("Selected_ATV_Skin",0);
        }

        //Set player skin
        rPlayer.material.mainTexture = CT.Tex_Player[SelectedSkinPlayer];
        //Set ATV skin
        // Wheels share the ATV body texture so the whole vehicle stays one colour.
        BRWheel.material.mainTexture = rATV.material.mainTexture = BLWheel.material.mainTexture = RLWheel.material.mainTexture = FLWheel.material.mainTexture = CT.Col_ATV[SelectedColBike];
    }
}
