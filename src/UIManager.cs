using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the panel of each stage of a round and takes the player's Play and Continue taps.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public bool hasReady;
	public bool hasContinue;

	public GameObject menuPanel;
	public GameObject readyPanel;
	public GameObject hudPanel;
	public GameObject resultPanel;
	public Text resultText;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateBallPlayerState(GameState state)
	{
		menuPanel.SetActive(state == GameState.Starting);
		readyPanel.SetActive(state == GameState.Readying);
		hudPanel.SetActive(state == GameState.Playing);
		resultPanel.SetActive(state == GameState.Win || state == GameState.Settlement);
		if (state == GameState.Settlement)
		{
			MainLoop main = MainLoop.Instance;
			resultText.text = "Rank " + main.GetRank() + "\nKills " + main.GetKillNum();
			if (!main.Win() && main.GetKillerName() != null)
			{
				resultText.text += "\nKnocked out by " + main.GetKillerName();
			}
		}
	}
}
