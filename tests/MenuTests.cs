/*
 * Tests that drive the game through the GameTest runner: Run takes commands such as waits, key
 * presses, messages and scene loads, and returns the text printed meanwhile. The tests check that
 * output together with the loaded scene index, PlayerPrefs values and object state. They cover the
 * splash-to-menu flow, menu navigation, tile locks, unlocking by video, interstitial events and
 * the demo scene.
 */
using SDK.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashStartsTheSdkShowsTheStartAdAndOpensTheMenuWithMusic()
    {
        // After half a second the splash scene (index 0) is still loaded, but the start ad and
        // menu music are already printed.
        string printed = Run("wait 0.5");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("interstitial start_app shown", printed);
        Assert.Contains("sound menu", printed);
        // A further 0.3 seconds, 0.8 in total, reaches the menu scene, index 1.
        Run("wait 0.3");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(ConstantSdk.sdkControl.isExitAdsLoad());
        AudioControl audio = AudioControl.Instance;
        Assert.True(audio != null);
        // Reloading the splash must not restart the music and must keep the same AudioControl
        // instance.
        Assert.DoesNotContain("sound menu", Run("load splash", "wait 1"));
        Assert.Same(audio, AudioControl.Instance);
    }

    [Fact]
    public void MenuSwitchesToCharacterSelectAndBackThenQuits()
    {
        Run("wait 1");
        string play = Run("send Menu Play");
        Assert.Contains("slnv shown", play);
        Assert.Contains("banner hidden", play);
        Assert.False(Find("pl").activeSelf || Find("more").activeSelf);
        // Escape from character select returns to the menu and shows the banner again at position
        // 2.
        Assert.Contains("banner shown at 2", Run("press Escape"));
        Assert.True(Find("pl").activeSelf && !Find("slnv").activeSelf);
        Assert.Contains("open https://play.google.com/", Run("send Menu Rate"));
        // A second Escape, now on the menu itself, quits.
        Run("press Escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TilesShowTheirLockAndAnOpenTileStartsTheLevel()
    {
        // Only level 2 has an unlock flag here, so tile 1 shows its locked sprite.
        PlayerPrefs.SetInt("unlocknv2", 1);
        Run("wait 1", "send Menu Play", "wait 0.1");
        Assert.Equal("nv1_locked", Find<UISprite>("Tile1").spriteName);
        Assert.Equal("nv2", Find<UISprite>("Tile2").spriteName);
        Run("send Tile2 clickMe");
        Assert.Equal(2, PlayerPrefs.GetInt("slnv"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void ALockedTileOpensOnlyAfterAFinishedVideo()
    {
        Run("wait 1", "send Menu Play", "send Tile3 clickMe");
        Assert.True(Find("VideoPanel").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("slnv"));
        Run("send Menu Showvideo");
        // A skipped video neither unlocks level 3 nor leaves the menu; only the finished video
        // below sets the flag and loads scene 2.
        Advertisement.Prepare(ShowResult.Skipped);
        Run("send Menu Showvideo");
        Assert.Equal(0, PlayerPrefs.GetInt("unlocknv3"));
        Assert.Equal(1, Application.loadedLevel);
        Advertisement.Prepare(ShowResult.Finished);
        Run("send Menu Showvideo");
        Assert.Equal(1, PlayerPrefs.GetInt("unlocknv3"));
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void InterstitialEventsCarryTheirPlacementThroughTheBridge()
    {
        Run("wait 1");
        InterstitialAdControl ads = new InterstitialAdControl();
        ads.setAdListener();
        string events = "";
        ads.AdLoaded += (sender, args) => events += "loaded " + args.param + ";";
        ads.AdDismissed += (sender, args) => events += "dismissed " + args.param + ";";
        ads.AdError += (sender, args) => events += "error " + args.param + " " + args.error + ";";
        ads.loadAds("level_end");
        // Load results arrive asynchronously, so no event fires until time advances.
        Assert.Equal("", events);
        Run("wait 0.02");
        ads.showAds("level_end");
        // A placement that was never loaded raises AdError with "not loaded" rather than a
        // dismissal.
        ads.showAds("never_loaded");
        Run("wait 0.02");
        Assert.Equal("loaded level_end;dismissed level_end;error never_loaded not loaded;", events);
    }

    [Fact]
    public void DemoShowsTheExitAdTheGameOverAdAndRisingBanners()
    {
        Run("wait 1", "load demo");
        // Each ShowBanner raises the banner one position, from 1 to 2.
        string printed = Run("press Escape", "send Demo gamePlayOnclick", "wait 0.02", "send Demo ShowBanner", "send Demo ShowBanner");
        Assert.Contains("exit ad shown", printed);
        Assert.Contains("interstitial game_over shown", printed);
        Assert.Contains("banner shown at 1", printed);
        Assert.Contains("banner shown at 2", printed);
    }
}
