using UnityEngine;

/// <summary>
/// On the Manager object, with the player's HealthController.
/// </summary>
public class StarsLogic : MonoBehaviour
{
	/// <summary>
	/// Stores the current level's stars from the health left: above two thirds 3, above one third
	/// 2, else 1. The best result is kept and saved.
	/// </summary>
	public void AssignStars()
	{
		HealthController healthController = GetComponent<HealthController>();
		float left = healthController.health / healthController.maxHealth;
		int stars = left > 2f / 3f ? 3 : (left > 1f / 3f ? 2 : 1);
		if (stars > UserPrefs.LevelsStars[UserPrefs.currentLevel])
			UserPrefs.LevelsStars[UserPrefs.currentLevel] = stars;
		UserPrefs.Save();
	}
}
