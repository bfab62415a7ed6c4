/*
 * Reads a CSV of level and score columns into level_Score at Start, and exposes the component as
 * Instance while it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParagraphConfig : MonoBehaviour {
    public TextAsset text;
    public Dictionary<int, int> level_Score = new Dictionary<int, int>();

    public static ParagraphConfig Instance = null;

    void Start() {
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
        for (int i = 1; i < size; i++) {
            int key = cVS.getInt(i, "level");
            int value = cVS.getInt(i, "score");
            // Dictionary.Add throws if a level repeats.
            level_Score.Add(key, value);
        }
    }
}
