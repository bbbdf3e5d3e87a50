/*
 * On scene start, opens the start menu and switches to menu sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchScene : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        SingeltonBase<MenuManager>.Instance.StartMenu();
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);
    }
}
