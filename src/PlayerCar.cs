using UnityEngine;

/// <summary>
/// A car in the race; Human marks the player's own, every other one is an AI rider.
/// </summary>
public class PlayerCar : MonoBehaviour
{
	public bool Human;
}
