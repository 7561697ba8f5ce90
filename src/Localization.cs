using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Strings by key from the table of the system language (Resources/Localization, lines of key=text),
/// English where there is none; a key with no string reads as itself.
/// </summary>
public class Localization : Singleton<Localization>
{
    private Dictionary<string, string> m_table;
    private SystemLanguage m_language;

    public string GetString(string key)
    {
        if (null == m_table || m_language != Application.systemLanguage)
        {
            Load(Application.systemLanguage);
        }
        string text;
        return m_table.TryGetValue(key, out text) ? text : key;
    }

    private void Load(SystemLanguage language)
    {
        m_language = language;
        m_table = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("Localization/" + language)
            ?? Resources.Load<TextAsset>("Localization/" + SystemLanguage.English);
        foreach (string line in asset.text.Split('\n'))
        {
            int split = line.IndexOf('=');
            if (split > 0)
            {
                m_table[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
            }
        }
    }
}
