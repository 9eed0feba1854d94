/*
 * Holds the coin count and the theme-unlock flag in static fields and stores them through
 * PlayerPrefs. Reset wipes all prefs and restores the defaults.
 */
using UnityEngine;

public class Game : MonoBehaviour 
{
	public static int noOfCoinsLeft = 5000000;
	public static bool isReadyForAppStore;
	public static Themes currentTheme;
	public static GameState currentGameState;
	public static int isAllThemeUnlocked;

	internal static void Reset ()
	{
		PlayerPrefs.DeleteAll();
		noOfCoinsLeft = 5000000;
		isAllThemeUnlocked = 0;
		SaveGameSettings();
	}

	internal static void SaveGameSettings ()
	{
		PlayerPrefs.SetInt("Coins Left", noOfCoinsLeft);
		PlayerPrefs.SetInt("Is All Theme Unlocked", isAllThemeUnlocked);
		print (isAllThemeUnlocked);
	}

	internal static void LoadGameSettings ()
	{
		// With no stored key, the field keeps its current value, so a first run starts with
		// 5000000 coins.
		noOfCoinsLeft = PlayerPrefs.GetInt("Coins Left", noOfCoinsLeft);
		isAllThemeUnlocked = PlayerPrefs.GetInt("Is All Theme Unlocked", isAllThemeUnlocked);
		print (isAllThemeUnlocked);
	}
}
