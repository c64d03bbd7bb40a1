/*
 * Stores booleans in PlayerPrefs as the integers 1 and 0. Any stored value other than 1 reads as
 * false.
 */
using UnityEngine;

/// <summary>
/// 本地存储的开关值，存在 PlayerPrefs 里
/// </summary>
public class GameData
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
