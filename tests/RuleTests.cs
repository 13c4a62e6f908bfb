/*
 * Checks single rules of the game scene, using theory cases and local helpers that reset the frog
 * before each measurement.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Theory]
    [InlineData(3, 5, false)]
    [InlineData(5, 5, false)]
    [InlineData(6, 6, true)]
    public void TheHighScoreIsSavedOnlyWhenBeaten(int score, int saved, bool played)
    {
        var manager = Play.Level2();
        // The saved best of 5 is set after the load; 3 and a tying 5 keep 5 without the HighScore
        // animation, and 6 saves 6 and plays it.
        PlayerPrefs.SetInt("HighScore", 5);
        manager.score = score;
        Play.Drown();
        Assert.Equal(saved, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(saved.ToString(), manager.highScore.text);
        Assert.Equal(played, Play.Get<Animation>("HighScore").lastPlayed != null);
    }

    [Fact]
    public void TheJumpFollowsTheHoldUpToHalfASecondAndNeedsTheGround()
    {
        Play.Level2();
        var player = Play.Get<PlayerBehaviour>("Player");
        // The helper grounds the frog and zeroes deltaY before each hold, so the holds compare:
        // 0.2 < 0.4 < 0.5, and 1 s gives the same as 0.5.
        float Jump(string hold)
        {
            Play.At("Player", -4.5f, -1);
            player.deltaY = 0;
            player.isGrounded = true;
            Play.Run(hold);
            return player.deltaY;
        }
        float low = Jump("hold 0.2"), high = Jump("hold 0.4"), full = Jump("hold 0.5");
        Assert.True(low > 0 && high > low && full > high);
        Assert.Equal(full, Jump("hold 1"));
        // This hold skips that reset, and the jump it gives stays between 10 and the full one.
        Play.Run("hold 0.1");
        Assert.True(player.deltaY < full && player.deltaY > 10);
    }

    [Theory]
    [InlineData(0f, "mute")]
    [InlineData(1f, "notMute")]
    public void TheMuteIconStartsFromTheVolume(float volume, string icon)
    {
        Play.Menu();
        // The volume is set before the first frame, and the icon keeps that state into the game
        // scene.
        AudioListener.volume = volume;
        Engine.Frame();
        Assert.Equal(icon, Play.Get<Image>("Mute").sprite.name);
        Play.Run("click Start", "wait 1");
        Assert.Equal(icon, Play.Get<Image>("Mute").sprite.name);
    }

    [Fact]
    public void TheFrogKeepsPaceWithTheWorldUpToItsCap()
    {
        var manager = Play.Level2();
        var player = Play.Get<PlayerBehaviour>("Player");
        // The calls add up across the helper's uses (12, then 60, then 72 in all), giving deltaX
        // 5.2, then the cap of 6, which stays at 6; y 20 keeps the frog in the air.
        float Forward(int points)
        {
            for (int i = 0; i < points; i++) manager.UpdateScoreText();
            Play.At("Player", -4.5f, 20);
            Play.Frames(2);
            return player.deltaX;
        }
        Assert.Equal(5.2f, Forward(12), 3);
        Assert.Equal(6, Forward(48), 3);
        Assert.Equal(6, Forward(12), 3);
        Assert.Equal(4, manager.worldSpeed, 3);
    }

    [Fact]
    public void EveryPoolIsPickedAndItsMovingKindMoves()
    {
        Play.Level2();
        // Of 100 picks, nulls are dropped, and all four platform names must appear; the
        // "Obstical4" copy must change its height within 10 frames once it is active.
        var picked = Enumerable.Range(0, 100).Select(i => PlatformPoolerSript.current.GetPlatform()).Where(p => p != null).ToList();
        Assert.Equal(4, picked.Select(p => p.name).Distinct().Count());
        GameObject moving = picked.First(p => p.name == "Obstical4(Clone)");
        moving.SetActive(true);
        float y = moving.transform.position.y;
        Play.Frames(10);
        Assert.NotEqual(y, moving.transform.position.y);
    }
}
