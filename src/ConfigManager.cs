using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// The game's text table, Resources/TextTable: one key=value a line.
/// </summary>
public class ConfigManager
{
    private static ConfigManager mInstance;
    private Dictionary<string, string> mTexts = new Dictionary<string, string>();

    public static ConfigManager GetInstance()
    {
        if (mInstance == null)
            mInstance = new ConfigManager();
        return mInstance;
    }

    private ConfigManager()
    {
        TextAsset table = Resources.Load<TextAsset>("TextTable");
        foreach (string line in table.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
                mTexts[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
        }
    }

    /// <summary>A key that the table lacks shows as itself.</summary>
    public void SetText(Text text, string key)
    {
        string value;
        text.text = mTexts.TryGetValue(key, out value) ? value : key;
    }
}
