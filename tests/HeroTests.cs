/*
 * Checks the hero script in level "a": keys set its velocity, facing and clip, contacts gate
 * jumping and running, the combo hits enemies, and hits lead to death, one revive offer and game
 * over. The camera is checked too, both the bounds it keeps the hero within and how it leads him.
 * Hp starts at 10, and the bar fill is hp over 10, so hit 3 leaves 7 and a fill of 0.7. Revive and
 * game-over panels are found by name after each step.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class HeroTests : GameTest
{
    PlayerControl Hero { get { return PlayerControl.Instance; } }

    [Fact]
    public void KeysRunFaceAndSwitchAndTheSavedChoiceSelectsTheLook()
    {
        // Set before Level() so the choice is already saved when the level loads; it shows up as
        // the animator float "player".
        PlayerPrefs.SetInt("slnv", 2);
        Level();
        Assert.Equal(2, Hero._ani.GetFloat("player"));
        // With both keys held, the one pressed last wins: left gives -3 and yaw 180, and releasing
        // it hands control back to right (3, yaw 0).
        Run("press RightArrow", "press LeftArrow");
        Assert.Equal(-3, Hero._rig.velocity.x);
        Assert.Equal(180, Hero.transform.eulerAngles.y);
        Run("release LeftArrow");
        Assert.Equal(3, Hero._rig.velocity.x);
        Assert.Equal(0, Hero.transform.eulerAngles.y);
        Run("release RightArrow");
        Assert.Equal(0, Hero._rig.velocity.x);
        Assert.Equal("player_idle", Hero._ani.clip);
    }

    [Fact]
    public void UpJumpsOnceUntilAGroundContactLandsIt()
    {
        Level();
        Assert.Contains("sound jump", Run("press UpArrow"));
        Assert.Equal(6, Hero._rig.velocity.y);
        // Zeroing the velocity lets the test see whether a second Jump in the air does anything;
        // it must not.
        Hero._rig.velocity = Vector2.zero;
        Run("send GameManager Jump");
        Assert.Equal(0, Hero._rig.velocity.y);
        // A contact below the hero (0,-0.5) counts as landing and allows the next jump at 6.
        Run("enter Player Ground 0,-0.5", "press UpArrow");
        Assert.Equal(6, Hero._rig.velocity.y);
    }

    [Fact]
    public void AWallStopsRunningTowardItUntilTheHeroTurnsAway()
    {
        Level();
        // Contact points at x 0.3 beside the hero act as a wall, so pressing right again gives 0
        // but left still gives -3.
        Run("press RightArrow", "stay Player Ground 0.3,0 0.3,0.4");
        Run("release RightArrow", "press RightArrow");
        Assert.Equal(0, Hero._rig.velocity.x);
        Run("release RightArrow", "press LeftArrow");
        Assert.Equal(-3, Hero._rig.velocity.x);
    }

    [Fact]
    public void TheHeroStaysWithinReachOfTheCamera()
    {
        Level();
        Hero.transform.position = new Vector3(5, 0, 0);
        Run("wait 0.02");
        // Placed at x 5, the hero is pulled back to the camera's x plus 3.1.
        Assert.Equal(Camera.main.transform.position.x + 3.1f, Hero.transform.position.x, 3);
    }

    [Fact]
    public void TheComboAdvancesHitsEnemiesInReachAndResetsOnOutAttack()
    {
        Level();
        // Two quick presses still give only the first swing; the second needs ChangeIsAttack
        // before Attack moves on to attack2.
        Run("press Space", "press Space");
        Assert.Equal("player_attack1", Hero._ani.clip);
        Run("send Player ChangeIsAttack", "send GameManager Attack");
        Assert.Equal("player_attack2", Hero._ani.clip);
        Assert.Contains("sound attack1", Run("send Player CheckAttack"));
        // Enemy2 drops to 0 hp while Enemy1 keeps 2.
        Assert.Equal(0, Find<Enemy2Control>("Enemy2").hp);
        Assert.Equal(2, Find<Enemy1Control>("Enemy1").hp);
        // After OutAttack the held right arrow takes effect again (velocity 3), and the next Space
        // restarts at attack1.
        Run("press RightArrow", "send Player OutAttack");
        Assert.Equal(3, Hero._rig.velocity.x);
        Run("press Space");
        Assert.Equal("player_attack1", Hero._ani.clip);
    }

    [Fact]
    public void HitsLowerHpAndTheBarAndDeathOffersOneRevive()
    {
        Level();
        Assert.Contains("sound player_attacked1", Run("send Player hit 3"));
        Assert.Equal(7, Hero.hp);
        Assert.Equal(0.7f, Find<UISprite>("HpBar").fillAmount, 3);
        // 7 more takes hp from 7 to 0: the death clip plays and the hero moves to layer 11.
        Run("send Player hit 7");
        Assert.Equal("player_die", Hero._ani.clip);
        Assert.Equal(11, Hero.gameObject.layer);
        Run("send Player godie");
        Assert.True(Find("hspanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // After hs, a second death goes straight to the game-over panel instead of the revive
        // panel.
        Run("send GameManager hs");
        Assert.Contains("interstitial game_over shown", Run("send Player godie", "wait 0.02"));
        Assert.True(Find("GO").activeSelf);
    }

    [Fact]
    public void OnlyAFinishedVideoRevivesTheHero()
    {
        Level();
        // The first hs here has no finished video, so hp stays 0.
        Run("send Player hit 10", "send Player godie", "send UI hs");
        Assert.Equal(0, Hero.hp);
        Advertisement.Prepare(ShowResult.Skipped);
        Run("send UI hs");
        Assert.True(Find("hspanel").activeSelf);
        Advertisement.Prepare(ShowResult.Finished);
        Run("send UI hs");
        // A finished video restores full hp and fill, layer 8 and time scale 1, and closes the
        // panel; a second death then ends the game.
        Assert.Equal(10, Hero.hp);
        Assert.Equal(1, Find<UISprite>("HpBar").fillAmount);
        Assert.Equal(8, Hero.gameObject.layer);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("hspanel").activeSelf);
        Run("send Player hit 10", "send Player godie");
        Assert.True(Find("GO").activeSelf);
    }

    [Fact]
    public void CloseHsGoesToGameOver()
    {
        Level();
        Run("send Player hit 10", "send Player godie", "send GameManager closeHs");
        Assert.False(Find("hspanel").activeSelf);
        Assert.True(Find("GO").activeSelf);
    }

    [Fact]
    public void TheCameraLeadsTheHeroWithinItsBounds()
    {
        Level();
        Run("press RightArrow", "wait 5");
        Vector3 view = Camera.main.transform.position;
        // Running right, the camera settles at x 1.5, y 0.5 and z -10; running left brings x back
        // to 0.
        Assert.Equal(1.5f, view.x, 2);
        Assert.Equal(0.5f, view.y, 2);
        Assert.Equal(-10, view.z);
        Run("press LeftArrow", "wait 5");
        Assert.Equal(0, Camera.main.transform.position.x, 2);
    }
}
