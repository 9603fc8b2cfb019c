// Stand-in for the PlayerPrefsX helper: int arrays kept in PlayerPrefs as comma-separated text.
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        string text = PlayerPrefs.GetString(key);
        if (text.Length == 0)
        {
            return new int[0];
        }
        return System.Array.ConvertAll(text.Split(','), int.Parse);
    }

    /// <summary>
    /// A missing array gives size entries of defaultValue.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int size)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        int[] values = new int[size];
        for (int i = 0; i < size; i++)
        {
            values[i] = defaultValue;
        }
        return values;
    }

    public static bool SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
        return true;
    }
}
