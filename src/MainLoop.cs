/*
 * Runs the match cycle as one endless coroutine through five phases: main menu, readying, playing,
 * ending and result. Each phase waits on something set elsewhere, in turn UIManager.hasReady,
 * canPlay, ballController.End() and UIManager.hasContinue. UpdateGameState records the phase,
 * rebuilds the arena when the phase is Starting and informs the UI. CreateScene picks a map
 * prefab, places the player and AI balls at marker transforms and configures the AI. LoopEnding
 * stores win and loss counts, the win rate, the score and the level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class MainLoop : MonoBehaviour
{
    public static MainLoop Instance { get; private set; }

    /// <summary>
    /// When set, Awake erases all saved PlayerPrefs and clears the flag so this happens only once
    /// per run.
    /// </summary>
    public bool reset = false;

    public float mapScalePer = 0.01f;
    public Vector3 mapMinScale = new Vector3(0.3f, 1, 0.3f);

    public GameObject[] levelScenes;

    public GameObject BeginGuid;

    public GameObject[] BeginerScenes;

    public GameObject aiBallPrefab;
    public GameObject playerBallPrefab;
    public string pushContent;
    public int PlayerCountryCode;

    public GameState gameState;

    GameObject scene;
    public BallController ballController = null;
    bool levelUP = false;

    public int leftTime; // seconds

    public bool timeUp;
    public bool canPlay = false;

    public GameObject goNameEdit;

    public GameObject goMainLight;

    public GameObject goDiGuangPrefab;

    public Text paragraphText;

    void Awake() {
        Instance = this;
        lxutil.SingletonDynamicManager<CMBAdmobUtil>.SingletonAndCreate();
        lxutil.SingletonDynamicManager<AnalyticsUtil>.SingletonAndCreate();
        if (reset) {
            PlayerPrefs.DeleteAll();
            reset = false;
        }
    }
    public void LightOn()
    {
    }
    public void LightOff()
    {
    }

    void Start()
    {
        // Item data is loaded before the loop starts because CreateScene, reached from the first
        // phase, draws AI names from BallInfoItem.items.
        BallInfoItem.LoadJson();

        StartCoroutine("Main2");
    }

    IEnumerator Main2()
    {
        for (;;)
        {
            // Each phase runs to completion before the next begins, and after the result phase the
            // cycle restarts at the main menu.
            yield return StartCoroutine(LoopMainUI());

            yield return StartCoroutine(LoopReadying());

            yield return StartCoroutine(LoopPlaying());

            yield return StartCoroutine(LoopEnding());

            yield return StartCoroutine(LoopResult());
        }
    }

    public void UpdateParagraphText() {
        paragraphText.text = DataRuntime.Instance.getScoreLevel().ToString();
    }

    IEnumerator LoopMainUI()
    {
        UIManager.Instance.hasContinue = false;
        UIManager.Instance.hasReady = false;
        // Stops the camera rise started by a win in LoopEnding before the next match.
        Camera.main.GetComponent<CameraWin>().enabled = false;
        timeUp = false;

        // Entering Starting rebuilds the whole scene through CreateScene, so every return to the
        // menu gives a fresh map.
        UpdateGameState(GameState.Starting);
        LightOff();
        UpdateParagraphText();

        if (Grade.Instance != null)
        {
            Grade.Instance.GetGrade();
        }

        if (levelUP)
        {
            levelUP = false;
        }

        while (!UIManager.Instance.hasReady)
            yield return null;
    }
    IEnumerator LoopReadying()
    {
        UpdateGameState(GameState.Readying);
        if (goNameEdit.activeSelf)
        {
            goNameEdit.SetActive(false);
        }
        ballController.Begin();
        // canPlay is cleared after Begin and then polled every 0.2 s; the phase ends 0.2 s after
        // something else sets it to true.
        canPlay = false;
        Ball.killCountTotal = 0;//kill count

        while (canPlay == false)
            yield return new WaitForSeconds(0.2f);

        yield return new WaitForSeconds(0.2f);
    }
    IEnumerator LoopPlaying()
    {
        UpdateGameState(GameState.Playing);

        // Polled once per frame until the controller reports the match is over.
        while (!ballController.End())
        {
            yield return null;
        }
    }

    IEnumerator LoopEnding()
    {
		// The match's kill count is added to the saved total before the win/loss split, so it is
		// counted either way.
		DataRuntime.Instance.SaveKillCount (this.GetKillNum());
        if (ballController.Win()) {
            // A win adds 5 to both the saved score and the temporary per-session score.
            DataRuntime.Instance.PlayerScore += 5;
			DataRuntime.Instance._playerScoreTemp += 5;

            if (!DataRuntime.Instance.isNewGuid())
            {
				DataRuntime.Instance.SavePlayerLevel(DataRuntime.Instance.level + 1);
				int winc = PlayerPrefs.GetInt("WinCount",0);
                ++winc;
                PlayerPrefs.SetInt("WinCount",winc);
				int failc = PlayerPrefs.GetInt("failedCount", 0);
				// Win rate is wins over all finished games; for example, 3 wins after this
				// increment and 1 failure give 0.75.
				float curWinRate = (winc * 1.0f) / ((winc + failc) * 1.0f);
				PlayerPrefs.SetFloat("WinRate", curWinRate);

                DataCollector.Instance.Win();

                // Only this win branch calls OnGameEnd, so PlayCount, which isNewBeginMode and
                // CreateScene use to pick beginner maps, advances only on wins.
                DataRuntime.Instance.OnGameEnd();
            }
            else {
                DataRuntime.Instance.NewGuildWin();
            }
            UpdateGameState(GameState.Win);
			if (Setting.canMusic ()) {
				GameObject.Find ("Audio").transform.Find ("Vectory").GetComponent<AudioSource> ().Play ();
			}
            // Starts the camera rise and holds the win state for 3 seconds before the result
            // phase.
            Camera.main.GetComponent<CameraWin>().enabled = true;
            yield return new WaitForSeconds(3.0f);
        } else
        {
            // In this branch winc holds the failure count and failedc the win count. The rate is
            // still wins over wins plus failures; for example, 3 wins and 2 failures give 0.6.
            int winc = PlayerPrefs.GetInt("failedCount", 0);
            ++winc;
            int failedc = PlayerPrefs.GetInt("WinCount", 0);
            float curWinRate = (failedc * 1.0f) / ((failedc + winc) * 1.0f);
            PlayerPrefs.SetFloat("WinRate", curWinRate);
            PlayerPrefs.SetInt("failedCount", winc);

            DataCollector.Instance.Faild();
            yield return null;
        }
    }
    IEnumerator LoopResult()
    {
        UpdateGameState(GameState.Settlement);
        while (!UIManager.Instance.hasContinue)
        {
            yield return null;
        }
    }
    void UpdateGameState(GameState state)
    {
        gameState = state;
        if (state == GameState.Starting)
            CreateScene();
        UIManager.Instance.UpdateBallPlayerState(state);
    }
    void SetAiByConfig(AiRateCfgInstance config_instance, int i, AIBall _AIBall) {
        // An index outside the config's ai array leaves the AI ball's current settings untouched.
        if (i < 0 || i >= config_instance.ai.Length) {
            return;
        }
        // The entry is a float and is truncated to an int AI config id.
        float id = config_instance.ai[i];
        AiCfgInstance _ai = AiConfig.getCfg((int)id);

        /*设置ai属性*/
        _AIBall.speed = _ai.speed;
        _AIBall.messRate = _ai.add_mess_rate;
        _AIBall.aiFollowMax = _ai.aiFollowMaxTime;
        _AIBall.aiFollowMin = _ai.aiFollowMinTime;
        _AIBall.fTimePerAttack = _ai.attack_rate;
        _AIBall.attackChangeFollowRate = _ai.beAttackChangeFollowRate;
        _AIBall.beAttackChangeStrategyRate = _ai.beAttackChangeStrategyRate;
        _AIBall.followFoodRate = _ai.followFoodRate;
        _AIBall.followRate = _ai.followRate;
        _AIBall.ignore_rate = _ai.ignore_rate;
        _AIBall.f_strategy_NoTarget[0] = _ai.f_strategy_NoTarget[0];
        _AIBall.f_strategy_NoTarget[1] = _ai.f_strategy_NoTarget[1];
        _AIBall.f_strategy_FollowDelay[0] = _ai.f_strategy_FollowDelay[0];
        _AIBall.f_strategy_FollowDelay[1] = _ai.f_strategy_FollowDelay[1];
        _AIBall.f_strategy_AttackNearest[0] = _ai.f_strategy_AttackNearest[0];
        _AIBall.f_strategy_AttackNearest[1] = _ai.f_strategy_AttackNearest[1];
        _AIBall.f_strategy_SmartAttackNearest[0] = _ai.f_strategy_SmartAttackNearest[0];
        _AIBall.f_strategy_SmartAttackNearest[1] = _ai.f_strategy_SmartAttackNearest[1];
    }

    void SetGuidAiByConfig(AIBall _AIBall, int id)
    {
        // Guide-mode AI take their settings from the guide list, using the id stored on their
        // spawn marker.
        GuidAiCfgInstance _ai = AiRateConfig.Instance._guidAi_list[id];
        _AIBall.speed = _ai.moveSpeed;
        _AIBall.guidMass = _ai.mess;
        _AIBall.ignore_rate = _ai.ignore;
        _AIBall.f_strategy_NoTarget[0] = _ai.f_strategy_NoTarget[0];
        _AIBall.f_strategy_NoTarget[1] = _ai.f_strategy_NoTarget[1];
        _AIBall.f_strategy_FollowDelay[0] = _ai.f_strategy_FollowDelay[0];
        _AIBall.f_strategy_FollowDelay[1] = _ai.f_strategy_FollowDelay[1];
        _AIBall.f_strategy_AttackNearest[0] = _ai.f_strategy_AttackNearest[0];
        _AIBall.f_strategy_AttackNearest[1] = _ai.f_strategy_AttackNearest[1];
        _AIBall.f_strategy_SmartAttackNearest[0] = _ai.f_strategy_SmartAttackNearest[0];
        _AIBall.f_strategy_SmartAttackNearest[1] = _ai.f_strategy_SmartAttackNearest[1];
    }

    bool isNewBeginMode()
    {
        int gameC = PlayerPrefs.GetInt("PlayCount", 0);
        // Beginner maps are used while the saved play count is below the number of beginner
        // scenes; with 3 scenes, that means counts 0, 1 and 2.
        if (gameC < BeginerScenes.Length)
            return true;
        else
            return false;
    }

    void CreateScene()
    {
        // Rebuilding destroys the previous scene and every child under the "Bleeding" object.
        // Destroy is deferred to the end of the frame, so the child count stays fixed while the
        // loop runs.
        if (scene != null)
        {
            Destroy(scene);

            Transform trans = GameObject.Find("Bleeding").transform;
            int childCount = trans.childCount;
            for (int i = 0; i < childCount; i++)
            {
                GameObject go = trans.GetChild(i).gameObject;
                Destroy(go);
            }
        }

        Camera.main.GetComponent<AudioListener>().enabled = false;

        // fill scene
        GameObject prefab = null;
        // Map choice is the guide map, otherwise the beginner scene indexed by play count (clamped
        // to the last one), otherwise a level scene chosen by level modulo the scene count. For
        // example, level 7 with 5 scenes gives index 2.
        if (DataRuntime.Instance.isNewGuid())
        {
            prefab = BeginGuid;
        }
        else if (isNewBeginMode())
        {
            int gameC = PlayerPrefs.GetInt("PlayCount", 0);
            if ((gameC >= 0) && (gameC < BeginerScenes.Length))
            {
                prefab = BeginerScenes[gameC];
            }
            else
            {
                gameC = BeginerScenes.Length - 1;
                prefab = BeginerScenes[gameC];
            }
        }
        else
        {
            int level = DataRuntime.Instance.level % levelScenes.Length;
            prefab = levelScenes[level];
        }
		DataRuntime.Instance._mapID = prefab.GetComponent<ID> ().id;
        scene = Instantiate(prefab);
        scene.transform.localPosition = Vector3.zero;
        // Each scene gets a fresh BallController, and the player and every AI ball are registered
        // in its balls list.
        ballController = scene.AddComponent<BallController>();

        CameraDistanceSetting cameraSetting = scene.GetComponent<CameraDistanceSetting>();
        // player
        Transform PlayerTemp = scene.transform.Find("PlayerTemp");
        GameObject goPlayerBall = Instantiate(playerBallPrefab, scene.transform);
        GameObject goSpotLight = Instantiate(goDiGuangPrefab, scene.transform);
        // The spotlight sits 0.25 above the player marker and is scaled by the player's x scale.
        goSpotLight.transform.localPosition = PlayerTemp.localPosition + new Vector3(0.0f, 0.25f, 0.0f);
        goSpotLight.transform.localScale *= goPlayerBall.transform.localScale.x;

        UI_ElementHolder uiEvent = GameObject.Find("PlayerEvent").GetComponent<UI_ElementHolder>();
        PlayerBall playerBall = goPlayerBall.GetComponent<PlayerBall>();
        playerBall.ctd = uiEvent.ctd;
        playerBall.ballController = ballController;
        playerBall.goSpotLightMesh = goSpotLight;
        goPlayerBall.transform.localPosition = PlayerTemp.localPosition;
        // The player is turned 180 degrees about Y. A scene without CameraDistanceSetting leaves
        // the player's camera distance as it was.
        goPlayerBall.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
        if (cameraSetting != null)
        {
            playerBall.cameraDistance = cameraSetting.distance;
        }
        // The PlayerTemp marker only supplies a position and is removed once used.
        Destroy(PlayerTemp.gameObject);
        ballController.balls.Add(goPlayerBall);
        ballController.playerBall = goPlayerBall;

        // ai
        float nowWinRate = PlayerBall.getWinRate();
        AiRateCfgInstance ai_config_instance = null;
        // A null config marks guide mode, in which each AI reads its settings through its spawn
        // marker's guidAiID instead.
        if (DataRuntime.Instance.isNewGuid())
        {
            ai_config_instance = null;
        }
        else if (isNewBeginMode())
        {
            ai_config_instance = AiRateConfig.getCfg(AiRateConfig.Instance.newBeginerRate);
        }
        else
        {
            ai_config_instance = AiRateConfig.getCfg(nowWinRate);
        }

        Transform AisTemp = scene.transform.Find("Ais");
        List<Transform> toDestroy = new List<Transform>();
        List<BallInfoItem> usedInfo = new List<BallInfoItem>();
        UI_Ready.names.Clear();
		// count is read before the loop. New AI balls are parented under the same "Ais" transform
		// and appended after the markers, so GetChild(i) for i below count returns only markers.
		int count = AisTemp.childCount;
		DataRuntime.Instance._aiCount = count;
        DataRuntime.Instance._aiLevels = new int[count];
        for (int i = 0; i < count; ++i)//ai出生点
        {
            Transform child = AisTemp.GetChild(i);
            GameObject go = Instantiate(aiBallPrefab, AisTemp);
            go.SetActive(false);
            go.transform.localPosition = child.localPosition;
            AIBall ai = go.GetComponent<AIBall>();
            ai.ballController = ballController;
            ai.ballInfoItem = GetBallInfo(usedInfo);
            UI_Ready.names.Add(ai.ballInfoItem.Name);
            // The first six markers use the config entry at their own index and later ones reuse
            // entry 0; guide-mode AI leave their _aiLevels slot at 0.
            if (ai_config_instance != null && i >= 0 && i < 6)
            {
                SetAiByConfig(ai_config_instance, i, ai);
                DataRuntime.Instance._aiLevels[i] = (int)ai_config_instance.ai[i];
            }
            else if(ai_config_instance != null){
                SetAiByConfig(ai_config_instance, 0, ai);
                DataRuntime.Instance._aiLevels[i] = (int)ai_config_instance.ai[0];
            }
            else if (ai_config_instance == null) {
                int guidId = child.GetComponent<guidAiID>().ID;
                SetGuidAiByConfig(ai, guidId);
            }

            ballController.balls.Add(go);
            toDestroy.Add(child);
        }
        int sum = 0;
        for (int i = 0; i < DataRuntime.Instance._aiLevels.Length; ++i) {
            sum += DataRuntime.Instance._aiLevels[i];
        }
        // The average is truncated: levels 2, 3 and 3 give 8/3, which is stored as 2.
        DataRuntime.Instance._aiLevelAverage = (int)((sum * 1.0f) / count);

        // Markers are destroyed after the loop, once every AI has taken its position.
        for (int i = 0; i < toDestroy.Count; ++i)
        {
            Destroy(toDestroy[i].gameObject);
        }

        ballController.mapBox = scene.transform.Find("Map").gameObject;

        playerBall.headInfo.refresh();

        if (Grade.Instance != null)
        {
            Grade.Instance.GetGrade();
        }
        playerBall.ctd.clear();
    }


    BallInfoItem GetBallInfo(List<BallInfoItem> usedInfo)
    {
        BallInfoItem info;
        // Draws random items until one not yet used in this scene is found, so BallInfoItem.items
        // needs at least as many entries as there are AI markers or the loop does not end. The
        // chosen item's kill count is reset.
        do
        {
            int rnd = Random.Range(0, BallInfoItem.items.Length);
            info = BallInfoItem.items[rnd];
            info.killed = 0;
        } while (usedInfo.Contains(info));
        usedInfo.Add(info);

        return info;
    }
    public void ChangePlayerBallSkin(bool next)
    {	
        ballController.playerBall.GetComponent<PlayerBall>().ChangePalyerBallSkin(next);
    }

    public void RotatePlayerBall(Vector3 direction)
    {
        // Drag input is ignored once the match has ended.
        if (!ballController.End())
        {
            ballController.playerBall.GetComponent<PlayerBall>().onDrag(direction);
        }
    }
    public void ImpluseForce()
    {
        Rigidbody r = ballController.playerBall.GetComponent<Rigidbody>();
        if (r)//瞬间推力
        {
            // Pushes the player with an impulse of 50 along its current velocity direction. A ball
            // at rest has a zero direction and gets no push.
            Vector3 dir = r.velocity.normalized;
            r.AddForce(dir * 50f, ForceMode.Impulse);
        }
    }
    public bool Win()
    {
        return ballController.Win();
    }
    public int GetKillNum()
    {
        return GetKillBallInfo().Count;
    }
    public string GetKillerName()
    {
        return ballController.killerName;
    }
    public List<BallInfoItem> GetKillBallInfo()
    {
        return ballController.killBallInfoList;
    }
    public List<BallInfoItem> GetReportInfo()
    {
        return ballController.ballInfoList;
    }
    public int GetRank()
    {
        int totalCount = ballController.balls.Count;
        // A winner is ranked 1; otherwise the rank is one more than the size of the controller's
        // balls list, so 4 balls give a rank of 5.
        if (ballController.Win())
        {
            return 1;
        }
        return totalCount + 1;
    }
}
