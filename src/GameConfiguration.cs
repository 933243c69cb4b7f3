/*
 * Keeps the game's preference key names and wraps PlayerPrefs so that every stored key gets the
 * gameName prefix and an underscore.
 */
using UnityEngine;

public class GameConfiguration : Singleton<GameConfiguration> {

	public static string gameName = "Game";
	public static string gameCashKey = "Cash";
	public static string gameSoundKey = "Sound";
	public static string gameMusicKey = "Music";
	public static string gameSensitivityKey = "Sensitivity";
	public static string gameSelectedPlayerKey = "SelectedPlayer";

	void Awake()
	{
	}

	void Start()
	{
	}

	public static int GetIntegerPrefsValue(string key)
	{
		// For example, the cash key reads "Game_Cash" and returns 0 when it was never saved.
		return PlayerPrefs.GetInt(gameName+"_"+key,0);
	}

	public static void SetIntegerPrefsValue(string key, int value)
	{
		PlayerPrefs.SetInt(gameName+"_"+key,value);
	}

	public static string GetStringPrefsValue(string key)
	{
		// A missing string comes back as the literal text "null", not a null reference.
		return PlayerPrefs.GetString(gameName+"_"+key,"null");
	}

	public static void SetStringPrefsValue(string key, string value)
	{
		PlayerPrefs.SetString(gameName+"_"+key,value);
	}
}
