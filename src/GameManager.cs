using UnityEngine;

/// <summary>
/// The level's world and number, and the controls chosen in the main menu.
/// </summary>
public class GameManager : MonoBehaviour
{
	public enum EnvironmentType {World_1,World_2,World_3,World_4,World_5,World_6}
	public static bool DefaultControls;
	public int LevelNumber;
	public EnvironmentType envType;
}
