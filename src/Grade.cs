using UnityEngine;

/// <summary>
/// The menu's rank badge, drawn by the refreshNameAdnDuanWei beside it.
/// </summary>
public class Grade : MonoBehaviour
{
	public static Grade Instance;

	void Awake()
	{
		Instance = this;
	}

	public void GetGrade()
	{
		GetComponent<refreshNameAdnDuanWei>().refresh();
	}
}
