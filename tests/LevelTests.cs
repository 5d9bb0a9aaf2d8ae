/*
 * Checks how level "a" ends and how the player leaves it. Every enemy must be killed before the
 * exit opens and a touch wins. The Next, replay, Home and Escape buttons are checked too, and so
 * are levels three and four, which open the next level only after a finished video. Loaded levels
 * are read from Application.loadedLevel, and unlocks from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void TheExitOpensOnceEveryEnemyIsKilledAndTouchingItWins()
    {
        Level();
        // The exit's collider starts disabled, so touching it gives no contact.
        Assert.Contains("no contact", Run("trigger Player Exit"));
        // One kill shows the killAll notice; the second hides it.
        Run("send GameManager CheckEnemy 1");
        Assert.True(Find("killAll").activeSelf);
        Assert.False(Find<BoxCollider2D>("Exit").enabled);
        Run("send GameManager CheckEnemy 1", "press RightArrow");
        Assert.False(Find("killAll").activeSelf);
        Assert.Contains("interstitial game_over shown", Run("trigger Player Exit", "wait 0.02"));
        Assert.True(Find("WIN").activeSelf);
        // Winning freezes time and stops the hero even with right held.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, PlayerControl.Instance._rig.velocity.x);
    }

    [Fact]
    public void NextReplayAndHomeLeaveTheLevel()
    {
        Level();
        Run("send UI Next");
        // Next from level "a" loads index 3, and replay loads the same index again.
        Assert.Equal(3, Application.loadedLevel);
        Run("send UI replay");
        Assert.Equal(3, Application.loadedLevel);
        Run("wait 0.05");
        string home = Run("send UI Home", "wait 0.02");
        Assert.Contains("interstitial back_to_menu shown", home);
        Assert.Contains("test message: HandleAdDismissed event received with param = back_to_menu", home);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelsThreeAndFourOpenTheNextAfterAFinishedVideoAndFiveReloads()
    {
        // From level "b", Next goes to index 4 without a video, and unlocklv3 stays 0.
        Level("b");
        Run("send UI Next");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("unlocklv3"));
        Run("wait 0.05");
        Advertisement.Prepare(ShowResult.Skipped);
        Run("send UI Next");
        // A skipped video leaves index 4 and shows the revive panel; a finished one sets unlocklv4
        // and loads 5.
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(Find("hspanel").activeSelf);
        Advertisement.Prepare(ShowResult.Finished);
        Run("send UI Next");
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklv4"));
        Assert.Equal(5, Application.loadedLevel);
        // At index 5, Next reloads scene 5 instead of going further.
        Assert.Contains("scene 5 d loaded", Run("send UI Next"));
    }

    [Fact]
    public void EscapePausesThenLeavesButNotOverAnEndPanel()
    {
        Level();
        Run("press Escape");
        Assert.True(Find("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        string leave = Run("press Escape", "wait 0.02");
        Assert.Contains("banner hidden", leave);
        Assert.Contains("interstitial back_to_menu shown", leave);
        Assert.Equal(1, Application.loadedLevel);
        Level();
        // Once the win panel is up, Escape no longer opens the pause panel.
        Run("send GameManager Win", "press Escape");
        Assert.False(Find("PausePanel").activeSelf);
    }
}
