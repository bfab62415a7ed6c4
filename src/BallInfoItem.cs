using UnityEngine;

/// <summary>
/// A ball's name and country, and what happened to it this round. The names are read once from
/// Resources/BallInfo.json.
/// </summary>
[System.Serializable]
public class BallInfoItem
{
	public string Name;
	public int Country;
	public int killed;
	public bool bDie;

	public static BallInfoItem[] items;

	[System.Serializable]
	public class ItemList
	{
		public BallInfoItem[] items;
	}

	public static void LoadJson()
	{
		TextAsset asset = Resources.Load<TextAsset>("BallInfo");
		items = JsonUtility.FromJson<ItemList>(asset.text).items;
	}
}
