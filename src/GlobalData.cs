/*
 * Static state shared across scenes: sound flags, race flags, lap and position counters, and coin
 * tallies, none kept between launches.
 */
using UnityEngine;

public class GlobalData 
{
	public static int LevelCoins = 100;
	public static int CanvasBool;
	public static int LapCoins;
	public static int LapBitCoins;
	public static string LastSceneName = string.Empty;
	/// <summary>
	/// Both flags start true; FirstScript.Start overwrites them from PlayerPrefs.
	/// </summary>
	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool iGameOver = false;
	public static bool iGamePause = false;
	public static bool iGameStart = true;
	public static int iHorseNo = 0;
	public static int iposition;
	public static int iLapNo = 1;
	public static int GameScene = 1;
	public const string MoreGame = "https://play.google.com/store/apps/details?id=com.example.racinggame";
}
