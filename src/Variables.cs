/// <summary>
/// Run-time state shared between scripts and scenes. Only playerTextureIndex is saved, by
/// UserPrefs.
/// </summary>
public static class Variables
{
	public enum VideoAdReward { REVIVE }

	public static int points;
	public static bool isLevelFail;
	public static bool isLevelComplete;
	public static bool isPaused;
	public static bool neverRateUs;
	public static int rateCount;
	// In MB.
	public static int deviceMemorySize;
	// Seconds, both the fade length and the delay of the switch made under it.
	public static float fadding_time = 0.3f;
	public static int playerTextureIndex;
	public static VideoAdReward videoAdRewardType;
}
