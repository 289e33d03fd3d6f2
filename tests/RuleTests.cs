/*
 * Checks the rules that play rests on, driving the game through Play's helpers: drop timing, one
 * life per parcel, the interstitial rhythm, resume after a game over, location order, refused
 * purchases and the carousel's limits.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void DropLetsOneParcelFallPerHalfSecond()
    {
        Start();
        // A drop at 0.45 seconds comes too soon after the first and is refused. One at 0.5 seconds
        // lets a second parcel fall.
        Do("wait 1", "tap Play", "tap Drop", "wait 0.45", "tap Drop");
        Assert.Single(All("Parcel"));
        Do("wait 0.05", "tap Drop");
        Assert.Equal(2, All("Parcel").Length);
    }

    [Fact]
    public void AParcelCostsALifeOnlyOnce()
    {
        Start();
        Do("wait 1", "tap Play", "tap Drop", "wait 1");
        Assert.Contains("LIVES: 2", Host.Screen());
        GameObject ground = Engine.Scene.First(g => g.name == "Ground" || g.name == "Water");
        // The parcel has already cost a life, so putting it back on the ground or water must not
        // cost another.
        All("Parcel").Single().transform.position = ground.transform.position;
        Assert.Contains("LIVES: 2", Do("wait 0.1"));
    }

    [Fact]
    public void AnInterstitialComesWithEveryFifthGameOver()
    {
        // Plays whole games until one ends with an interstitial, at most five. Counting from
        // there, only the fifth of the next five game overs shows one.
        int overs = 1;
        while (!GameOver().Contains("Ad shown: interstitial") && overs <= 5) overs++;
        Assert.True(overs <= 5);
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == 5, GameOver().Contains("Ad shown: interstitial"));
        }
    }

    static string GameOver()
    {
        Start();
        Do("wait 1", "tap Play");
        return Die();
    }

    [Fact]
    public void ResumeAfterAGameOverOnlyHidesTheBanner()
    {
        GameOver();
        // After a game over, Pause then Resume only hides the banner: Resume stays, the stats do
        // not return and time stays stopped.
        string screen = Do("tap Pause", "tap Resume");
        Assert.DoesNotContain("Ad:", screen);
        Assert.Contains("[Resume]", screen);
        Assert.DoesNotContain("[Stats]", screen);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NoLocationComesTwiceInARow()
    {
        Start();
        Do("wait 1", "tap Play");
        var seen = new List<GameObject>();
        for (int i = 0; i < 20; i++)
        {
            Do("wait 0.5");
            // New locations are added in order of x, so seen lists them as they arrive, and
            // neighbours must differ in name.
            seen.AddRange(Engine.Scene.Where(g => g.name.StartsWith("Location") && !seen.Contains(g)).OrderBy(g => g.transform.position.x));
        }
        Assert.True(seen.Count > 8);
        for (int i = 1; i < seen.Count; i++) Assert.NotEqual(seen[i - 1].name, seen[i].name);
    }

    [Fact]
    public void APurchaseIsRefusedWhenCoinsOrTheBestScoreFallShort()
    {
        // Each pref is one short: 29 coins for the 30 plane and bs 59 for the 60 plane. So neither
        // purchase happens and nothing is saved.
        Hangar("c=29 bs=59");
        Assert.Contains("Price: \"30\"", Do("tap Left", "wait 1", "tap Buy"));
        Assert.Contains("Price: \"60\"", Do("tap Left", "wait 1", "tap Buy"));
        Assert.Equal("29", PlayerPrefs.GetString("c"));
        Assert.Equal("", PlayerPrefs.GetString("line"));
    }

    [Fact]
    public void TheCarouselStopsAtTheEndsAndWhileSliding()
    {
        Hangar();
        // Right from the first plane is ignored, and so is a second Left tapped 0.2 seconds into a
        // slide, so the carousel moves one 14-unit step. From cur=11, Left leaves it at 11 × -14 =
        // -154.
        Do("tap Right", "wait 1");
        Assert.Equal(0, Carousel);
        Do("tap Left", "wait 0.2", "tap Left", "wait 1");
        Assert.Equal(-14, Carousel);

        Hangar("cur=11");
        Do("tap Left", "wait 1");
        Assert.Equal(-154, Carousel);
    }

    static float Carousel => All("Planes").Single().transform.position.x;
}
