using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skin textures on the main camera, by index: rider textures and ATV colours.
/// </summary>
public class Colors_Textures : MonoBehaviour
{
	public List<Texture> Tex_Player,Col_ATV;
}
