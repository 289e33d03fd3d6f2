/*
 * When ShiftDown is called while game_master.canMove is set, hides every listed button image and
 * the info tab; otherwise it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class play_button_hover : MonoBehaviour {


    public Image[] buttons;
    public GameObject infoTab;
    public Image pause;
    
   
	
	

    public void ShiftDown()
    {
        if (game_master.canMove)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].enabled = false;

            }
            infoTab.SetActive(false);
        }
    }
}
