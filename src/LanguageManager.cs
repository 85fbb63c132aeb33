using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by id, read from Resources/Language.txt ("26=..." lines).
/// </summary>
public class LanguageManager : MonoSingleton<LanguageManager>
{
    private readonly Dictionary<int, string> texts = new Dictionary<int, string>();

    void Awake()
    {
        foreach (string line in Resources.Load<TextAsset>("Language").text.Split('\n'))
        {
            string[] pair = line.TrimEnd('\r').Split('=', 2);
            if (pair.Length == 2)
            {
                texts[int.Parse(pair[0])] = pair[1];
            }
        }
    }

    /// <summary>
    /// 文本
    /// </summary>
    public string this[int id]
    {
        get { return texts[id]; }
    }
}
