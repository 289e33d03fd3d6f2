// The start: registers the two scenes, loads scene 0 and plays typed commands, printing the screen
// after each. See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using AppodealAds.Unity.Api;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One entry per wired button: its object and the three callbacks the tap, down and up commands
    /// fire; any callback may be null, so each is invoked with ?.
    /// </summary>
    class Button
    {
        public GameObject gameObject;
        public Action down, click, up;
    }

    /// <summary>
    /// Keyed by object name, so wiring a second object of the same name replaces the first, and
    /// only the last one made stays reachable by command.
    /// </summary>
    static readonly Dictionary<string, Button> buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Null until a scene calls Stick; Clear resets it, so in the hangar, which registers no stick,
    /// the stick command reports that it is not on screen.
    /// </summary>
    static SimpleJoystick joystick;

    static void Main()
    {
        Start();
        Console.Write(Screen());
        string line;
        // The loop ends at end of input or on a line that is quit once trimmed, so " quit " ends
        // it too; the prefs are then written to their file below.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(Do(line));
        }
        PlayerPrefs.Save();
    }

    public static void Start()
    {
        // Registering only once keeps indices 0 and 1 fixed even if Start is called again; Scenes
        // relies on them when it wires the hangar button to 1 and the home button to 0.
        if (Engine.scenes.Count == 0)
        {
            Engine.scenes.Add(("MainScene", Scenes.BuildMainScene));
            Engine.scenes.Add(("Hangar", Scenes.BuildHangar));
        }
        Engine.Load(0);
    }

    /// <summary>Called by a scene builder first: the buttons and the stick are the new scene's.</summary>
    internal static void Clear()
    {
        // Without this, buttons of the scene just killed would still answer to their names.
        buttons.Clear();
        joystick = null;
    }

    internal static void Wire(GameObject button, Action down, Action click, Action up) =>
        buttons[button.name] = new Button { gameObject = button, down = down, click = click, up = up };

    internal static void Stick(SimpleJoystick stick) => joystick = stick;

    /// <summary>Plays one typed command and returns the screen, or what went wrong.</summary>
    public static string Do(string line)
    {
        // The name is every word after the first, joined by single spaces, so "tap   Plane  3"
        // still finds "Plane 3".
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string name = string.Join(" ", words.Skip(1));
        if (command == "tap" || command == "down" || command == "up")
        {
            if (!buttons.TryGetValue(name, out Button button)) return "There is no button " + name + ".\n";
            // A wired button is refused while its object is inactive or its Image is disabled;
            // Scenes hides the Resume and Home buttons by disabling their Images. Each object
            // wired in Scenes is made by Button, so it has an Image.
            if (!button.gameObject.activeInHierarchy || !button.gameObject.GetComponent<Image>().enabled)
            {
                return name + " is not on screen.\n";
            }
            // Order per command: tap fires down, click, up; down fires only down; up fires up then
            // click. A down followed by an up thus plays the same calls as a tap, but with click
            // after up.
            if (command != "up") button.down?.Invoke();
            if (command == "tap") button.click?.Invoke();
            if (command != "down") button.up?.Invoke();
            if (command == "up") button.click?.Invoke();
        }
        else if (command == "stick" && words.Length == 3)
        {
            // Needs exactly three words. Both numbers are clamped, so "stick 2 -0.5" holds the
            // stick at (1, -0.5) until the next stick command; "stick 0 0" lets it go.
            if (joystick == null || !joystick.gameObject.activeInHierarchy) return "The stick is not on screen.\n";
            joystick.Hold(Number(words[1], -1, 1), Number(words[2], -1, 1));
        }
        else if (command == "wait" && words.Length == 2)
        {
            // Clamped to 0..3600 seconds; Engine.Run turns that into whole 1/60 s frames, so "wait
            // 0.5" plays 30 frames.
            Engine.Run(Number(words[1], 0, 3600));
        }
        else
        {
            // Also reached by an empty line, whose command is "", and by stick or wait with the
            // wrong number of words.
            return "Commands: tap NAME, down NAME, up NAME, stick X Y, wait SECONDS, quit.\n";
        }
        return Screen();
    }

    /// <summary>
    /// Invariant culture reads "0.5" the same under any locale; a word float.Parse cannot read
    /// throws out of Do.
    /// </summary>
    static float Number(string word, float min, float max) =>
        Math.Clamp(float.Parse(word, CultureInfo.InvariantCulture), min, max);

    /// <summary>What a player sees: images, texts, the ads, the sprites in the world with their place.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder($"== {Engine.sceneName}, {Time.time:0.00} s of game time\n");
        // Engine.Scene lists only active objects, in the order they were made, so the screen
        // follows the scene builder's order.
        foreach (GameObject go in Engine.Scene)
        {
            Image image = go.GetComponent<Image>();
            // Images at alpha 0 are left out, which keeps the transparent Shadow and LoadingScreen
            // off the screen until something raises their alpha.
            if (image != null && image.enabled && image.color.a > 0)
            {
                screen.Append($"[{go.name}]{(image.sprite != null ? " " + image.sprite.name : "")}{(image.color.a < 1 ? $" at alpha {image.color.a}" : "")}\n");
            }
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled)
            {
                Color c = text.color;
                // Colour is printed only when the channels sum below 3, i.e. when the text is not
                // white: (1, 0.8, 0) sums to 1.8 and is shown; (1, 1, 1) is not.
                screen.Append($"{go.name}: \"{text.text}\"{(c.r + c.g + c.b < 3 ? $" in colour ({c.r}, {c.g}, {c.b})" : "")}\n");
            }
            Renderer sprite = go.GetComponent<Renderer>();
            if (sprite != null && sprite.enabled)
            {
                Vector3 p = go.transform.position;
                float tilt = go.transform.rotation.angle;
                // The Default layer and order 0 are left out, so only a change from those shows.
                screen.Append($"{go.name} at ({p.x:0.00}, {p.y:0.00})" + (tilt != 0 ? $", tilt {tilt:0.#}" : "") +
                    (sprite.sortingLayerName != "Default" ? ", layer " + sprite.sortingLayerName : "") +
                    (sprite.sortingOrder != 0 ? ", order " + sprite.sortingOrder : "") + "\n");
            }
            Animator animator = go.GetComponent<Animator>();
            // Only bools set to true are listed; an object without an Animator gives an empty
            // sequence through the ?? fallback.
            foreach (var flag in animator?.bools.Where(b => b.Value) ?? Enumerable.Empty<KeyValuePair<string, bool>>())
            {
                screen.Append($"{go.name}: {flag.Key}\n");
            }
        }
        // One line however many banners are on screen.
        if (Appodeal.onScreen.Count > 0) screen.Append("Ad: top banner\n");
        foreach (int ad in Appodeal.shown)
        {
            screen.Append(ad == Appodeal.INTERSTITIAL ? "Ad shown: interstitial\n" : "Ad shown: rewarded video, watched\n");
        }
        // Emptied after printing, so each full-screen ad appears on exactly one screen.
        Appodeal.shown.Clear();
        return screen.ToString();
    }
}
