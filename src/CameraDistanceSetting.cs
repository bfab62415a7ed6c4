using UnityEngine;

/// <summary>
/// How far the camera stays from the player's ball on this map.
/// </summary>
public class CameraDistanceSetting : MonoBehaviour
{
	public float distance;
}
