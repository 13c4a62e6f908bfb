// The engine's host part, level building: the engine would load these scenes from its scene files,
// which are not written here. Each level is built in code, setting the fields as the inspector would
// (the layout of shared/SCENES.md); art and sounds are blank placeholders named after their field.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Engine.levelBuilder is set to Build in Game.Boot, and Engine.LoadLevel calls it with loading
/// set. Every object made here is therefore collected and gets Awake and OnEnable only after Build
/// returns, so fields set right after an Add or UI call are in place before any script wakes.
/// </summary>
public static class Scenes
{
    /// <summary>The current level's UI buttons: their image, and what their OnClick calls.</summary>
    public static readonly Dictionary<string, (Image image, Action click)> buttons = new Dictionary<string, (Image, Action)>();

    public static void Build(int level)
    {
        // Cleared first so that only the current level's buttons can be clicked. Menu and Game
        // both register Quit and Mute, and the keys are the button labels, so without this a
        // destroyed level's entry could still answer a click.
        buttons.Clear();
        // Any level number other than 0 or 1, including negative ones, builds the game level.
        if (level == 0) Intro();
        else if (level == 1) Menu();
        else Game();
    }

    static void Intro()
    {
        // Play runs during the build, before any script's Awake. Fill gave the source's public
        // clip field a placeholder named clip, so lastPlayed reports that name.
        Make("MusicPlayer", 0, 0, null, typeof(AudioSource)).GetComponent<AudioSource>().Play();
        Make("Intro", 0, 0, null, typeof(IntroLoad));
    }

    static void Menu()
    {
        // The screen fader is made after the manager, so it comes later in Engine.Objects and
        // Game.Screen lists it after _ManagerMenu.
        var manager = Add<ManagerMainMenu>("_ManagerMenu", 0, 0, null);
        manager.screenFader = UI("ScreenFader", typeof(Image)).GetComponent<Image>();
        Make("Metronome", 0, 0, null, typeof(AudioSource));
        var music = Add<AudioControlMainMenu>("Music", 0, 0, null, typeof(AudioSource));
        music.muteBtn = Button("Mute", music.toggleMute).gameObject;
        Make("Player", 0, -1.93f, null, typeof(PlayerBehaviourMainMenu), typeof(SpriteRenderer), typeof(FrogAnimatorMainMenu));

        Add<ParallaxMenu>("Hills", 0, 0, null, typeof(SpriteRenderer)).speed = 0.5f;
        Add<ParallaxMenu>("Grass", 0, -3, null, typeof(SpriteRenderer)).speed = 1;
        Add<CastleParallaxMainMenu>("Castle", 4, 0.5f, null, typeof(SpriteRenderer)).speed = 0.8f;
        var cloud = Add<CloudParallaxMainMenu>("Cloud", 2, 3, null, typeof(SpriteRenderer));
        cloud.minSpeed = 0.5f;
        cloud.doNotWaitForGameRunning = true;
        Decor(null);

        // The left operand is evaluated first, so FrogPrince is made before Title and then
        // parented under it. Its activeInHierarchy then follows Title's.
        UI("FrogPrince", typeof(Image)).transform.parent = UI("Title", typeof(Image), typeof(SceneFadeInOut)).transform;
        Button("Start", manager.StartGame);
        Button("Quit", manager.Quit);
    }

    static void Game()
    {
        // Advertisement and AdMobPlugin sit on the manager's object. Game.Screen reports the ads
        // from the first AdMobPlugin it finds among Engine.Objects.
        var manager = Add<Manager>("_Manager", 0, 0, null, typeof(Advertisement), typeof(AdMobPlugin));
        manager.screenFader = UI("ScreenFader", typeof(Image)).GetComponent<Image>();
        manager.jumpBar = UI("JumpBar", typeof(Image)).GetComponent<Image>();
        manager.jumpBarFrame = UI("JumpBarFrame", typeof(Image)).GetComponent<Image>();
        // This button's object is named TapHitBox, but it is registered under the key Tap, so the
        // command is click Tap.
        manager.tapHitBox = Button("Tap", manager.Restart, "TapHitBox");
        manager.ScoreBoard = UI("ScoreBoard", typeof(Image), typeof(Animation));
        manager.highScore = UI("HighScore", typeof(Text), typeof(Animation)).GetComponent<Text>();
        // Setting the default clip makes a Play() call without an argument report HighScoreNew in
        // Game.Screen's played column. The same holds for YourScoreEnter below.
        manager.highScore.GetComponent<Animation>().clip = "HighScoreNew";
        manager.yourScore = UI("YourScore", typeof(Text), typeof(Animation)).GetComponent<Text>();
        manager.yourScore.GetComponent<Animation>().clip = "YourScoreEnter";
        manager.scoreText = UI("Score", typeof(Text)).GetComponent<Text>();
        manager.scoreText.text = "0";
        Button("Restart", manager.Restart);
        Button("Menu", manager.MainMenu);
        Button("Quit", manager.Quit);
        Button("Fps", manager.TargetFPSSwitch);
        var audio = Add<AudioControl>("Audio", 0, 0, null);
        audio.muteBtn = Button("Mute", audio.toggleMute).gameObject;

        // The player's box is 0.8 by 0.8 with its center raised 0.4, so at y -1 it spans y -1 to
        // -0.2 and x -2.4 to -1.6.
        var player = Add<PlayerBehaviour>("Player", -2, -1, null, typeof(AudioSource), typeof(SpriteRenderer), typeof(FrogAnimator));
        player.jumpBar = manager.jumpBar;
        Box(player.gameObject, 0.8f, 0.8f, 0.4f, false);
        var ground = Make("StartGround", -2, -1, null, typeof(SpriteRenderer), typeof(DestroyObject), typeof(GroundCollision));
        ground.tag = "Ground";
        // At y -1 with center -0.5, StartGround's box spans y -2 to -1 and x -5 to 1. Its top
        // meets the bottom of the player's box, on the edge that Engine's strict overlap test sits
        // on.
        Box(ground, 6, 1, -0.5f, false);
        Make("Sign", -4, -1, null, typeof(SpriteRenderer), typeof(MoveObstical), typeof(DestroyObject));

        // Everything given world as parent below is positioned relative to World, unlike the
        // player, the start ground and the spawner, which are made at the root.
        Transform world = Make("World", 0, 0, null, typeof(WorldMove)).transform;
        Add<CameraBehaviour>("Camera", 0, 0, world, typeof(AudioSource)).player = player.gameObject;
        // A 1-wide trigger at x -7, spanning x -7.5 to -6.5 and y -15 to 15 relative to World.
        Box(Make("LeftScreen", -7, 0, world, typeof(LeftScreenGameOver)), 1, 30, 0, true);
        var water = Add<GroundBehaviour>("Water", 0, -5.3f, world);
        // Splash is made and then held at once. Hold takes it and its children out of the scene,
        // and LoadLevel wakes only built objects still in it, so the held object gets no messages
        // or frames.
        water.splash = Prefab(Make("Splash", 0, 0, null, typeof(SpriteRenderer)));
        // With center 0 and height 5.4 at y -5.3, the water trigger's top is at y -2.6 relative to
        // World.
        Box(water.gameObject, 40, 5.4f, 0, true);
        var hills = Add<Parallax>("Hills", 0, 0, world, typeof(SpriteRenderer));
        hills.speed = 0.5f;
        hills.doNotWaitForGameRunning = true;
        Add<Parallax>("Grass", 0, -3, world, typeof(SpriteRenderer)).speed = 1;
        Add<CastleParallax>("Castle", 4, 0.5f, world, typeof(SpriteRenderer)).speed = 0.8f;
        var cloud = Add<CloudParallax>("Cloud", 2, 3, world, typeof(SpriteRenderer));
        cloud.minSpeed = 0.3f;
        cloud.maxSpeed = 0.6f;
        cloud.doNotWaitForGameRunning = true;
        Decor(world);

        var pooler = Add<PlatformPoolerSript>("Spawner", 3, 0, null, typeof(Spawner));
        pooler.platform1 = Platform(1);
        pooler.platform2 = Platform(2);
        pooler.platform3 = Platform(3);
        pooler.platform4 = Platform(4);
        // The pool size is only a field value here; the spawner's scripts read it once they wake.
        pooler.pooledAmount = 6;
    }

    /// <summary>
    /// Makes one platform prefab: a solid 2 by 1 box spanning y -1 to 0, and a ScoreZone trigger
    /// child spanning y 0 to 3 just above it. Only kind 4 also moves on Y. Hold walks the whole
    /// tree, so the child is held along with it.
    /// </summary>
    static GameObject Platform(int kind)
    {
        var platform = Make("Obstical" + kind, 0, 0, null, typeof(SpriteRenderer), typeof(PlatformDestroyScript), typeof(GroundCollision));
        platform.tag = "Ground";
        Box(platform, 2, 1, -0.5f, false);
        Box(Make("ScoreZone", 0, 1.5f, platform.transform, typeof(ScoreCounter), typeof(AudioSource)), 2, 3, 0, true);
        if (kind == 4) platform.AddComponent<MoveObsticalY>();
        return Prefab(platform);
    }

    /// <summary>
    /// The same four decor objects, at the root on the menu and under World in the game.
    /// </summary>
    static void Decor(Transform parent)
    {
        Make("Sun", -5, 4, parent, typeof(SpriteRenderer), typeof(SunAnim));
        Make("Bush", -3, -2.5f, parent, typeof(SpriteRenderer), typeof(BushAnim));
        Make("Flower", 1, -2.5f, parent, typeof(SpriteRenderer), typeof(FlowerAnim));
        Make("Tower", 7, 0.5f, parent, typeof(SpriteRenderer), typeof(CastleAnim));
    }

    static GameObject Prefab(GameObject obj)
    {
        Engine.Hold(obj);
        return obj;
    }

    /// <summary>
    /// Center is an offset from the object's position. With width 6 and centerY -0.5 at y -1, the
    /// box spans y -2 to -1.
    /// </summary>
    static void Box(GameObject obj, float width, float height, float centerY, bool trigger)
    {
        var box = obj.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        box.center = new Vector3(0, centerY, 0);
        box.isTrigger = trigger;
    }

    /// <summary>
    /// The label keys the dictionary, and objectName, when given, names the GameObject. A second
    /// button with the same label replaces the first entry.
    /// </summary>
    static Image Button(string name, Action click, string objectName = null)
    {
        var image = UI(objectName ?? name, typeof(Image)).GetComponent<Image>();
        buttons[name] = (image, click);
        return image;
    }

    /// <summary>
    /// UI objects get a RectTransform, no parent and no position, so they stay at the origin.
    /// </summary>
    static GameObject UI(string name, params Type[] components) =>
        Fill(new GameObject(name, typeof(RectTransform)), components);

    /// <summary>
    /// T is added before the extra components, and every component goes through Fill, so its art
    /// fields get placeholders too.
    /// </summary>
    static T Add<T>(string name, float x, float y, Transform parent, params Type[] more) where T : Component
    {
        var obj = Make(name, x, y, parent, typeof(T));
        Fill(obj, more);
        return obj.GetComponent<T>();
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to that parent, or to the
    /// world when the parent is null.
    /// </summary>
    static GameObject Make(string name, float x, float y, Transform parent, params Type[] components)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0);
        return Fill(obj, components);
    }

    /// <summary>Adds the components, each Sprite and AudioClip field filled with a placeholder of its name.</summary>
    static GameObject Fill(GameObject obj, Type[] components)
    {
        foreach (Type type in components)
        {
            Component component = obj.AddComponent(type);
            // GetFields() lists only public fields, inherited ones included. Private Sprite or
            // AudioClip fields stay unset.
            foreach (var field in type.GetFields())
            {
                // Each field gets its own new placeholder, so two components never share one.
                if (field.FieldType == typeof(Sprite)) field.SetValue(component, new Sprite(field.Name));
                if (field.FieldType == typeof(AudioClip)) field.SetValue(component, new AudioClip(field.Name));
            }
        }
        return obj;
    }
}
