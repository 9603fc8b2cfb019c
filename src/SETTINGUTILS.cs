using UnityEngine;

/// <summary>
/// The saved music and sound switches; both are on until the player turns them off.
/// </summary>
public static class SETTINGUTILS
{
	public static bool music = true;
	public static bool sound = true;

	public static void GetSaved_MusicStatus()
	{
		music = PlayerPrefs.GetInt("MusicStatus", 1) == 1;
	}

	public static void GetSaved_SoundStatus()
	{
		sound = PlayerPrefs.GetInt("SoundStatus", 1) == 1;
	}
}
