/// <summary>
/// Tutorial steps stored in UserPrefs.tutorialStep beyond the ones TutorialManager sets (0, 2 and
/// 4). THIRD follows the first switch to the dragon and lets taps throw fireballs; FOURTH follows
/// the first police car hit.
/// </summary>
public class TUTORIAL_STEP
{
	public const int THIRD = 5;
	public const int FOURTH = 6;
}
