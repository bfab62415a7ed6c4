/*
 * Loads two CSV tables at Start. The first maps ranges of player win rate to six per-AI values;
 * the second holds tutorial AI rows with move speed, ignore and mess values plus the same strategy
 * bands AiConfig builds. Like AiConfig, it exposes itself as Instance only while enabled. getCfg
 * scans the rate rows for the first range that contains a given rate.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiRateConfig : MonoBehaviour {
    public TextAsset text;
    public TextAsset GuidText;

    /// <summary>
    /// Tutorial AI settings keyed by the id column, which is not stored in the instance itself.
    /// </summary>
    public Dictionary<int ,GuidAiCfgInstance> _guidAi_list = new Dictionary<int, GuidAiCfgInstance>();
    public float newBeginerRate;

    public  Dictionary<int ,AiRateCfgInstance> list = new Dictionary<int ,AiRateCfgInstance>();

	public static AiRateConfig Instance = null;
	void Start () {
        loadConfig();
        loadGuidConfig();
    }

    void OnEnable() {
        Instance = this;
    }

    void OnDisable() {
        Instance = null;
    }
    private void loadGuidConfig(){
        CSV cVS = new CSV();
        cVS.loadDataPublic(GuidText.bytes);
        int size = cVS.getCount();

        for (int i = 1; i <= size; i++) {
            GuidAiCfgInstance gaci = new GuidAiCfgInstance();
            int id = cVS.getInt(i, "id");
			gaci.moveSpeed = cVS.getFloat(i, "MoveSpeed");
			gaci.ignore = cVS.getFloat(i, "ignore");
			gaci.mess = cVS.getFloat(i, "mess");
            float tNTarge = cVS.getFloat(i, "strategy_NoTarget");
            float tFDelay = cVS.getFloat(i, "strategy_FollowDelay");
            float tANearest = cVS.getFloat(i, "strategy_AttackNearest");
            float tSmartANearest = cVS.getFloat(i, "strategy_SmartAttackNearest");
            // Weights are normalized exactly as in AiConfig: weights 2, 1, 1 and 0 give the bands
            // [0, 50), [50, 75), [75, 100) and [100, 100).
            float wsum = tNTarge + tFDelay + tANearest + tSmartANearest;
            float wNTarget = tNTarge / wsum;
            float wFdelay = tFDelay / wsum;
            float wANearest = tANearest / wsum;
            float wSmartANearest = tSmartANearest / wsum;

            gaci.f_strategy_NoTarget[0] = 0;
            gaci.f_strategy_NoTarget[1] = wNTarget * 100;

            gaci.f_strategy_FollowDelay[0] = gaci.f_strategy_NoTarget[1];
            gaci.f_strategy_FollowDelay[1] = gaci.f_strategy_NoTarget[1] + wFdelay * 100;

            gaci.f_strategy_AttackNearest[0] = gaci.f_strategy_FollowDelay[1];
            gaci.f_strategy_AttackNearest[1] = gaci.f_strategy_FollowDelay[1] + wANearest * 100;

            gaci.f_strategy_SmartAttackNearest[0] = gaci.f_strategy_AttackNearest[1];
            gaci.f_strategy_SmartAttackNearest[1] = gaci.f_strategy_AttackNearest[1] + wSmartANearest * 100;
            
            // A repeated id makes Dictionary.Add throw.
            _guidAi_list.Add(id, gaci);
        }
    }
    private void loadConfig() {
        CSV cVS = new CSV();
        cVS.loadDataPublic(text.bytes);
        int size = cVS.getCount();

        for (int i = 1; i <= size; i++) {
            AiRateCfgInstance arci = new AiRateCfgInstance();
            arci.id = cVS.getInt(i, "id");
            arci.playerWinRateMin = cVS.getFloat(i, "playerWinMin");
            arci.playerWinRateMax = cVS.getFloat(i, "playerWinMax");
            // Columns ai_1 to ai_6 land at indices 0 to 5.
            arci.ai = new float[6];
            arci.ai[0] = cVS.getFloat(i, "ai_1");
            arci.ai[1] = cVS.getFloat(i, "ai_2");
            arci.ai[2] = cVS.getFloat(i, "ai_3");
            arci.ai[3] = cVS.getFloat(i, "ai_4");
            arci.ai[4] = cVS.getFloat(i, "ai_5");
            arci.ai[5] = cVS.getFloat(i, "ai_6");
            list.Add(arci.id, arci);
        }
    }

    /// <summary>
    /// Both ends of each range are inclusive. With rows [0, 0.5] and [0.5, 1], a rate of 0.5
    /// matches both, and whichever row the dictionary enumerates first wins. A rate outside every
    /// range returns null.
    /// </summary>
    public static AiRateCfgInstance getCfg(float rate) {
        foreach (var item in Instance.list) {
            float min = item.Value.playerWinRateMin, max = item.Value.playerWinRateMax;
            if (rate >= min && rate <= max)
                return item.Value;
        }
        return null;
    }
}

/// <summary>
/// One row of the rate table: a win-rate range and six values, one per AI column.
/// </summary>
public class AiRateCfgInstance {
    public int id;
    public float playerWinRateMin;
    public float playerWinRateMax;
    public float[] ai;
}

/// <summary>
/// One tutorial AI row. The strategy arrays hold [low, high) bands on a 0–100 scale.
/// </summary>
public class GuidAiCfgInstance {
	public float moveSpeed;
	public float ignore;
	public float mess;
	public float[] f_strategy_NoTarget = new float[2];
    public float[] f_strategy_FollowDelay = new float[2];
    public float[] f_strategy_AttackNearest = new float[2];
    public float[] f_strategy_SmartAttackNearest = new float[2];
}
