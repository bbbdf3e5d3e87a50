/*
 * At Start, gathers the children of player_position_parent in order and moves every transform in
 * player to the position and rotation of the child indexed by the current level.
 */
using UnityEngine;

public class PlayerPropertiesSetup : MonoBehaviour
{
    [Header("Player Reference")]
    public Transform[] player;
    private Transform[] player_position_per_level;

    public Transform player_position_parent;
   

    void Start()
    {
        GetPositions();
        PlayersPositionSetup();

    }
    private void GetPositions()
    {
        player_position_per_level = new Transform[player_position_parent.childCount];
        for (int i = 0; i < player_position_parent.childCount; i++)
        {
            player_position_per_level[i] = player_position_parent.GetChild(i);
        }
    }
    private void PlayersPositionSetup()
    {
        // Level 2 takes the third child; a level at or above the child count throws
        // IndexOutOfRangeException.
        Transform player_pos = player_position_per_level[UserPrefs.currentLevel];

        for (int i = 0; i < player.Length; i++)
        {
            player[i].position = new Vector3(player_pos.position.x, player_pos.position.y, player_pos.position.z);
            player[i].rotation = Quaternion.Euler(player_pos.eulerAngles.x, player_pos.eulerAngles.y, player_pos.eulerAngles.z);
        }
    }




}
