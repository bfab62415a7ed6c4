using UnityEngine;

/// <summary>
/// The player's sound and vibration switches, on unless saved as 0.
/// </summary>
public class Setting
{
	public static bool canMusic()
	{
		return PlayerPrefs.GetInt("music", 1) != 0;
	}

	public static bool canVibrate()
	{
		return PlayerPrefs.GetInt("vibrate", 1) != 0;
	}
}
