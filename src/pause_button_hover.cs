/*
 * Switches between play and an overlay. DownShift (pause) and Killed (game over) freeze time,
 * enable menu buttons, show the info tab, half-darken the shadow image and show a banner. UpShift
 * reverses this. isPause is a static flag that resume_button_hover also clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause_button_hover : MonoBehaviour {

    public Image[] buttons;
    public Image self;
    public Image shadow;

    public GameObject joystick;
    public GameObject dropButton;
    public GameObject statsTab;
    public GameObject infoTab;
    public GameObject watchVideo;
    public GameObject watchVideoThumb;
    

    public static bool isPause = false;
   

    public void DownShift()
    {
        isPause = true;

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].enabled = true;

        }
        self.enabled = false;
        joystick.SetActive(false);
        // Calls the joystick's pointer-up handler so a drag in progress is ended as the stick is
        // hidden.
        joystick.GetComponent<CnControls.SimpleJoystick>().OnPointerUp();
        dropButton.SetActive(false);
        statsTab.SetActive(false);
        infoTab.SetActive(true);

        Time.timeScale = 0;
        Color temp = shadow.color;
        temp.a = 0.5f;
        shadow.color = temp;
        admaster.ShowBanner();



    }

    public void Killed()
    {

            // An interstitial is shown once admaster's count reaches 5, followed straight away by
            // admaster.Dis.
            if (admaster.GetCount() >= 5)
            {
                admaster.ShowInterstitial();
                admaster.Dis();
            }
        
       

        isPause = true;

        // Starts at index 1, unlike DownShift, so the first button image is left as it was.
        for (int i = 1; i < buttons.Length; i++)
        {
            buttons[i].enabled = true;

        }

        // Offers the watch-video panel only while game_master.videoShown is false; otherwise the
        // thumbnail variant is shown.
        if (!game_master.videoShown)
        {

            watchVideo.SetActive(true);
        }
        else
        {
            watchVideoThumb.SetActive(true);
        }

        statsTab.SetActive(false);
        infoTab.SetActive(true);

        Time.timeScale = 0;
        Color temp = shadow.color;
        temp.a = 0.5f;
        shadow.color = temp;
        admaster.ShowBanner();


    }
    public  void UpShift()
    {
        admaster.HideBanner();
        
        isPause = false;
        for (int i = 1; i < buttons.Length; i++)
        {
            buttons[i].enabled = false;

        }
        watchVideo.SetActive(false);
        watchVideoThumb.SetActive(false);
        statsTab.SetActive(true);
        
        infoTab.SetActive(false);
        

        // Restores normal time after the timeScale of 0 set by DownShift or Killed, which halts
        // all deltaTime-driven movement.
        Time.timeScale = 1;
        Color temp = shadow.color;
        temp.a = 0;
        shadow.color = temp;
    }
  
}
