/*
 * Holds player progress as a singleton set in Awake. Each value is loaded from PlayerPrefs and
 * written back through the Save methods and the PlayerScore setter, so it persists across
 * sessions. The *Temp and AI fields are per-match figures that Awake resets and other code fills.
 * getScoreLevel maps the stored score onto the thresholds in ParagraphConfig.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataRuntime : MonoBehaviour
{
    public static DataRuntime Instance { get; private set; }
	public int killCount;

    public int playerSkin = 1;
    public int level = 1;
    public string playerName = string.Empty;
    public int  PlayCount=0;
    public bool HasGuid=false;
    public bool nameEditHasShown = false;

    private int _playerScore;
    public int _playerScoreTemp;
	public int _AttackCountTemp = 0;
	public int _beAttackCountTemp = 0;
	public int _super_fire_countTemp = 0;
	public int _aiCount = 0;
    public int[] _aiLevels;
    public int _aiLevelAverage = 0;
	public int _mapID = 0;
	public int _super_attack_count = 0;
	public int _mapFireCount = 0;

    void Awake() {
        Instance = this;
        // The key spelling "palyerBallSkin" must match the one in SavePlayerSkin, or the saved
        // skin will not be found.
        playerSkin = PlayerPrefs.GetInt("palyerBallSkin", playerSkin);
        level = PlayerPrefs.GetInt("playerBallLevel", level);
        playerName = PlayerPrefs.GetString("playerName", playerName);
		killCount = PlayerPrefs.GetInt ("killCount", killCount);
        PlayCount = PlayerPrefs.GetInt("PlayCount", 0);
        // Booleans are stored as ints, 1 for true and 0 for false.
        HasGuid = (PlayerPrefs.GetInt("HasGuid", 0) == 0) ? false : true;
        nameEditHasShown  = (PlayerPrefs.GetInt("nameEditHasShown",0)==0) ? false:true; 
        _playerScore = PlayerPrefs.GetInt("ParagraphScore", 0);
        _playerScoreTemp = 0;
        _AttackCountTemp = 0;
        _beAttackCountTemp = 0;
        _aiCount = 0;
		Application.targetFrameRate = 60;
    }
    public void Func_nameEditHasShown()
    {
        if(!nameEditHasShown)
        {
            PlayerPrefs.SetInt("nameEditHasShown", 1);
            // Re-reads the stored flag so the field reflects what PlayerPrefs now holds.
            nameEditHasShown = (PlayerPrefs.GetInt("nameEditHasShown", 0) == 0) ? false : true;
        }
    }



    public void OnGameEnd() {
        ++PlayCount;
        PlayerPrefs.SetInt("PlayCount", PlayCount);
    }

    public bool isNewGuid() {
        return false;
    }
    public bool isPlayCountZero()
    {
        return PlayCount == 0;
    }

    public void NewGuildWin() {
        HasGuid =true;
        PlayerPrefs.SetInt("HasGuid", 1);
    }
    
    public int PlayerScore
    {
        get { return _playerScore; }
        set
        {
            _playerScore = value;
            PlayerPrefs.SetInt("ParagraphScore", _playerScore);
        }
    }
    /// <summary>
    /// Scans thresholds from the highest index down and returns the first index whose threshold is
    /// strictly below the score. For example, thresholds 0, 10 and 30 with a score of 25 give 1,
    /// and a score not above any threshold gives 0. Keys are read as 0 to Count-1.
    /// </summary>
    public int getScoreLevel() {
        Dictionary<int, int> configScores = ParagraphConfig.Instance.level_Score;
        int score = ParagraphConfig.Instance.level_Score.Count;
        for (int i = score - 1; i >= 0; --i) {
            if (configScores[i] < _playerScore) {
                print("[Test] " + i + ", " + configScores[i] + ", " + _playerScore);
                return i;
            }
        }
        return 0;
    }
    public void SavePlayerSkin(int value) {
        playerSkin = value;
        PlayerPrefs.SetInt("palyerBallSkin", playerSkin);
    }
    public void SavePlayerLevel(int value) {
        level = value;
        PlayerPrefs.SetInt("playerBallLevel", level);
    }
    public void SavePlayerName(string value) {
        // An unchanged name writes nothing; a changed one also marks the name editor as shown.
        if (value != playerName) {
            Func_nameEditHasShown();
            playerName = value;
            PlayerPrefs.SetString("playerName", playerName);
        }
    }
	public void SaveKillCount(int value){
		// Adds value to the stored total rather than replacing it.
		killCount += value;
		PlayerPrefs.SetInt ("killCount", killCount);
	}

    public void SaveLoginTime() {
        PlayerPrefs.SetString("loginTime", DateTime.Now.ToString());
    }
}
