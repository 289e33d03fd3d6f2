/*
 * Base for the test classes. The constructor wipes PlayerPrefs, Start seeds them and starts the
 * game through Host, Do runs typed commands, and the other helpers find scene objects. Parallel
 * runs are off because all of these work on shared static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh on empty PlayerPrefs and plays it by typed commands.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
    }

    protected static string Start(string prefs = "")
    {
        foreach (string pair in prefs.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            PlayerPrefs.SetString(pair.Split('=')[0], pair.Split('=')[1]);
        }
        Host.Start();
        return Host.Screen();
    }

    /// <summary>
    /// ToList runs every command in order before Last takes the screen after the final one. With no
    /// commands, Last throws.
    /// </summary>
    protected static string Do(params string[] commands) => commands.Select(Host.Do).ToList().Last();

    protected static GameObject[] All(string name) => Engine.Scene.Where(g => g.name == name).ToArray();

    protected static Transform Plane => Engine.Scene.First(g => g.GetComponent<player_controller>() != null).transform;

    /// <summary>Drops parcels until the last life is gone.</summary>
    protected static string Die()
    {
        string screen = "";
        for (int i = 0; i < 30 && game_master.canMove; i++) screen = Do("tap Drop", "wait 0.6");
        return screen;
    }

    protected static string Hangar(string prefs = "")
    {
        Start(prefs);
        return Do("tap Hangar", "wait 1");
    }
}
