using UnityEngine;

public class GameConfiguration : Singleton<GameConfiguration> {

	public static string gameName;
	public static string gameCashKey;
	public static string gameSoundKey;
	public static string gameMusicKey;
	public static string gameSensitivityKey;
	public static string gameSelectedPlayerKey;

	void Awake()
	{
	}

	void Start()
	{
	}

	/// <summary>
	/// Keys are prefixed with gameName plus an underscore, so different games on the same device
	/// keep separate prefs. Missing ints read as 0.
	/// </summary>
	public static int GetIntegerPrefsValue(string key)
	{
		return PlayerPrefs.GetInt(gameName+"_"+key,0);
	}

	public static void SetIntegerPrefsValue(string key, int value)
	{
		PlayerPrefs.SetInt(gameName+"_"+key,value);
	}

	public static string GetStringPrefsValue(string key)
	{
		// A missing string reads as the literal "null", not as a null reference.
		return PlayerPrefs.GetString(gameName+"_"+key,"null");
	}

	public static void SetStringPrefsValue(string key, string value)
	{
		PlayerPrefs.SetString(gameName+"_"+key,value);
	}
}
