/*
 * Drives the main menu, the play-button script and the vehicle selection screen through the
 * simulated Host. Each test resets the Host, builds objects with the Scene helpers and wires their
 * empty fields. It then advances frames and taps screen positions, and checks the Host log, which
 * objects are active, on-screen text and the loaded level. Each button sits at its own x position,
 * so a tap at that x reaches only that button.
 */
using UnityEngine;
using Xunit;

/// <summary>Main menu, play button and vehicle choice.</summary>
public class MenuTests : Scene
{
    /// <summary>
    /// Puts a MainCamera-tagged camera at the origin, which is where Button assumes taps are cast
    /// from.
    /// </summary>
    static void Cam() => Make<Camera>("cam").tag = "MainCamera";
    /// <summary>
    /// Counts exact matches of one log line, for calls that are expected more than once.
    /// </summary>
    static int Count(string line) => Host.Log.FindAll(l => l == line).Count;

    [Fact]
    public void MenuAdsPlayLinksAndExitDialog()
    {
        Host.Reset(2);
        Cam();
        var m = Make<mainmenu>("menu");
        m.play = Button("play", 10); m.moreapps = Button("moreapps", 20); m.exit = Button("exit", 30);
        // No field points at the feedback button, but the test still expects a tap at x 60 to log
        // the feedback mail call.
        m.yes = Button("yes", 40); m.no = Button("no", 50); Button("feedback", 60);
        // Fills each still-empty public field with a blank object, so that fields such as
        // dialogexit and fb exist for the assertions.
        Wire(m);
        // The first frame is expected to cache and show an interstitial and to request the banner.
        Host.Frame();
        Assert.Contains("Chartboost.cacheInterstitial Default", Host.Log);
        Assert.Contains("Chartboost.showInterstitial Default", Host.Log);
        Assert.Contains("GoogleMobileAdsDemoScript.RequestBanner", Host.Log);
        Tap(20); Tap(60);
        Assert.Contains("AdNetwork.moreAppsLink", Host.Log);
        Assert.Contains("AdNetwork.SendFeedbackMail", Host.Log);
        // Exit opens the dialog and hides fb, play and moreapps, and No at x 50 reverses all of
        // that.
        Tap(30);
        Assert.True(m.dialogexit.activeSelf);
        Assert.False(m.fb.activeSelf || m.play.activeSelf || m.moreapps.activeSelf);
        Tap(50);
        Assert.False(m.dialogexit.activeSelf);
        Assert.True(m.fb.activeSelf && m.play.activeSelf && m.moreapps.activeSelf);
        Assert.Equal(2, Count("GoogleMobileAdsDemoScript.RequestInterstitial"));
        // On the default platform Escape leaves the dialog shut. After switching to Android,
        // Escape opens it and hides the menu, and by then the interstitial has been shown twice.
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.False(m.dialogexit.activeSelf);
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.True(m.dialogexit.activeSelf);
        Assert.False(m.fb.activeSelf || m.play.activeSelf || m.moreapps.activeSelf);
        Assert.Equal(2, Count("GoogleMobileAdsDemoScript.ShowInterstitial"));
        // Yes at x 40 quits the application.
        Tap(40);
        Assert.True(Host.Quit);
        // Play was hidden by the dialog, so it is switched back on before the tap that loads level
        // 3.
        m.play.SetActive(true);
        Tap(10);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void PlayButtonLoadsNextScene()
    {
        Host.Reset(3);
        // Btn_Play is called directly with no tap, and one frame later the level is one past the 3
        // set by Reset.
        Make<MainButtons>("buttons").Btn_Play();
        Host.Frame();
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void VehicleTwoLockedUnder2500ThenChosenForTheLevel()
    {
        Host.Reset(2);
        Cam();
        var s = Make<excavatorselectionscript>("sel");
        s.left = Button("left", 10); s.right = Button("right", 20); Button("select", 30);
        Wire(s);
        VehicleController v = null;
        // Runs when a level loads. It builds a VehicleController with both excavators active, so
        // the final checks can see which excavator the selection kept.
        Host.OnLoad = i =>
        {
            v = Wire(Make<AudioListener>("car").gameObject.AddComponent<VehicleController>());
            v.excavator1.SetActive(true); v.excavator2.SetActive(true);
        };
        // 2499 is one below the 2500 price, so the second vehicle stays locked.
        PlayerPrefs.SetInt("myCash", 2499);
        Host.Frame();
        Assert.Equal("Total Score: 2499 $", s.totalSCore.text);
        Assert.True(s.yellow.activeSelf);
        // Left switches to vehicle two, which shows red, the lock text and the price in place of
        // yellow.
        Tap(10); Host.Frame();
        Assert.True(s.red.activeSelf && s.textLocked.activeSelf && s.prizeObj.activeSelf);
        Assert.False(s.yellow.activeSelf);
        Assert.Equal("Price: 2500 $", s.prices.text);
        // Select while the vehicle is locked loads nothing, so the level stays at 2.
        Tap(30);
        Assert.Equal(2, Application.loadedLevel);
        Tap(20); Host.Frame();
        Assert.True(s.yellow.activeSelf);
        Assert.False(s.red.activeSelf || s.textLocked.activeSelf);
        // Exactly 2500 is enough to unlock, so the lock text and the price hide.
        PlayerPrefs.SetInt("myCash", 2500);
        Tap(10); Host.Frame();
        Assert.False(s.textLocked.activeSelf || s.prizeObj.activeSelf);
        Tap(30);
        Assert.Equal(3, Application.loadedLevel);
        // The frame after the load lets the controller apply the choice, leaving excavator 2 on
        // and excavator 1 off.
        Host.Frame();
        Assert.True(v.excavator2.activeSelf);
        Assert.False(v.excavator1.activeSelf);
    }
}
