/*
 * At Start, collects the children of player_position_parent as per-level spawn points and moves
 * every transform in player to the one for the current level. It then picks dawn lighting for
 * levels 0, 2, 4, 5 and 8 and dust lighting for any other level, applies it to RenderSettings, and
 * one second later activates the NPC, plus Robo from level 3 on.
 */
using UnityEngine;

public class PlayerAndLevelsPositionListener : MonoBehaviour
{


    private Transform[] player_position_per_level;

    public Transform player_position_parent;
    public Transform NPC;
    public Transform Robo;



    public bool isDawn;
    public bool isDust;
    public Color Dust;
    public Color Dawn;

    public Material DustSkyBox;
    public Material DawnSkyBox;
    public Transform[] player;

    void Start()
    {
        GetPositions();
        PlayersPositionSetup();
        if(UserPrefs.currentLevel.Equals(0) || UserPrefs.currentLevel.Equals(2) || UserPrefs.currentLevel.Equals(4) || UserPrefs.currentLevel.Equals(5) || UserPrefs.currentLevel.Equals(8))
        {
            isDawn = true;
        }
        else
        {
            isDust = true;
        }
        // If both flags were already set in the inspector, dust wins because it is applied second.
        LevelColour_Change();

		Invoke ("activeNPC",1);
    }
    private void GetPositions()
    {
        player_position_per_level = new Transform[player_position_parent.childCount];
        for (int i = 0; i < player_position_parent.childCount; i++)
        {
            player_position_per_level[i] = player_position_parent.GetChild(i);
        }
    }
    void activeNPC(){
		if (NPC) {
			NPC.gameObject.SetActive (true);

			// Robo is only activated when NPC is assigned as well.
			if (UserPrefs.currentLevel >= 3) {
				if (Robo) {
					Robo.gameObject.SetActive (true);
				}
			}
		}
	}

    void LevelColour_Change()
    {
        if(isDawn)
        {
            RenderSettings.ambientSkyColor = Dawn;
            RenderSettings.fogColor = Dawn;
            RenderSettings.skybox = DawnSkyBox;
        }
        if(isDust)
        {
            RenderSettings.ambientSkyColor = Dust;
            RenderSettings.fogColor = Dust;
            RenderSettings.skybox = DustSkyBox;
        }
    }
   
    private void PlayersPositionSetup()
    {
        // currentLevel is used directly as a child index, with level 0 taking the first child, so
        // the parent needs more children than the highest level or this throws
        // IndexOutOfRangeException.
        Transform player_pos = player_position_per_level[UserPrefs.currentLevel];

        for (int i = 0; i < player.Length; i++)
        {
            player[i].position = new Vector3(player_pos.position.x, player_pos.position.y, player_pos.position.z);
            player[i].rotation = Quaternion.Euler(player_pos.eulerAngles.x, player_pos.eulerAngles.y, player_pos.eulerAngles.z);
        }
    }
}
