/*
 * Drives the plane selection screen. A strip of planes spaced 14 units apart slides one slot per
 * SetDir call. When it stops, the slot index (x divided by -14) selects that plane's stats and
 * button state. The "line" preference holds one character per plane: 't' for selectable, 'f' for
 * buyable with coins, 's' for unlocked by best score. "cur" holds the selected index and "c" the
 * coin count. Buy decides from the current button text whether to select, spend coins or check the
 * best score in "bs", then writes the preferences back.
 */
using UnityEngine;
using UnityEngine.UI;

public class planes_mover : MonoBehaviour {

    
    /// <summary>
    /// Shared by every instance: locker rejects new SetDir calls while a slide runs, newPos is the
    /// slide's target and move tells Update to animate.
    /// </summary>
    private static bool locker = false;
    private static Vector2 newPos;
    private static bool move = false;


    [SerializeField]
    private GameObject infoTab;
    [SerializeField]
    private GameObject buySel;
    [SerializeField]
    private GameObject stats;

    [SerializeField]
    private GameObject coinLogo;
    [SerializeField]
    private GameObject scoreLogo;

    [SerializeField]
    private Text txt;
    [SerializeField]
    private Text selectTxt;
    [SerializeField]
    private Text coins;
    [SerializeField]
    private Text speedT;
    [SerializeField]
    private Text mobil;


    string line;
    string curPlane;

    [SerializeField]
    private Color col;

    private float speed = 20.0f;


    /// <summary>
    /// Price for each plane index: shown in coins for 'f' slots and as the required best score for
    /// 's' slots.
    /// </summary>
    private int[] prices = { 0, 30, 60, 70, 120, 180, 140, 160, 270, 220, 240, 360 };



    void Start () {
        admaster.ShowBanner();
        line = PlayerPrefs.GetString("line", "tfsffsffsffs");
        curPlane = PlayerPrefs.GetString("cur", "0");
        coins.text = "COINS: " + PlayerPrefs.GetString("c", "0");
        // Places the strip so the selected plane is in view; index 3 gives x = -42.
        transform.position = new Vector2(-14 * int.Parse(curPlane), transform.position.y);


        // Shows the speed factor as a percentage and the joystick speed times ten; a factor of 1.5
        // shows as 150 and a speed of 6.5 as 65.
        speedT.text = (game_master.koefs[int.Parse(curPlane)] * 100).ToString();
        mobil.text = (player_gen.speeds[int.Parse(curPlane)] * 10).ToString();

        coinLogo.SetActive(false);
        scoreLogo.SetActive(false);
        txt.text = string.Empty;
        selectTxt.text = "SELECTED";
    }


    void Update()
    {
        if (move)
        {
            transform.position = Vector2.MoveTowards(transform.position, newPos, speed * Time.deltaTime);
            // Exact comparison works because MoveTowards returns the target itself once it is
            // within one frame's step.
            if (transform.position.x == newPos.x)
            {
                move = false;
                locker = false;
                infoTab.SetActive(true);
                buySel.SetActive(true);
                stats.SetActive(true);
                // The int cast applies to x before dividing; x = -28 gives slot 2.
                int index = (int)transform.position.x / -14;


                speedT.text = (game_master.koefs[index] * 100).ToString();
                mobil.text = (player_gen.speeds[index] * 10).ToString();


                // A 't' plane other than the selected one offers SELECT. The final else catches
                // everything else, including the selected plane, which shows SELECTED.
                if (line[index] == 't' && index != int.Parse(curPlane))
                {
                    
                    coinLogo.SetActive(false);
                    scoreLogo.SetActive(false);
                    txt.text = string.Empty;
                    selectTxt.text = "SELECT";
                }
                else if(line[index] == 'f')
                {
                    selectTxt.text = string.Empty;
                    txt.text = prices[index].ToString();
                    coinLogo.SetActive(true);
                    scoreLogo.SetActive(false);
                }
                else if(line[index] == 's')
                {
                    selectTxt.text = string.Empty;
                    txt.text = prices[index].ToString();
                    coinLogo.SetActive(false);
                    scoreLogo.SetActive(true);
                }
                else
                {
                    coinLogo.SetActive(false);
                    scoreLogo.SetActive(false);
                    txt.text = string.Empty;
                    selectTxt.text = "SELECTED";
                }
                
            }
        }
    }

    public void SetDir(int dir)
    {
        if (dir == 1)
        {
            // dir 1 slides the strip left toward higher indices; -154 is slot 11, the last of the
            // twelve prices.
            if (transform.position.x != -154f && !locker)
            {

                newPos = new Vector2(transform.position.x - 14, transform.position.y);
                move = true;
                locker = true;
                infoTab.SetActive(false);
                buySel.SetActive(false);
                stats.SetActive(false);
            }
        }

        if (dir == 2)
        {
            // dir 2 slides right toward index 0, and x < 0 stops it at slot 0.
            if (transform.position.x < 0 && !locker)
            {
                newPos = new Vector2(transform.position.x + 14, transform.position.y);
                move = true;
                locker = true;
                infoTab.SetActive(false);
                buySel.SetActive(false);
                stats.SetActive(false);
            }
        }
    }

    public void Buy()
    {
        // The button text doubles as state: SELECT means available but not selected, and empty
        // text with the coin or score logo means purchasable.
        if (selectTxt.text == "SELECT")
        {
            // Saves the viewed slot as the selected plane in "cur", which the movers and
            // generators read in their Awake.
            curPlane = ((int)transform.position.x / -14).ToString();
            PlayerPrefs.SetString("cur", curPlane);

            selectTxt.text = "SELECTED";
            ChCol(col);

        }
        else if(selectTxt.text ==string.Empty && coinLogo.activeInHierarchy)
        {
            ChCol(col);
            // Reads the price back from the label Update filled from prices.
            int price = int.Parse(txt.text);
            int myCoins = int.Parse(PlayerPrefs.GetString("c", "0"));
            if (price <= myCoins)
            {
                coinLogo.SetActive(false);
                selectTxt.text = "SELECT";
                txt.text = string.Empty;
                coins.text = "COINS: " + (myCoins - price).ToString();
                PlayerPrefs.SetString("c", (myCoins - price).ToString());
                // Replaces the slot's character with 't'; with line "tfs" and slot 1 this gives
                // "tts".
                line = line.Remove((int)transform.position.x / -14, 1);
                line = line.Insert((int)transform.position.x / -14, "t");

                PlayerPrefs.SetString("line",line);

                
            }
        }
        else if (selectTxt.text == string.Empty && scoreLogo.activeInHierarchy)
        {
            ChCol(col);
            int price = int.Parse(txt.text);
            int myRecord = int.Parse(PlayerPrefs.GetString("bs", "0"));
            // A score unlock spends nothing: the best score in "bs" only has to reach the price,
            // so 120 unlocks a plane priced 120.
            if (myRecord >= price)
            {
                scoreLogo.SetActive(false);
                selectTxt.text = "SELECT";
                txt.text = string.Empty;
                line = line.Remove((int)transform.position.x / -14, 1);
                line = line.Insert((int)transform.position.x / -14, "t");
                PlayerPrefs.SetString("line", line);
            }
            
        }
        else
        {
            // Every branch recolours both labels with col, even when nothing was bought.
            ChCol(col);
        }
    }

    public void ChCol(Color temp)
    {
        txt.color = temp;
        selectTxt.color = temp;
    }

}
