using UnityEngine;

/// <summary>
/// Routes the player-selection menu's buttons by name, as OnClickHandlerScript passes them.
/// </summary>
public class SubMenusListener
{
	public void myOnClick(GameObject obj)
	{
		if (obj.name.Equals("btn_Play"))
		{
			// Goes on to the loading menu, which loads the Gameplay scene.
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		}
		else if (obj.name.Equals("btn_Back"))
		{
			SingeltonBase<MenuManager>.Instance.BackButtonHandling();
		}
	}
}
