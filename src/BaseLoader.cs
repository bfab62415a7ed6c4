/*
 * Loads a TextAsset from Resources and hands its bytes to an overridable loadData, returning false
 * with a logged warning when the asset is not found.
 */
using UnityEngine;

public class BaseLoader
{
    protected string _filename;

    public bool loadFileFromResources(string filename)
    {
        string normalFilename = filename;
        // Resources.Load takes the path without an extension, so any extension is stripped:
        // "cfg/ai.csv" loads "cfg/ai", while "cfg/ai" is logged as
        // "assets/Resources/cfg/ai.asset".
        int index = filename.LastIndexOf('.');
        if (index < 0)
        {
			filename+=".asset";
        }
        else
        {
            normalFilename = filename.Substring(0, index);
        }

        _filename = "assets/Resources/"+filename;
        TextAsset asset = Resources.Load<TextAsset>(normalFilename);
        return loadAssetImpl(asset);
    }
    
    // 子类Override
    protected virtual bool loadAssetImpl(TextAsset asset)
    {
        if (asset == null)
        {
            Debug.LogWarning("[BaseLoader] load asset error: " + _filename);
            return false;
        }
        return loadData(asset.bytes);
    }

    // 子类Override
    protected virtual bool loadData(byte[] data)
    {
        return true;
    }
}
