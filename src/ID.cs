using UnityEngine;

/// <summary>
/// The id of a map prefab.
/// </summary>
public class ID : MonoBehaviour
{
	public int id;
}
