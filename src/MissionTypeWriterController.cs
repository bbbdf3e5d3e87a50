/*
 * Logs a level-start progression event, picks the current level's briefing and reveals it one
 * character at a time in levelPrintText. It then removes its own GameObject about four seconds
 * after the text is complete, and onBtnClick removes it at once. The briefing set depends on
 * whether the tutorial is finished. Before that there are three tutorial entries; afterwards there
 * is one entry per level, each embedding a target score from Constants.PointsToScore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class MissionTypeWriterController : MonoBehaviour {

	[SerializeField] private Text levelPrintText;

	private String[] LEVEL_DESCRIPTION ;

	// Use this for initialization
	void Start () 
	{
		// The level is reported one-based, so currentLevel 0 is sent as "1".
		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start,"Incredible Dragon Robot 3D","Incredible Dragon Robot 3D",(UserPrefs.currentLevel+1).ToString(),0);

		// Must run before the lookup below, because it is the only place LEVEL_DESCRIPTION is
		// assigned.
		GetLevelDescription();

		// currentLevel indexes the array directly, so it must be under 3 during the tutorial and
		// under 24 afterwards.
		String levelText = LEVEL_DESCRIPTION[UserPrefs.currentLevel];

		StartCoroutine(TypeWriter(levelText));
	}


	IEnumerator TypeWriter(string stringlevelText)
	{
		int index = 0;
		string printText = string.Empty;
		// Each pass appends the next character, shows the whole prefix and waits 0.05 s, so a
		// 40-character briefing takes about 2 s. An empty string goes straight to the final wait.
		while (index < stringlevelText.Length) 
		{
			printText += stringlevelText[index++];
			levelPrintText.text = printText;
			yield return new WaitForSeconds(0.05f);
		}

		yield return new WaitForSeconds(2f);
		// Waiting 2 s and then destroying with a further 2 s delay removes the object about 4 s
		// after the last character.
		Destroy(this.gameObject, 2f);
	}


	public void onBtnClick()
	{
		// Destroys immediately, which also stops the typing coroutine, whether or not all the text
		// has appeared.
		Destroy(this.gameObject);
	}



	void GetLevelDescription()
	{
		// Tutorial entries are indexed by the same currentLevel as normal levels.
		if(!UserPrefs.isTutorialFinished)
			LEVEL_DESCRIPTION = new String[]{" Tutorial Part I \n Get familiar with controls!",
				" Tutorial Part II\n Punch to kill your enemy and use Jump to destroy everthing.\n",
				" Tutorial Part III\nUse Transform button \n to convert into dragon.\n"};
		else
		{
			// Every entry concatenates Constants.PointsToScore[UserPrefs.currentLevel], so all 24
			// strings carry the current level's target even though only one is shown. With a
			// target of 500, entry 0 ends "500 score needed."
			LEVEL_DESCRIPTION = new String[]{"Destroy everything\n that comes your way!  \n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed.",
				"Defend against your enemies! \n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed.",
				"Destroy helicopters to gain points. \n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed.",
				"Achieve "+Constants.PointsToScore[UserPrefs.currentLevel] + " score to complete\nthis level.",
				" Use punch button to kill\nhumans.\n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed.",
				" Teach a lesson to enemy robots! \n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed.",
				" Police cars are heading your way. \n Beware and destroy them! \n"+Constants.PointsToScore[UserPrefs.currentLevel]+ " score needed.",
				" Spread chaos by using your powers!\n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel],			
				" Destroy everything.\nTarget Score:"+Constants.PointsToScore[UserPrefs.currentLevel],
				" Your enemies are growing.\n Kill them all!\n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],			
				" Find and kill humans through different attacks! \n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel], 		
				" Destroy helicopters to gain points. \n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel], 		
				" Dont lose spirit ,\n bundles of action ahead \n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel], 		
				" Destroy everything\n that comes your way!\n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel],				
				" Dont stop! keep destroying\n and proceed  \n Target Score:"+Constants.PointsToScore[UserPrefs.currentLevel], 	
				" Keep moving, let the \nworld fear your wrath!  \n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],				
				" Looking good, keep progressing !  \n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],				
				" This city is yours to rule! \n Keep moving  \n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],				
				" Becoming effecient! \nLong way to go ahead!  \n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],				
				" Kill, kill and kill,\n Thats all you know! \n"+Constants.PointsToScore[UserPrefs.currentLevel] + " score needed",	
				" Nothing can stop your way!\n keep heading \n "+Constants.PointsToScore[UserPrefs.currentLevel] + "score needed !",
				" Lots of action ahead, \nfight them all! \n "+Constants.PointsToScore[UserPrefs.currentLevel] + "score needed !",	
				" Destroy them all ,\n while you can! \n Target Score: "+Constants.PointsToScore[UserPrefs.currentLevel],			
				" Defend against your enemies! \nTarget Score: "+Constants.PointsToScore[UserPrefs.currentLevel]
			};
		}
	}
}
