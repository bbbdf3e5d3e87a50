/// <summary>
/// Fixed game data: the win reward, the score target of each level and the points of each scored
/// name.
/// </summary>
public static class Constants
{
	// Coins added for each level won.
	public const int CHALLENGE_REWARD = 100;

	// Score needed to complete each of the 24 levels.
	public static readonly int[] PointsToScore = {
		100, 150, 200, 250, 300, 350, 400, 450, 500, 550, 600, 650,
		700, 750, 800, 850, 900, 950, 1000, 1050, 1100, 1150, 1200, 1250
	};

	/// <summary>
	/// One row per scored name: props, traffic cars and police cars by object name, then the tags
	/// NPC, Robot and Heli. Columns 1 to 4 are the points for levels 0-5, 6-11, 12-17 and 18-23.
	/// </summary>
	public static readonly string[,] PropsAndPoints = {
		{ "Bench", "10", "15", "20", "25" },
		{ "Dustbin", "10", "15", "20", "25" },
		{ "StreetLight", "15", "20", "25", "30" },
		{ "Barrel", "15", "20", "25", "30" },
		{ "Taxi", "25", "30", "35", "40" },
		{ "Sedan", "25", "30", "35", "40" },
		{ "Bus", "30", "35", "40", "45" },
		{ "PoliceCar", "40", "50", "60", "70" },
		{ "NPC", "15", "20", "25", "30" },
		{ "Robot", "50", "60", "70", "80" },
		{ "Heli", "50", "75", "100", "125" }
	};

	public const int name_index = 0;
	// Column of PropsAndPoints for the current level, set by PointsManager.
	public static int point_index = 1;
}
