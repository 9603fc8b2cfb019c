using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts in every language, read from Resources/Languages: a header row of language
/// names, then one row per key, tab separated. Observers register themselves and are told when the
/// language changes.
/// </summary>
public class LanguageHandler
{
	public static LanguageHandler Instance = new LanguageHandler();
	public static List<Observer> observers = new List<Observer>();
	public static bool isSceneLoading;
	public static int currentLanguageIndex = PlayerPrefs.GetInt("LanguageIndex", 0);

	static string[] languages;
	static Dictionary<string, string[]> texts;

	static void LoadTexts()
	{
		string[] rows = Resources.Load<TextAsset>("Languages").text.Replace("\r", "").Split('\n');
		languages = rows[0].Split('\t');
		texts = new Dictionary<string, string[]>();
		for (int i = 1; i < rows.Length; i++)
		{
			string[] cells = rows[i].Split('\t');
			if (cells.Length == languages.Length)
			{
				texts[cells[0]] = cells;
			}
		}
	}

	/// <summary>
	/// A key with no row shows as itself.
	/// </summary>
	public static string GetCurrentLanguageText(string key)
	{
		if (texts == null)
		{
			LoadTexts();
		}
		string[] row;
		return texts.TryGetValue(key, out row) ? row[currentLanguageIndex + 1] : key;
	}

	/// <summary>
	/// Takes a language name as the header row gives it; an unknown name changes nothing.
	/// </summary>
	public void SetLanguageIndex(string languageName)
	{
		if (texts == null)
		{
			LoadTexts();
		}
		int index = System.Array.IndexOf(languages, languageName) - 1;
		if (index < 0)
		{
			return;
		}
		currentLanguageIndex = index;
		PlayerPrefs.SetInt("LanguageIndex", index);
		foreach (Observer observer in observers.ToArray())
		{
			observer.OnLanguageChanged(GetCurrentLanguageText(observer.key));
		}
	}
}
