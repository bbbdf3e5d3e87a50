/*
 * Tracks the level score in Variables.points. On start it resets the score, chooses the point
 * column of Constants.PropsAndPoints for the current level and draws the bar. Points arrive either
 * by prop name, looked up in that table, or as a raw amount. Each award refreshes the text and
 * fill bar, then checks the target. Reaching it hides the HUD event handler, schedules the
 * level-complete popup and sets isLevelEnded, which blocks further awards.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsManager : MonoBehaviour
{
	public GameObject Points;
	public Image pointsBarForeground;
	
	// Use this for initialization
	void Start () 
	{
		Variables.points = 0;
		
		SingletonForScripts<References>.Instance.isLevelEnded = false;
		
		// Must run before any name lookup, because point_index picks the column that holds the
		// points.
		SelectPointIndex();
		
		UpdatePointsBar();
	}
	
	public void PointsSystem(string name)
	{
		if(SingletonForScripts<References>.Instance.isLevelEnded)
		{
			return;
		}

		for(int i=0;i<Constants.PropsAndPoints.GetLength(0);i++)
		{
			// The first matching row wins. An unknown name awards nothing but still runs the
			// completion check.
			if(name.Equals(Constants.PropsAndPoints[i,Constants.name_index]))
			{
				Variables.points  = Variables.points + int.Parse(Constants.PropsAndPoints[i,Constants.point_index]);	
				
				// The text is set on the template before spawning, so the new instance shows "+N";
				// that popup is destroyed after one second.
				Points.GetComponentInChildren<Text>().text = "+"+Constants.PropsAndPoints[i,Constants.point_index];
				
				Destroy(Instantiate(Points,transform.position,transform.rotation),1f);

				UpdatePointsBar();

				break;
			}
		}

		LevelCompleteCheck();
	}

	public void PointsSystem(int points)
	{
		if(SingletonForScripts<References>.Instance.isLevelEnded)
		{
			return;
		}
		
		Variables.points = Variables.points + points;	
		
		Points.GetComponentInChildren<Text>().text = "+"+points;
		
		// Zero or negative amounts still change the score and text, but they spawn no popup.
		if(points > 0)
			Destroy(Instantiate(Points,transform.position,transform.rotation),1f);

		UpdatePointsBar();
		
		LevelCompleteCheck();
	}
	
	
	void LevelCompleteCheck()
	{
		// For example, with a target of 300, 290 points plus an award of 20 gives 310.
		// UpdatePointsBar has already clamped that to 300, which meets the target.
		if(Variables.points >= Constants.PointsToScore[UserPrefs.currentLevel])
		{
			// In robot form the robot switches to attack mode and the popup waits 3 s. In dragon
			// form the joystick axes are reset and the popup waits 2 s.
			if(SingletonForScripts<References>.Instance.isDragon == false)
			{
				SingletonForScripts<References>.Instance.currentPlayer.GetComponent<RobotController>().IsAttackMode = true;
				Invoke("ShowLevelCompletePopup",3f);
			}
			else
			{
				ETCInput.ResetAxis("Vertical");
				ETCInput.ResetAxis("Horizontal");
				Invoke("ShowLevelCompletePopup", 2f);
			}

			SingletonForScripts<References>.Instance._eventHandlerHUD.gameObject.SetActive(false);			
			// Later PointsSystem calls return early, so completion triggers only once.
			SingletonForScripts<References>.Instance.isLevelEnded = true;
		}
	}
	
	void ShowLevelCompletePopup()
	{
		FindObjectOfType<GameOverManager>().LevelComplete();
	}
	
	void UpdatePointsBar()
	{
		// Clamping keeps the score at or below the target, so 310 of 300 shows "300/300" with a
		// full fill of 1.
		if(Variables.points > Constants.PointsToScore[UserPrefs.currentLevel])
			Variables.points = Constants.PointsToScore[UserPrefs.currentLevel];

		SingletonForScripts<References>.Instance.pointsText.text = Variables.points +"/" +Constants.PointsToScore[UserPrefs.currentLevel];
		float scale = (float)Variables.points/(float)Constants.PointsToScore[UserPrefs.currentLevel];
		pointsBarForeground.fillAmount = scale;
	}

	public int ReturnPoints(string name)
	{
		for(int i=0;i<Constants.PropsAndPoints.GetLength(0);i++)
		{
			if(name.Equals(Constants.PropsAndPoints[i,Constants.name_index]))
			{
				return int.Parse(Constants.PropsAndPoints[i,Constants.point_index]);
			}
		}
		return 0;
	}

	void SelectPointIndex()
	{
		// Levels 0–5 use column 1, 6–11 column 2, 12–17 column 3, and 18 or higher column 4; level
		// 13, for example, uses column 3.
		if(UserPrefs.currentLevel < 6)
			Constants.point_index = 1;
		else if(UserPrefs.currentLevel >= 6 && UserPrefs.currentLevel < 12)
			Constants.point_index = 2;
		else if(UserPrefs.currentLevel >= 12 && UserPrefs.currentLevel < 18)
			Constants.point_index = 3;
		else
			Constants.point_index = 4;
	}
}
