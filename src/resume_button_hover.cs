/*
 * Resumes from the pause overlay: hides the banner and, if game_master.canMove is set, clears
 * pause_button_hover.isPause, hides the menu buttons, restores the joystick, drop button and
 * stats, and sets time back to normal.
 */
using UnityEngine;
using UnityEngine.UI;

public class resume_button_hover : MonoBehaviour {

    public Image[] buttons;
    public Image pause;
    public Image shadow;

    public GameObject joystick;
    public GameObject dropButton;
    public GameObject statsTab;
    public GameObject infoTab;


    public void DownShift()
    {
        // The banner is hidden even when canMove is false and nothing else changes.
        admaster.HideBanner();
        
        if (game_master.canMove)
        {
            pause_button_hover.isPause = false;
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].enabled = false;

            }

            joystick.SetActive(true);
            dropButton.SetActive(true);
            statsTab.SetActive(true);
            infoTab.SetActive(false);
            pause.enabled = true;

            Time.timeScale = 1;
            Color temp = shadow.color;
            temp.a = 0;
            shadow.color = temp;
        }
    }
}
