using UnityEngine;

/// <summary>
/// On a guide map's AI spawn point: the row of the guide AI table the ball takes.
/// </summary>
public class guidAiID : MonoBehaviour
{
	public int ID;
}
