using UnityEngine;

/// <summary>
/// One skin: the material it puts on its part and its icon on the skin screen.
/// </summary>
[System.Serializable]
public class SkinData
{
	public Material meshMat;
	public Sprite icon;
}
