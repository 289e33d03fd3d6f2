using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a flight in MainScene: spawns the chosen plane, hands out locations while the world moves,
/// counts deliveries and lives, and opens the death menu when the lives run out.
/// </summary>
public class game_master : MonoBehaviour {

    /// <summary>
    /// World speed factor per plane index, indexed like player_gen.speeds. The hangar shows each
    /// value × 100.
    /// </summary>
    public static float[] koefs = { 1.0f, 1.1f, 1.15f, 1.1f, 1.25f, 1.3f, 1.25f, 1.15f, 1.35f, 1.3f, 1.4f, 1.5f };

    public static bool canMove = false;
    public static bool generate = false;
    public static bool videoShown = false;

    private static game_master instance;

    public player_gen playerGen;
    public loc_generator locGen;
    public Transform startPoint;
    public pause_button_hover menu;
    public Text scoreText, livesText, coinsText;

    /// <summary>
    /// Length of one location; the next comes once the last has moved this far.
    /// </summary>
    public float locLength;

    private int score;
    private int lives;
    private float moved;
    private float locSpeed;

    private void Awake()
    {
        // Statics outlive a scene load, so every flight starts from here.
        instance = this;
        canMove = false;
        generate = false;
        videoShown = false;
        player_controller.isPlaying = false;
        Time.timeScale = 1;

        score = 0;
        lives = 3;
        ShowStats();
        // Locations move at 7 × koef (util_mover).
        locSpeed = 7 * koefs[int.Parse(PlayerPrefs.GetString("cur", "0"))];

        GameObject plane = playerGen.GenPlayer();
        player_controller.target = startPoint;
        hover.parcelGen = plane.GetComponent<parcel_generator>();
    }

    /// <summary>
    /// The Play button: the world starts moving and the first location comes.
    /// </summary>
    public void Play()
    {
        canMove = true;
        generate = true;
        player_controller.isPlaying = true;
        moved = 0;
        locGen.GenerateLocation();
    }

    private void Update()
    {
        if (generate && canMove)
        {
            moved += locSpeed * Time.deltaTime;
            if (moved >= locLength)
            {
                moved -= locLength;
                locGen.GenerateLocation();
            }
        }
    }

    /// <summary>
    /// A delivered parcel: one more point and one more coin; the best score follows the score.
    /// </summary>
    public static void PlusCoin()
    {
        instance.score++;
        PlayerPrefs.SetString("c", (int.Parse(PlayerPrefs.GetString("c", "0")) + 1).ToString());
        if (instance.score > int.Parse(PlayerPrefs.GetString("bs", "0")))
        {
            PlayerPrefs.SetString("bs", instance.score.ToString());
        }
        instance.ShowStats();
    }

    /// <summary>
    /// A lost parcel costs a life; the last one stops the world and opens the death menu.
    /// </summary>
    public void Damage()
    {
        lives--;
        ShowStats();
        if (lives == 0)
        {
            canMove = false;
            player_controller.isPlaying = false;
            admaster.GameOver();
            menu.Killed();
        }
    }

    /// <summary>
    /// The rewarded video was watched: the lives come back and the flight goes on.
    /// </summary>
    public void Reward()
    {
        lives = 3;
        ShowStats();
        videoShown = true;
        canMove = true;
        player_controller.isPlaying = true;
        menu.UpShift();
    }

    private void ShowStats()
    {
        scoreText.text = "SCORE: " + score;
        livesText.text = "LIVES: " + lives;
        coinsText.text = "COINS: " + PlayerPrefs.GetString("c", "0");
    }
}
