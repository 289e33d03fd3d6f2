/*
 * Plays the game one player action per test, through Play's Start, Hangar and Do helpers. Each
 * test checks the screen text the last command returns, scene objects found through Engine.Scene,
 * and static state such as game_master.canMove, Time.timeScale and PlayerPrefs. PlayerPrefs are
 * cleared only by the Play constructor, so a second Start inside one test keeps whatever the first
 * run saved. Every flight waits one second before Play is tapped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing a player does, in the order of play.</summary>
public class GameplayTests : Play
{
    [Fact]
    public void TheChosenPlaneFliesInAndPlayHidesTheStartMenu()
    {
        // cur=3 seeds the chosen plane's index, and the screen names it Plane 4, so the label
        // counts from one while player_gen.speeds is indexed from zero.
        Start("cur=3");
        string screen = Do("wait 1");
        Assert.Contains("Plane 4 at (-4.00, 2.00)", screen);
        Assert.Equal(player_gen.speeds[3], Plane.GetComponent<player_controller>().speed);

        screen = Do("tap Play");
        Assert.DoesNotContain("[Play]", screen);
        Assert.DoesNotContain("[Hangar]", screen);
        Assert.DoesNotContain("[InfoTab]", screen);
        Assert.True(game_master.canMove);
    }

    [Fact]
    public void TheStickSteersAndTiltsThePlaneInsideItsRectangle()
    {
        Start();
        // From the start at (-4, 2), a stick held at (1, 1) adds 2.27 to x in half a second and
        // has already pushed y to 4.00. Two seconds later x stops at 2.00, so these are the
        // rectangle's right and top edges.
        Do("wait 1", "tap Play", "stick 1 1");
        Assert.Contains("Plane 1 at (-1.73, 4.00), tilt 7", Do("wait 0.5"));
        Assert.Contains("Plane 1 at (2.00, 4.00), tilt 7", Do("wait 2"));
        // Holding the stick at (0, -0.2) for two seconds takes y from 4.00 to -0.40. The newline
        // right after the coordinates checks that no tilt part follows them.
        Assert.Contains("Plane 1 at (2.00, -0.40)\n", Do("stick 0 -0.2", "wait 2"));

        // cur=11 picks the helicopter, whose tilt under a rightward stick is -7, opposite in sign
        // to the plane's 7.
        Start("cur=11");
        Assert.Contains("Helicopter at (-3.31, 1.83), tilt -7", Do("wait 1", "tap Play", "stick 1 0", "wait 0.1"));
    }

    [Fact]
    public void LocationsScrollInWithHousesAndTreesWhileTheStartWaterLeaves()
    {
        Start();
        Do("wait 1", "tap Play", "wait 3.5");
        // Locations are matched by name prefix, and each must have more than two children, which
        // the test name counts as houses and trees.
        var locations = Engine.Scene.Where(g => g.name.StartsWith("Location")).ToArray();
        Assert.True(locations.Length >= 3);
        Assert.All(locations, l => Assert.True(l.transform.childCount > 2));
        Assert.Equal(20.05f, All("StartWater").Single().transform.position.x, 0.1f);
        Assert.Contains("Particles at (0.00, 0.00), layer Front", Host.Screen());

        Start("cur=1");
        Do("wait 1", "tap Play", "wait 3.5");
        // With cur=1 the start water is measured twice, one second apart, and must have moved 7.7
        // units toward negative x in that second.
        float x = All("StartWater").Single().transform.position.x;
        Do("wait 1");
        Assert.Equal(x - 7.7f, All("StartWater").Single().transform.position.x, 0.1f);
    }

    [Fact]
    public void AParcelOnATargetScoresACoinAndOneOnTheGroundCostsALife()
    {
        Start("c=5");
        Do("wait 1", "tap Play");
        // Steps up to 600 times by 0.01 seconds, six seconds of game time, until some Target is
        // within 0.2 of the plane on x, so that the next drop is made above it.
        for (int i = 0; i < 600 && !Engine.Scene.Any(g => g.name == "Target" && System.Math.Abs(g.transform.position.x - Plane.position.x) < 0.2f); i++)
        {
            Do("wait 0.01");
        }
        // The hit raises coins from the seeded 5 to 6 and the score to 1. Both are saved at once,
        // c as 6 and bs as 1, and lives stay at 3.
        string screen = Do("tap Drop", "wait 1");
        Assert.Contains("SCORE: 1", screen);
        Assert.Contains("COINS: 6", screen);
        Assert.Contains("Success at", screen);
        Assert.Equal("6", PlayerPrefs.GetString("c"));
        Assert.Equal("1", PlayerPrefs.GetString("bs"));
        Assert.Contains("LIVES: 3", screen);

        // A second drop made straight away, with no aiming, misses and costs one life.
        Assert.Contains("LIVES: 2", Do("tap Drop", "wait 1.5"));
    }

    [Fact]
    public void TheLastLifeStopsTheWorldAndOpensTheDeathMenu()
    {
        Start();
        Do("wait 1", "tap Play");
        string screen = Die();
        Assert.False(game_master.canMove);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("[Video]", screen);
        Assert.Contains("[Home]", screen);
        Assert.Contains("Ad: top banner", screen);
        Assert.DoesNotContain("LIVES", screen);
    }

    [Fact]
    public void TheWatchedVideoGivesTheLivesBackOncePerFlight()
    {
        Start();
        Do("wait 1", "tap Play");
        Die();
        // Watching the rewarded video restores three lives, restarts time and removes its own
        // button.
        string screen = Do("tap Video");
        Assert.Contains("Ad shown: rewarded video", screen);
        Assert.Contains("LIVES: 3", screen);
        Assert.DoesNotContain("[Video]", screen);
        Assert.Equal(1, Time.timeScale);
        Assert.True(game_master.canMove);

        // Dying again in the same flight offers VideoThumb in place of Video. Only going Home and
        // starting a new flight brings Video back.
        screen = Die();
        Assert.Contains("[VideoThumb]", screen);
        Assert.DoesNotContain("[Video]", screen);

        Do("tap Home", "wait 1", "tap Play");
        Assert.Contains("[Video]", Die());
    }

    [Fact]
    public void PauseFreezesAndResumeUndoesIt()
    {
        Start();
        Do("wait 1", "tap Play", "stick 1 1");
        // Pause is tapped right after the stick is set, before any wait, so after a paused second
        // the plane is still at its start (-4, 2.00).
        string screen = Do("tap Pause", "wait 1");
        Assert.Contains("Plane 1 at (-4.00, 2.00)", screen);
        Assert.Contains("[Resume]", screen);
        Assert.Contains("[Shadow] at alpha 0.5", screen);
        Assert.Contains("Ad: top banner", screen);
        Assert.DoesNotContain("[Joystick]", screen);
        Assert.DoesNotContain("[Drop]", screen);

        screen = Do("tap Resume");
        Assert.DoesNotContain("[Resume]", screen);
        Assert.DoesNotContain("[Shadow]", screen);
        Assert.DoesNotContain("Ad:", screen);
        Assert.Contains("[Pause]", screen);
        Assert.Contains("[Drop]", screen);
        // After Resume, 0.02 seconds of play move y from 2.00 to 1.98, showing that time runs
        // again.
        Assert.Contains("Plane 1 at (-4.00, 1.98)", Do("wait 0.02"));
    }

    [Fact]
    public void InfoSlidesTheTabInAndOut()
    {
        Start();
        Assert.Contains("InfoTab: isPushed", Do("tap Info"));
        Assert.DoesNotContain("isPushed", Do("tap Info"));
    }

    [Fact]
    public void HomeStartsAFreshFlightWithTheSameMusic()
    {
        Start();
        // The Music object is fetched before the flight and compared by reference after Home, so
        // Home must keep that same object and create no second one.
        GameObject music = GameObject.FindGameObjectWithTag("Music");
        Do("wait 1", "tap Play", "tap Pause", "tap Home", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game_master.canMove);
        Assert.Contains("[Play]", Host.Screen());
        Assert.Same(music, All("Music").Single());
    }

    [Fact]
    public void LoadingSavesHidesAndLoadsTheOtherSceneASecondLater()
    {
        Start("c=7");
        // Deleting the prefs file first shows that tapping Hangar writes it anew, with c=7 in it.
        System.IO.File.Delete(PlayerPrefs.FileName);
        string screen = Do("tap Hangar");
        Assert.DoesNotContain("[Play]", screen);
        Assert.DoesNotContain("[Hangar]", screen);
        Assert.Contains("[LoadingScreen] loading\n", screen);
        Assert.Contains("c=7", System.IO.File.ReadAllText(PlayerPrefs.FileName));
        // At 0.9 seconds the next scene is not loaded yet, though Music can no longer be found. By
        // 1.0 second the Hangar scene is loaded.
        Assert.StartsWith("== MainScene", Do("wait 0.9"));
        Assert.Null(GameObject.FindGameObjectWithTag("Music"));
        Assert.StartsWith("== Hangar", Do("wait 0.1"));

        // Going back Home reloads MainScene with no ad on screen and exactly one Music object.
        screen = Do("tap Home", "wait 1");
        Assert.StartsWith("== MainScene", screen);
        Assert.DoesNotContain("Ad:", screen);
        Assert.Single(All("Music"));
    }

    [Fact]
    public void AHoverButtonShowsItsHoverSpriteWhilePressed()
    {
        Start();
        // Sending down and up separately lets the pressed state be seen between them. The newline
        // checks that no suffix remains after release.
        Assert.Contains("[Drop] drop, pressed", Do("down Drop"));
        Assert.Contains("[Drop] drop\n", Do("up Drop"));
    }

    [Fact]
    public void BrowsingShowsEachPlanesStatsAndStatus()
    {
        string screen = Hangar("c=40");
        Assert.Contains("Ad: top banner", screen);
        Assert.Contains("Coins: \"COINS: 40\"", screen);
        Assert.Contains("Select: \"SELECTED\"", screen);

        // Each Left moves to the next plane after a one-second slide. The first of these costs 30
        // coins and shows CoinLogo, and the second is priced at 60 and shows ScoreLogo in its
        // place.
        screen = Do("tap Left", "wait 1");
        Assert.Contains("Speed: \"110\"", screen);
        Assert.Contains("Mobility: \"60\"", screen);
        Assert.Contains("Price: \"30\"", screen);
        Assert.Contains("[CoinLogo]", screen);

        screen = Do("tap Left", "wait 1");
        Assert.Contains("Price: \"60\"", screen);
        Assert.Contains("[ScoreLogo]", screen);
    }

    [Fact]
    public void BuyingPaysCoinsAndUnlockingNeedsTheBestScore()
    {
        Hangar("c=100 bs=60");
        // With c=100, buying the 30-coin plane leaves 70. The line pref then starts with tt,
        // marking both the first plane and the bought one.
        string screen = Do("tap Left", "wait 1", "tap Buy");
        Assert.Contains("COINS: 70", screen);
        Assert.Contains("Select: \"SELECT\"", screen);
        Assert.StartsWith("tt", PlayerPrefs.GetString("line"));
        // The 60 plane is unlocked by bs=60 rather than paid for. A third t appears, and bs is
        // left at 60, so unlocking does not spend it.
        screen = Do("tap Left", "wait 1", "tap Buy");
        Assert.Contains("Select: \"SELECT\"", screen);
        Assert.Equal("ttt", PlayerPrefs.GetString("line").Substring(0, 3));
        Assert.Equal("60", PlayerPrefs.GetString("bs"));

        // Start without prefs keeps what was saved earlier in this test, so the bought plane still
        // reads SELECT.
        Start();
        Assert.Contains("Select: \"SELECT\"", Do("tap Hangar", "wait 1", "tap Left", "wait 1"));
    }

    [Fact]
    public void SelectMakesThePlaneTheOneThatFlies()
    {
        // A line of twelve t's marks every plane as owned, so Buy on the third plane selects it
        // instead of paying. cur is saved as 2, and the flight then shows Plane 3.
        Hangar("line=tttttttttttt");
        Do("tap Left", "wait 1", "tap Left", "wait 1", "tap Buy");
        Assert.Equal("2", PlayerPrefs.GetString("cur"));
        Assert.Contains("Plane 3 at", Do("tap Home", "wait 1"));
    }

    [Fact]
    public void PressingBuyColoursThePriceAndSelectTexts()
    {
        Hangar();
        // Holding Buy down tints the Select text (1, 0.8, 0). Releasing it leaves no colour
        // suffix.
        Assert.Contains("Select: \"SELECTED\" in colour (1, 0.8, 0)", Do("down Buy"));
        Assert.Contains("Select: \"SELECTED\"\n", Do("up Buy"));
    }
}
