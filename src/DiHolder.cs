using UnityEngine;

/// <summary>
/// Holds the blood-mark prefab that a hit ball leaves on the map.
/// </summary>
public class DiHolder : MonoBehaviour
{
	public static DiHolder Instance;
	public GameObject di;

	void Awake()
	{
		Instance = this;
	}
}
