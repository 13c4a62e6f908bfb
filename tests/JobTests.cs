/*
 * Scripted play-throughs boot the menu with Game.Boot, drive it with text commands through
 * Game.Run ("click", "wait", "hold", "key") and single Engine.Frame steps, then check objects
 * found by name in the live scene. Engine.level, Engine.quit, AudioListener.volume and PlayerPrefs
 * are static and outlive a single test, so the assembly attribute turns off parallel runs. Helpers
 * return components or transforms looked up fresh after each scene load, because a reload replaces
 * objects such as the "_Manager" one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes and commands; each start resets the engine.</summary>
static class Play
{
    /// <summary>
    /// After this call Engine.level is 1, the menu, as the first test checks.
    /// </summary>
    public static void Menu() => Game.Boot(null);

    /// <summary>
    /// Clicking Start loads level 2 between 0.4 and 0.6 seconds later (see StartLoadsTheGame…), so
    /// one second always ends inside the game scene; the returned Manager belongs to that load and
    /// is replaced by the next one.
    /// </summary>
    public static Manager Level2()
    {
        Menu();
        Run("click Start", "wait 1");
        return Get<Manager>("_Manager");
    }

    public static void Run(params string[] commands)
    {
        // A non-null result fails the test at that command, and the commands after it never run.
        foreach (string command in commands) Assert.Null(Game.Run(command));
    }

    public static void Frames(int count, bool mouse = false)
    {
        // With mouse true the button counts as held for every one of these frames; the hold tests
        // rely on that.
        for (int i = 0; i < count; i++) Engine.Frame(mouse);
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so an inactive or missing name gives null here and
    /// GetComponent then throws.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Transform At(string name, float x, float y)
    {
        Transform transform = GameObject.Find(name).transform;
        // Setting position subtracts the parent's position, so the object ends at (x, y) in world
        // space even when it has a parent.
        transform.position = new Vector3(x, y, 0);
        return transform;
    }

    public static string Sprite(string name) => Get<SpriteRenderer>(name).sprite.name;

    /// <summary>The sprites that the object shows, a name each time it changes, over the frames.</summary>
    public static string Sprites(string name, int frames)
    {
        // The list starts with the current sprite and grows only on a change, so frog02 held for
        // five frames then frog03 gives "frog02,frog03".
        var shown = new List<string> { Sprite(name) };
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            if (Sprite(name) != shown.Last()) shown.Add(Sprite(name));
        }
        return string.Join(",", shown);
    }

    /// <summary>
    /// Spawned copies are named like "Obstical4(Clone)", so the prefix match catches them; sorting
    /// by x makes index 0 the leftmost platform.
    /// </summary>
    public static GameObject[] Platforms() =>
        Engine.Objects.Where(o => o.name.StartsWith("Obstical") && o.activeInHierarchy).OrderBy(o => o.transform.position.x).ToArray();

    /// <summary>Drops the frog into the water, the round's end.</summary>
    public static void Drown()
    {
        // y -4 lies below the ground line at y -1 where the frog starts, and one frame is enough
        // for the tests that follow to see the round over.
        At("Player", -2, -4);
        Engine.Frame();
    }
}

public class JobTests
{
    [Fact]
    public void IntroKeepsTheMusicAndGoesToTheMenu()
    {
        Play.Menu();
        Assert.Equal(1, Engine.level);
        // The music is already playing right after boot, before any wait.
        Assert.True(Play.Get<AudioSource>("MusicPlayer").isPlaying);
    }

    [Fact]
    public void MenuFadesInPlaysScrollsAndFadesTheTitle()
    {
        Play.Menu();
        Image fader = Play.Get<Image>("ScreenFader"), title = Play.Get<Image>("Title");
        // The fader starts fully opaque, and within one second both it and the title reach alpha 0
        // and are switched off.
        Assert.Equal(1, fader.color.a);
        Play.Run("wait 1");
        Assert.False(fader.enabled || title.enabled || Play.Get<Image>("FrogPrince").enabled);
        Assert.Equal(0, fader.color.a + title.color.a);
        Assert.True(Play.Get<AudioSource>("Music").isPlaying);
        Assert.True(GameObject.Find("Hills").transform.position.x < 0);
        // Each one is set just right of -20, and the two frames that follow must carry it past the
        // wrap point so it reappears on the right.
        Play.At("Hills", -19.99f, 0);
        Play.At("Castle", -19.99f, 0.5f);
        Play.At("Cloud", -19.99f, 3);
        Play.Frames(2);
        Assert.True(GameObject.Find("Hills").transform.position.x > 12);
        Assert.StartsWith("pink", Play.Sprite("Castle"));
        // The cloud gets a new height in [1.5, 5.5] on wrapping, not the 3 it had.
        Assert.InRange(GameObject.Find("Cloud").transform.position.y, 1.5f, 5.5f);
        Assert.NotEqual(3, GameObject.Find("Cloud").transform.position.y);
        // Five EndScene calls, each followed by a frame, are enough to leave the title enabled and
        // fully black.
        for (int i = 0; i < 5; i++)
        {
            Play.Get<SceneFadeInOut>("Title").EndScene();
            Engine.Frame();
        }
        Assert.True(title.enabled);
        Assert.Equal(Color.black, title.color);
        Play.Run("click Start", "wait 1");
        Assert.NotNull(GameObject.Find("Metronome"));
    }

    [Fact]
    public void MenuFrogDriftsLeftAndJumpsByItself()
    {
        Play.Menu();
        Transform frog = GameObject.Find("Player").transform;
        // In 80 frames the menu frog drifts past x -5; within the next 40 it jumps, shown by its
        // sprites and by x coming back right of -5.
        Play.Frames(80);
        Assert.True(frog.position.x < -5);
        string sprites = Play.Sprites("Player", 40);
        Assert.True(frog.position.x > -5);
        Assert.Contains("frog02,frog03,frog04,frog05,frog06,frog08,frog02", sprites);
    }

    [Fact]
    public void StartLoadsTheGameAfterHalfASecondAndQuitAndEscapeQuit()
    {
        Play.Menu();
        // At 0.4 s after the click the fader is almost opaque and the level is still 1; 0.2 s more
        // gives level 2.
        Play.Run("wait 1", "click Start", "wait 0.4");
        Assert.Equal(1, Engine.level);
        Assert.True(Play.Get<Image>("ScreenFader").color.a > 0.9f);
        Play.Run("wait 0.2");
        Assert.Equal(2, Engine.level);
        Play.Menu();
        Play.Run("click Quit");
        Assert.True(Engine.quit);
        Play.Menu();
        // Escape is sent only after 0.1 s, giving the menu time to start.
        Play.Run("wait 0.1", "key Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MuteSwitchesTheVolumeAndItsIconInMenuAndGame()
    {
        Play.Menu();
        // The mute state is AudioListener.volume, which is static, so the game scene's Mute button
        // starts from the menu's 0 and switches it back to 1.
        Play.Run("wait 0.1", "click Mute");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("mute", Play.Get<Image>("Mute").sprite.name);
        Play.Run("click Start", "wait 1", "click Mute");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("notMute", Play.Get<Image>("Mute").sprite.name);
    }

    [Fact]
    public void GameFadesInWithTheFrogOnTheGroundAndTheBannerHidden()
    {
        Play.Level2();
        Assert.False(Play.Get<Image>("ScreenFader").enabled);
        Assert.Equal(new Vector3(-2, -1, 0), GameObject.Find("Player").transform.position);
        Assert.Equal("frog02", Play.Sprite("Player"));
        var ads = Play.Get<AdMobPlugin>("_Manager");
        // The banner is created and loaded but stays hidden until the round ends.
        Assert.True(ads.bannerCreated && ads.bannerLoaded && !ads.bannerShown);
    }

    [Fact]
    public void HoldChargesBarAndShakeThenReleaseJumpsAndLands()
    {
        Play.Level2();
        var player = Play.Get<PlayerBehaviour>("Player");
        // x -4.5, y -1 puts the frog on the ground at the start.
        Play.At("Player", -4.5f, -1);
        Image bar = Play.Get<Image>("JumpBar");
        Transform camera = GameObject.Find("Camera").transform;
        // Nine held frames bring the bar to 0.6, compared to three decimals, and start the camera
        // shake with its "clip" sound.
        Play.Frames(9, true);
        Assert.Equal(0.6f, bar.rectTransform.localScale.x, 3);
        Assert.NotEqual(Vector3.zero, camera.localPosition);
        Assert.Equal("clip", Play.Get<AudioSource>("Camera").lastPlayed.name);
        // This frame has no mouse, so it counts as the release: the jump starts with deltaY above
        // 12 and the bar drops to 0.
        Engine.Frame();
        Assert.True(player.deltaY > 12);
        Assert.Equal("jumpSound", Play.Get<AudioSource>("Player").lastPlayed.name);
        Assert.Equal(0, bar.rectTransform.localScale.x);
        Vector3 shake = camera.localPosition;
        Assert.Contains("frog03,frog04,frog05,frog06,frog08,frog02", Play.Sprites("Player", 30));
        // The camera stays where the shake left it during the 30 jump frames.
        Assert.Equal(shake, camera.localPosition);
        Assert.True(player.isGrounded);
        Assert.Equal(-1, player.transform.position.y);
        // Twenty held frames fill the bar to about 1, allowing up to 1.05.
        Play.Frames(20, true);
        Assert.InRange(bar.rectTransform.localScale.x, 0.99f, 1.05f);
    }

    [Fact]
    public void PassingZeroRunsTheWorldAndClearsTheStart()
    {
        var manager = Play.Level2();
        Transform world = GameObject.Find("World").transform, grass = GameObject.Find("Grass").transform;
        Assert.Equal(0, grass.localPosition.x);
        Play.Run("hold 0.4");
        while (!manager.gameRunning) Engine.Frame();
        // The loop above has no frame cap, so it keeps stepping until gameRunning turns true.
        Play.Frames(20);
        float x = world.position.x;
        Engine.Frame();
        // With precision 3 the step must lie within 0.0005 of 0.1 per frame.
        Assert.Equal(0.1f, world.position.x - x, 3);
        Assert.True(grass.localPosition.x < 0);
        Assert.Equal(0.7f, Play.Get<Parallax>("Hills").speed, 3);
        Assert.True(GameObject.Find("Sign").transform.position.x < -6);
        // Counting from the frame gameRunning turned true, 20 + 1 + 188 = 209 frames still leave
        // StartGround; the 210th removes it along with Sign.
        Play.Frames(188);
        Assert.NotNull(GameObject.Find("StartGround"));
        Engine.Frame();
        Assert.Null(GameObject.Find("StartGround"));
        Assert.Null(GameObject.Find("Sign"));
    }

    [Fact]
    public void FourPlatformsAreLaidAheadLeaveLeftAndTakeTheFrogOnTop()
    {
        Play.Level2();
        GameObject[] platforms = Play.Platforms();
        Assert.Equal(4, platforms.Length);
        Assert.Equal(3, platforms[0].transform.position.x);
        for (int i = 1; i < 4; i++)
        {
            // Consecutive platforms are 2 to 5.5 apart and between -1 and 4 high.
            Assert.InRange(platforms[i].transform.position.x - platforms[i - 1].transform.position.x, 2, 5.5f);
            Assert.InRange(platforms[i].transform.position.y, -1, 4);
        }
        // A platform moved to x -7 is switched off within one frame.
        platforms[3].transform.position = new Vector3(-7, 0, 0);
        Vector3 top = platforms[0].transform.position;
        // Half a unit below the top of the leftmost platform, the frog is lifted onto that top in
        // the same frame.
        Play.At("Player", top.x, top.y - 0.5f);
        Engine.Frame();
        Assert.False(platforms[3].activeSelf);
        Assert.Equal(top.y, GameObject.Find("Player").transform.position.y);
    }

    [Fact]
    public void AScoreZoneCountsOncePerLayingWithASound()
    {
        var manager = Play.Level2();
        GameObject platform = Play.Platforms()[0];
        // The score zone sits 2 above the platform; entering it scores once and plays "scoreUp" on
        // the platform's ScoreZone child.
        Vector3 zone = platform.transform.position + new Vector3(0, 2, 0);
        Play.At("Player", zone.x, zone.y);
        Engine.Frame();
        Assert.Equal(1, manager.score);
        Assert.Equal("1", manager.scoreText.text);
        Assert.Equal("scoreUp", platform.transform.FindChild("ScoreZone").GetComponent<AudioSource>().lastPlayed.name);
        // The spawner is pinned at y 1; the frame below lays a fifth platform while the spawner
        // stays at that height.
        Transform spawner = Play.At("Spawner", GameObject.Find("Spawner").transform.position.x, 1);
        Play.At("Player", -2, 10);
        Engine.Frame();
        Assert.Equal(5, Play.Platforms().Length);
        Assert.Equal(1, spawner.position.y);
        // Entering the same zone again leaves the score at 1.
        Play.At("Player", zone.x, zone.y);
        Engine.Frame();
        Assert.Equal(1, manager.score);
        Play.At("Player", -2, 10);
        // Switching the platform off and on makes its zone count again; the zone is worked out
        // from the platform's current y.
        platform.SetActive(false);
        platform.SetActive(true);
        Engine.Frame();
        Play.At("Player", zone.x, platform.transform.position.y + 2);
        Engine.Frame();
        Assert.Equal(2, manager.score);
    }

    [Fact]
    public void LeftBehindTheFrogDropsIntoTheWaterAndTheRoundEnds()
    {
        var manager = Play.Level2();
        Transform player = GameObject.Find("Player").transform, world = GameObject.Find("World").transform;
        // After the hold and the wait the loop steps frames until gameOver; the splash appears at
        // y -2.53, within 0.2 of the frog's x.
        Play.Run("hold 0.4", "wait 0.5");
        while (!manager.gameOver) Engine.Frame();
        Vector3 splash = GameObject.Find("Splash(Clone)").transform.position;
        Assert.Equal(-2.53f, splash.y);
        Assert.Equal(player.position.x, splash.x, 0.2f);
        Assert.False(manager.gameRunning);
        Assert.Equal("ScoreBoardEnter", Play.Get<Animation>("ScoreBoard").lastPlayed);
        Assert.Equal("YourScoreEnter", Play.Get<Animation>("YourScore").lastPlayed);
        Assert.Equal("0", manager.yourScore.text);
        Assert.Equal("0", manager.highScore.text);
        Assert.False(manager.jumpBar.enabled || manager.jumpBarFrame.enabled || manager.scoreText.enabled);
        Assert.True(Play.Get<AdMobPlugin>("_Manager").bannerShown);
        // Two seconds later the splash is gone and the world has stopped moving.
        Play.Run("wait 2");
        Assert.Null(GameObject.Find("Splash(Clone)"));
        float x = world.position.x;
        Engine.Frame();
        Assert.Equal(x, world.position.x);
        Assert.True(player.position.x > 0);
        Assert.False(manager.gameRunning);
    }

    [Fact]
    public void EveryEighthGameOverShowsAnInterstitialAndTheCountStartsAgain()
    {
        Play.Level2();
        // AdTimer 6 becomes 7 with no interstitial; the next game over takes it from 7 to 0 and
        // shows one. PlayerPrefs carry the count across the restart.
        PlayerPrefs.SetInt("AdTimer", 6);
        Play.Drown();
        Assert.Equal(7, PlayerPrefs.GetInt("AdTimer"));
        Assert.Equal(0, Play.Get<AdMobPlugin>("_Manager").interstitialsShown);
        Play.Run("click Tap", "wait 1");
        Play.Drown();
        Assert.Equal(0, PlayerPrefs.GetInt("AdTimer"));
        Assert.Equal(1, Play.Get<AdMobPlugin>("_Manager").interstitialsShown);
    }

    [Fact]
    public void AfterTheRoundTapRestartsMenuAndEscapeGoToTheMenuQuitQuits()
    {
        var manager = Play.Level2();
        Play.Drown();
        // Tap hides the banner and plays ScoreBoardExit; the old Manager remains for 0.4 s with
        // the fader almost opaque, and by 0.6 s a new level 2 has replaced it.
        Play.Run("click Tap");
        Assert.False(Play.Get<AdMobPlugin>("_Manager").bannerShown);
        Assert.Equal("ScoreBoardExit", Play.Get<Animation>("ScoreBoard").lastPlayed);
        Play.Run("wait 0.4");
        Assert.Same(manager, Play.Get<Manager>("_Manager"));
        Assert.True(manager.screenFader.color.a > 0.9f);
        Play.Run("wait 0.2");
        Assert.NotSame(manager, Play.Get<Manager>("_Manager"));
        Assert.Equal(2, Engine.level);
        // Menu and Escape in the game scene both reach level 1 within 0.6 s.
        Play.Run("click Menu", "wait 0.6");
        Assert.Equal(1, Engine.level);
        Play.Level2();
        Play.Run("key Escape", "wait 0.6");
        Assert.Equal(1, Engine.level);
        Play.Level2();
        Play.Run("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FpsSwitchesBetween30And60()
    {
        Play.Level2();
        // The game scene starts at 30 fps, and each Fps click switches to the other value.
        Assert.Equal(30, Application.targetFrameRate);
        Play.Run("click Fps");
        Assert.Equal(60, Application.targetFrameRate);
        Play.Run("click Fps");
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Fact]
    public void SunBushFlowerAndTowerCycleTheirSprites()
    {
        Play.Level2();
        // Sun and Tower switch between two sprites; Bush goes 1-2-3-2-1; Flower counts up to 4 and
        // starts again at 1.
        Assert.Contains("sprite01,sprite02,sprite01", Play.Sprites("Sun", 60));
        Assert.Contains("sprite01,sprite02,sprite03,sprite02,sprite01", Play.Sprites("Bush", 140));
        Assert.Contains("sprite01,sprite02,sprite03,sprite04,sprite01", Play.Sprites("Flower", 140));
        Assert.Contains("sprite01,sprite02,sprite01", Play.Sprites("Tower", 60));
    }
}
