// The two scenes, built in code from the game's classes with blank placeholder art, as the editor
// would have laid them out. The camera shows x -8.9..8.9 and y -5..5.
using System;
using System.Reflection;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder is registered in Host.Start by index (MainScene 0, Hangar 1), calls Host.Clear
/// first so only its own buttons answer, then adds a camera and lays out and wires its objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// RightEdge is half the view width (the camera's size 5 × 16/9 ≈ 8.9); LocationLength is the
    /// width of a location's floor.
    /// </summary>
    const float RightEdge = 8.9f, LocationLength = 8;

    public static void BuildMainScene()
    {
        Host.Clear();
        Camera();

        GameObject parcel = Make("Parcel", 0, 0, null, true);
        parcel.tag = "Parcel";
        Box(parcel, 0.5f, 0.5f);
        parcel.AddComponent<Animator>();
        parcel.AddComponent<parcel_mover>();

        // Twelve planes, the same count as game_master.koefs; index 11 is the Helicopter, the rest
        // are Plane 1 to Plane 11. All start at x -12, left of the view's edge at -8.9.
        var planes = new GameObject[12];
        for (int i = 0; i < planes.Length; i++)
        {
            planes[i] = Make(i == 11 ? "Helicopter" : "Plane " + (i + 1), -12, 2, null, true);
            Sprite(planes[i], 2, 1);
            var steering = planes[i].AddComponent<player_controller>();
            // These bounds, x -7..2 and y -1..4, lie inside the view.
            steering.left = -7;
            steering.right = 2;
            steering.down = -1;
            steering.up = 4;
            // isHelic is a private field, so it goes through Set; only index 11 gets true.
            Set(planes[i].AddComponent<rotation>(), "isHelic", i == 11);
            // Every plane's generator is handed the one Parcel object; game_master.Awake later
            // passes the spawned plane's generator to hover.parcelGen.
            planes[i].AddComponent<parcel_generator>().parcel = parcel;
        }
        GameObject playerGen = Make("PlayerGen");
        Set(playerGen.AddComponent<player_gen>(), "planes", planes);
        // game_master.Awake makes this transform player_controller.target.
        GameObject startPoint = Make("StartPoint", -4, 2);

        var houses = new GameObject[3];
        for (int i = 0; i < houses.Length; i++)
        {
            houses[i] = Make("House " + (i + 1), 0, 0, null, true);
            Sprite(houses[i], 1.6f, 2);
            // Each house has its own Success sprite, 1.4 above it and hidden at first, which goes
            // to the Target under that house.
            Renderer success = Sprite(Make("Success", 0, 1.4f, houses[i]), 0.6f, 0.6f);
            success.enabled = false;
            GameObject target = Make("Target", 0, 1, houses[i]);
            target.tag = "Target";
            // The target box is 1.2 × 0.4, centred 1 above the house.
            target.AddComponent<BoxCollider2D>().size = new Vector2(1.2f, 0.4f);
            target.AddComponent<target_collider>().succesDrop = success;
        }
        var trees = new GameObject[2];
        for (int i = 0; i < trees.Length; i++)
        {
            trees[i] = Make("Tree " + (i + 1), 0, 0, null, true);
            trees[i].tag = "Tree";
            Box(trees[i], 0.8f, 1.6f);
        }
        var locations = new GameObject[2];
        for (int i = 0; i < locations.Length; i++)
        {
            locations[i] = Make("Location " + (i + 1), 0, 0, null, true);
            locations[i].AddComponent<util_mover>();
            // Location 1 gets a Ground floor and Location 2 a Water floor, each tagged with its
            // own name. At y -4.5 and height 1 the floor spans -5..-4, the bottom of the view.
            GameObject floor = Make(i == 0 ? "Ground" : "Water", 0, -4.5f, locations[i]);
            floor.tag = floor.name;
            Box(floor, LocationLength, 1);
            GameObject things = Make("Things", 0, 0, locations[i]);
            var generator = things.AddComponent<things_generator>();
            generator.houses = houses;
            generator.trees = trees;
            // Two house points per location, 2 to each side of its centre.
            Make("House point", -2, -3, things);
            Make("House point", 2, -3, things);
            // Only the ground location has the sub 1 point; the water location instead gets a
            // moving Wave on its floor.
            if (i == 0) Make("sub 1", 0, -3.2f, things);
            else Sprite(Make("Wave", 0, 0.5f, floor), 6, 0.2f).gameObject.AddComponent<water_moving>();
        }
        // At x 8.9 + 4 = 12.9, a location of width 8 centred here has its left edge on the view's
        // right edge.
        GameObject locGen = Make("LocGenerator", RightEdge + LocationLength / 2, 0);
        var locGenerator = locGen.AddComponent<loc_generator>();
        locGenerator.locations = locations;
        locGenerator.locCount = 3;

        // Spans the whole view width (2 × 8.9 = 17.8) at the bottom and carries the Water tag,
        // like the water location's floor.
        GameObject startWater = Make("StartWater", 0, -4.5f);
        startWater.tag = "Water";
        Box(startWater, 2 * RightEdge, 1);
        var water = startWater.AddComponent<start_water_mover>();
        // 7 is the same base speed game_master multiplies by the plane's koef for the locations.
        water.speed = 7;
        water.instatntiate = true;
        GameObject cloud = Make("Cloud", 3, 3.5f);
        Sprite(cloud, 3, 1.5f);
        var clouds = cloud.AddComponent<moving>();
        clouds.speed = 1;
        // The cloud's bounds 2.5..4.5 keep it in the top of the view, whose y ends at 5.
        clouds.lowerBound = 2.5f;
        clouds.upperBound = 4.5f;
        GameObject music = Make("Music");
        music.tag = "Music";
        music.AddComponent<singleton>();
        GameObject particles = Make("Particles", 0, 0);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<Renderer>();
        particles.AddComponent<particle>().layer = "Front";

        GameObject controller = Make("GameController");
        controller.tag = "GameController";
        // Engine.Load holds Wake off while building and wakes the roots afterwards, so this Awake,
        // which calls playerGen.GenPlayer and writes to the stat texts, runs only after the fields
        // set at the end of this method are in place.
        var master = controller.AddComponent<game_master>();

        GameObject infoTab = Image(Make("InfoTab"), "info tab").gameObject;
        infoTab.tag = "Inf";
        infoTab.AddComponent<Animator>();
        GameObject play = Button("Play");
        GameObject hangar = Button("Hangar");
        GameObject info = Hover("Info", h => h.Info());
        var start = play.AddComponent<play_button_hover>();
        start.buttons = new[] { play.GetComponent<Image>(), hangar.GetComponent<Image>(), info.GetComponent<Image>() };
        start.infoTab = infoTab;
        // Play acts on press, not release: master.Play starts the world, then the start menu
        // shifts down. No click or up is wired.
        Host.Wire(play, () => { master.Play(); start.ShiftDown(); }, null, null);

        GameObject stats = Make("Stats");
        GameObject joystick = Button("Joystick");
        // Registers the stick for Host's stick command; its object is a Button, so it also shows
        // as an image.
        Host.Stick(joystick.AddComponent<SimpleJoystick>());
        GameObject drop = Hover("Drop", h => h.Drop());
        GameObject pause = Button("Pause");
        GameObject resume = Button("Resume");
        GameObject home = Hover("Home", h => h.Home());
        GameObject video = Hover("Video", h => h.ShowVideo());
        GameObject thumb = Button("VideoThumb");
        Image shadow = Image(Make("Shadow"), null);
        // Built transparent, so Screen leaves it out until the pause menu changes its colour.
        shadow.color = new Color(0, 0, 0, 0);
        // Set here because the pause button is made only after play_button_hover.
        start.pause = pause.GetComponent<Image>();

        var menu = pause.AddComponent<pause_button_hover>();
        menu.buttons = new[] { resume.GetComponent<Image>(), home.GetComponent<Image>() };
        menu.self = pause.GetComponent<Image>();
        menu.shadow = shadow;
        menu.joystick = joystick;
        menu.dropButton = drop;
        menu.statsTab = stats;
        menu.infoTab = infoTab;
        menu.watchVideo = video;
        menu.watchVideoThumb = thumb;
        // game_master.Damage opens this menu through Killed when the last life goes, and Reward
        // closes it through UpShift.
        Host.Wire(pause, menu.DownShift, null, null);
        var back = resume.AddComponent<resume_button_hover>();
        // Resume shares the pause menu's own button array, so both act on the same two Images.
        back.buttons = menu.buttons;
        back.pause = menu.self;
        back.shadow = shadow;
        back.joystick = joystick;
        back.dropButton = drop;
        back.statsTab = stats;
        back.infoTab = infoTab;
        Host.Wire(resume, back.DownShift, null, null);
        // Resume and Home start with disabled Images, so Host answers that they are not on screen
        // until a menu enables them.
        foreach (Image button in menu.buttons) button.enabled = false;
        video.SetActive(false);
        thumb.SetActive(false);

        // The Hangar button loads scene 1; Play and Info are handed to the loader with it.
        Loading(hangar, 1, new[] { play, info });
        master.playerGen = playerGen.GetComponent<player_gen>();
        master.locGen = locGenerator;
        master.startPoint = startPoint.transform;
        master.menu = menu;
        master.scoreText = Text("Score", stats);
        master.livesText = Text("Lives", stats);
        master.coinsText = Text("Coins", stats);
        // Equal to the floor width, so game_master asks for the next location after each 8 units
        // of travel: at koef 1.0 the world moves 7 units a second, one location about every 1.14
        // s.
        master.locLength = LocationLength;
    }

    public static void BuildHangar()
    {
        Host.Clear();
        Camera();
        GameObject carousel = Make("Planes");
        // The carousel carries the Target tag, the same tag the houses' drop targets have in
        // MainScene.
        carousel.tag = "Target";
        for (int i = 0; i < 12; i++)
        {
            // Children 14 apart: x 0, 14, … 154, so at most one plane of the carousel is in the
            // 17.8-wide view at a time.
            Sprite(Make(i == 11 ? "Helicopter" : "Plane " + (i + 1), 14 * i, 0, carousel), 2, 1);
        }
        var planes = carousel.AddComponent<planes_mover>();

        GameObject left = Hover("Left", h => h.Left());
        GameObject right = Hover("Right", h => h.Right());
        GameObject infoTab = Image(Make("InfoTab"), "info tab").gameObject;
        GameObject buySel = Make("BuySel");
        GameObject buy = Button("Buy", buySel);
        var buyHover = buy.AddComponent<hover>();
        // Buy is wired to act on press and on release, with no click.
        Host.Wire(buy, buyHover.BuySel, null, buyHover.ChangeColor);
        GameObject stats = Make("Stats");
        GameObject home = Button("Home");

        // Private planes_mover fields set by name; col is the colour (1, 0.8, 0).
        foreach (var (field, value) in new (string, object)[] {
            ("infoTab", infoTab), ("buySel", buySel), ("stats", stats),
            ("coinLogo", Image(Make("CoinLogo", 0, 0, buySel), "coin").gameObject),
            ("scoreLogo", Image(Make("ScoreLogo", 0, 0, buySel), "score").gameObject),
            ("txt", Text("Price", buySel)), ("selectTxt", Text("Select", buySel)), ("coins", Text("Coins", null)),
            ("speedT", Text("Speed", stats)), ("mobil", Text("Mobility", stats)), ("col", new Color(1, 0.8f, 0)) })
        {
            Set(planes, field, value);
        }
        // Home loads scene 0, MainScene.
        Loading(home, 0, new[] { left, right, buy });
    }

    static void Camera()
    {
        GameObject camera = Make("Main Camera", 0, 0);
        camera.tag = "MainCamera";
        // The view is centred on x 0, y 0; the camera sits at z -10, in front of the objects at z
        // 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool prefab = false)
    {
        var go = new GameObject(name, prefab);
        // The position is set after parenting, so x and y are local: a Success at (0, 1.4) sits
        // 1.4 above its house wherever the house is.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Renderer Sprite(GameObject go, float width, float height)
    {
        Renderer renderer = go.AddComponent<Renderer>();
        // The stub Renderer takes its bounds from this size.
        renderer.size = new Vector2(width, height);
        return renderer;
    }

    /// <summary>A sprite with a trigger box of the same size.</summary>
    static void Box(GameObject go, float width, float height)
    {
        Sprite(go, width, height);
        // The collider gets the same size, so its bounds match the sprite's.
        go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    static Image Image(GameObject go, string sprite)
    {
        Image image = go.AddComponent<Image>();
        // A null name leaves the image without a sprite, and Screen then prints only the bracketed
        // object name.
        image.sprite = sprite == null ? null : new Sprite(sprite);
        return image;
    }

    static Text Text(string name, GameObject parent) => Make(name, 0, 0, parent).AddComponent<Text>();

    /// <summary>
    /// The sprite is named after the button in lower case: "Play" gets "play".
    /// </summary>
    static GameObject Button(string name, GameObject parent = null) => Image(Make(name, 0, 0, parent), name.ToLower()).gameObject;

    /// <summary>A hover button: its Hover sprite while pressed, then the plain one.</summary>
    static GameObject Hover(string name, Action<hover> click)
    {
        GameObject button = Button(name);
        var look = button.AddComponent<hover>();
        look.simply = button.GetComponent<Image>().sprite;
        // Pressed sprite name: "Info" gets "info, pressed".
        look.Hover = new Sprite(name.ToLower() + ", pressed");
        // Press shows the pressed sprite and release the plain one; the button's action goes on
        // click, so a tap runs DownShift, the action, then UpShift.
        Host.Wire(button, look.DownShift, () => click(look), look.UpShift);
        return button;
    }

    static void Loading(GameObject button, int scene, GameObject[] buttons)
    {
        // Each loader gets its own LoadingScreen, made transparent so Screen leaves it out.
        Image screen = Image(Make("LoadingScreen"), "loading");
        screen.color = new Color(0, 0, 0, 0);
        var load = button.AddComponent<loading>();
        Set(load, "scene", scene);
        Set(load, "loadingScreen", screen);
        Set(load, "buttons", buttons);
        // Only click is wired, so "down" alone does nothing, while tap or up starts the load.
        Host.Wire(button, null, load.Load, null);
    }

    /// <summary>A private serialized field, as the editor sets it.</summary>
    static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
}
