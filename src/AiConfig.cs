/*
 * Loads per-level AI settings from a CSV TextAsset into a dictionary keyed by id. For each row it
 * turns the four strategy weights into consecutive [low, high) bands on a 0–100 scale. The
 * component registers itself as Instance while enabled, and loading happens in Start, so getCfg
 * needs an enabled instance whose Start has already run.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiConfig : MonoBehaviour {
    public TextAsset text;
    public  Dictionary<int ,AiCfgInstance> list = new Dictionary<int ,AiCfgInstance>();

	/// <summary>
	/// Set in OnEnable and cleared in OnDisable, so static lookups only see the enabled component.
	/// </summary>
	public static AiConfig Instance = null;
	void Start () {
        loadConfig();
	}

    void OnEnable() {
        Instance = this;
    }

    void OnDisable() {
        Instance = null;
    }

	private void loadConfig() {
		CSV cVS = new CSV();
		cVS.loadDataPublic(text.bytes);
		int size = cVS.getCount();

		// Rows are read from 1 through getCount(), inclusive.
		for (int i = 1; i <= size; i++) {
            AiCfgInstance ai = new AiCfgInstance();
            ai.id = cVS.getInt(i, "id");
            ai.speed = cVS.getFloat(i, "speed");
            ai.add_mess_rate = cVS.getFloat(i, "add_mess_rate");
            ai.attack_rate = cVS.getFloat(i, "attack_rate");
            ai.ignore_rate = cVS.getFloat(i, "ignore_rate");
            ai.followRate = cVS.getFloat(i, "followRate");
            ai.aiFollowMinTime = cVS.getFloat(i, "aiFollowMinTime");
            ai.aiFollowMaxTime = cVS.getFloat(i, "aiFollowMaxTime");
            ai.beAttackChangeFollowRate = cVS.getFloat(i, "beAttackChangeFollowRate");
            ai.followFoodRate = cVS.getFloat(i, "followFoodRate");
            ai.beAttackChangeStrategyRate = cVS.getFloat(i, "beAttackChangeStrategyRate");

            float tNTarge = cVS.getFloat(i, "strategy_NoTarget");
            float tFDelay = cVS.getFloat(i, "strategy_FollowDelay");
            float tANearest = cVS.getFloat(i, "strategy_AttackNearest");
            float tSmartANearest = cVS.getFloat(i, "strategy_SmartAttackNearest");

            // Example: weights 1, 1, 2 and 0 sum to 4, giving the bands [0, 25), [25, 50), [50,
            // 100) and an empty [100, 100), so SmartAttackNearest is never picked.
            float wsum = tNTarge + tFDelay + tANearest + tSmartANearest;
            float wNTarget = tNTarge / wsum;
            float wFdelay = tFDelay / wsum;
            float wANearest = tANearest / wsum;
            float wSmartANearest = tSmartANearest / wsum;
            ai.f_strategy_NoTarget[0] = 0;
            ai.f_strategy_NoTarget[1] = wNTarget * 100;

            ai.f_strategy_FollowDelay[0] = ai.f_strategy_NoTarget[1];
            ai.f_strategy_FollowDelay[1] = ai.f_strategy_NoTarget[1] + wFdelay*100;

            ai.f_strategy_AttackNearest[0] = ai.f_strategy_FollowDelay[1];
            ai.f_strategy_AttackNearest[1] = ai.f_strategy_FollowDelay[1] + wANearest * 100;

            ai.f_strategy_SmartAttackNearest[0] = ai.f_strategy_AttackNearest[1];
            ai.f_strategy_SmartAttackNearest[1] = ai.f_strategy_AttackNearest[1] + wSmartANearest * 100;
            // Dictionary.Add throws on a repeated id.
            list.Add(ai.id, ai);
        }
    }

    /// <summary>
    /// Returns null for an unknown level.
    /// </summary>
    public static AiCfgInstance getCfg(int ailevel) {
        if (Instance.list.ContainsKey(ailevel))
            return Instance.list[ailevel];
        return null;
    }
}

/// <summary>
/// Plain data for one CSV row. The strategy arrays hold the band pairs built in loadConfig.
/// </summary>
public class AiCfgInstance {
    public int id;
    public float speed;
    public float add_mess_rate;
    public float attack_rate;
    public float ignore_rate;
    public float followRate;
    public float aiFollowMinTime;
    public float aiFollowMaxTime;
    public float beAttackChangeFollowRate;
    public float followFoodRate;
    public float beAttackChangeStrategyRate;

    public float[] f_strategy_NoTarget = new float[2];
    public float[] f_strategy_FollowDelay = new float[2];
    public float[] f_strategy_AttackNearest = new float[2];
    public float[] f_strategy_SmartAttackNearest = new float[2];
}
