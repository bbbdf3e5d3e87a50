using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The saved progress and settings. Save writes them to PlayerPrefs, arrays as JSON, and Load reads
/// them back; anything never saved gets a new player's value.
/// </summary>
public static class UserPrefs
{
	// Build flag that picks the store link; not saved.
	public static bool isAmazonBuild = false;

	public static bool isSound = true;
	public static bool isMusic = true;
	public static int currentLevel = 0;
	public static int currentEpisode = 1;
	// Stars (1 to 3) of each of the 24 levels, 0 for none yet.
	public static int[] LevelsStars = new int[24];
	// Unlocked-level count of each episode.
	public static int[] unlockLevelsArrays = { 1, 0, 0 };
	public static bool[] episodeUnlockArray = { true, false, false };
	public static bool isTutorialFinished = false;
	public static int tutorialStep = 0;
	public static int totalCoins = 0;
	public static bool isRatesUS = false;

	public static void Save()
	{
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		PlayerPrefs.SetString("LevelsStars", JsonConvert.SerializeObject(LevelsStars));
		PlayerPrefs.SetString("unlockLevelsArrays", JsonConvert.SerializeObject(unlockLevelsArrays));
		PlayerPrefs.SetString("episodeUnlockArray", JsonConvert.SerializeObject(episodeUnlockArray));
		PlayerPrefs.SetInt("isTutorialFinished", isTutorialFinished ? 1 : 0);
		PlayerPrefs.SetInt("tutorialStep", tutorialStep);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
		// The selected skin is saved with the rest.
		PlayerPrefs.SetInt("playerTextureIndex", Variables.playerTextureIndex);
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
		isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		LevelsStars = JsonConvert.DeserializeObject<int[]>(PlayerPrefs.GetString("LevelsStars", JsonConvert.SerializeObject(new int[24])));
		unlockLevelsArrays = JsonConvert.DeserializeObject<int[]>(PlayerPrefs.GetString("unlockLevelsArrays", "[1,0,0]"));
		episodeUnlockArray = JsonConvert.DeserializeObject<bool[]>(PlayerPrefs.GetString("episodeUnlockArray", "[true,false,false]"));
		isTutorialFinished = PlayerPrefs.GetInt("isTutorialFinished", 0) == 1;
		tutorialStep = PlayerPrefs.GetInt("tutorialStep", 0);
		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		isRatesUS = PlayerPrefs.GetInt("isRatesUS", 0) == 1;
		Variables.playerTextureIndex = PlayerPrefs.GetInt("playerTextureIndex", 0);
	}
}
