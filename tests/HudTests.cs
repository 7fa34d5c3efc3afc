/*
 * Checks the dialog script on the main camera object and the HUD script returned by Hud. Each
 * panel method shows its own panel and hides controls, while Resume and Cross undo that. The level
 * buttons load by index, the timer counts down only while unpaused, and reaching the stone count
 * brings success. Host.Reset(n) starts a test on level n, as the Next and Restart checks show by
 * landing on 5 from 4, and Host.Log collects ad requests.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The level's dialogs and HUD.</summary>
public class HudTests : Scene
{
    [Fact]
    public void SuccessShowsItsPanelAndOnlyRaisesLevelOpen()
    {
        // Level 5 is loaded, the same value that success writes into LevelOpen below.
        Host.Reset(5);
        var pause = Button("pause", 50);
        pause.transform.parent = new GameObject("controllers").transform;
        var d = MainCamera();
        d.joyStick1.SetActive(true);
        Host.Frame();
        PlayerPrefs.SetInt("LevelOpen", 3);
        d.Dia_Success();
        // Success shows its panel and the background and sets the static pause flag; the pause
        // button, joystick 1 and the gas image go away.
        Assert.True(d.success.activeSelf && d.allBG.activeSelf && TimeController.isGamePaused);
        Assert.False(pause.activeSelf || d.joyStick1.activeSelf || d.gas.GetComponent<Image>().enabled);
        // It also leaves an ad request in the host log.
        Assert.Contains(Ad, Host.Log);
        Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
        // A stored 9 is above 5 and is kept, so success raises LevelOpen but does not lower it.
        PlayerPrefs.SetInt("LevelOpen", 9);
        d.Dia_Success();
        Assert.Equal(9, PlayerPrefs.GetInt("LevelOpen"));
    }

    [Fact]
    public void OtherPanelsPauseAndInfo()
    {
        var pause = Button("pause", 50);
        pause.transform.parent = new GameObject("controllers").transform;
        var d = MainCamera();
        Host.Frame();
        d.Dia_Failed();
        // Failed, times-up and game-over each show only their own panel.
        Assert.True(d.failed.activeSelf && !d.timesup.activeSelf && !d.gameover.activeSelf);
        d.Dia_TimesUp();
        Assert.True(d.timesup.activeSelf && !d.gameover.activeSelf);
        d.Dia_GameOver();
        Assert.True(d.gameover.activeSelf);
        // Pausing shows the panel with the background and hides joystick 2.
        d.Dia_Paused(true);
        Assert.True(d.paused.activeSelf && d.allBG.activeSelf);
        Assert.False(d.joyStick2.activeSelf);
        // Time is stopped by hand so that resuming can be seen setting it back to 1.
        Time.timeScale = 0;
        d.Btn_Resume();
        Assert.False(d.paused.activeSelf || d.allBG.activeSelf || TimeController.isGamePaused);
        Assert.True(d.joyStick2.activeSelf && Time.timeScale == 1);
        // Info opens the dialog and disables the pause collider and joystick 2; Cross restores
        // both.
        d.Info();
        Assert.True(d.dailog.activeSelf);
        Assert.False(pause.GetComponent<BoxCollider>().enabled || d.joyStick2.activeSelf);
        d.Cross();
        Assert.False(d.dailog.activeSelf);
        Assert.True(pause.GetComponent<BoxCollider>().enabled && d.joyStick2.activeSelf);
    }

    [Fact]
    public void ButtonsLoadMainNextAndThisScene()
    {
        Host.Reset(4);
        var d = MainCamera();
        Host.Frame();
        // The load takes effect on the next frame and destroys the old camera object, so d
        // converts to false.
        d.Btn_Next();
        Host.Frame();
        Assert.Equal(5, Application.loadedLevel);
        Assert.False(d);
        d = MainCamera();
        // Restart shows loading first, then reloads the same level 5 on the next frame.
        d.Btn_Restart();
        Assert.True(d.loading.activeSelf);
        Host.Frame();
        Assert.Equal(5, Application.loadedLevel);
        Assert.False(d);
        MainCamera().Btn_Main();
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void TimerCountsDownStopsWhilePausedAndTimesUpOnce()
    {
        var d = MainCamera();
        var t = Hud(d);
        t.buttonPaused = Button("pause", 20);
        // Half a second into 150 shows 149, so the remaining time is shown rounded down.
        Host.Run(0.5f);
        Assert.Equal("149 / 150", t.timeTM.text);
        Tap(20);
        Assert.True(d.paused.activeSelf && Time.timeScale == 0);
        // Time is running again, yet two seconds later the label still reads 149: the count stays
        // stopped while paused.
        Time.timeScale = 1;
        Host.Run(2);
        Assert.Equal("149 / 150", t.timeTM.text);
        d.Btn_Resume();
        // A value of 0.01 times out on the next frame: times-up shows, time stops and the label
        // reads 0 over the unchanged 150.
        t.timeToCompleteLevel = 0.01f;
        Host.Frame();
        Assert.True(d.timesup.activeSelf && Time.timeScale == 0);
        Assert.Equal("0 / 150", t.timeTM.text);
        // With the panel hidden and time running again, another frame does not bring it back, so
        // times-up fires once.
        d.timesup.SetActive(false);
        Time.timeScale = 1;
        Host.Frame();
        Assert.False(d.timesup.activeSelf);
    }

    [Fact]
    public void PercentRewardControlChoicesStonesAndBack()
    {
        Host.Reset(3);
        var d = MainCamera();
        var t = Hud(d);
        t.settings = Button("settings", 20);
        t.cartilt = Button("tilt", 40);
        Host.Frame();
        // A Percentage of 25 shows as 25%, and the cash label reads 100$.
        TimeController.Percentage = 25;
        Host.Frame();
        Assert.Equal("25%", t.percentage.text);
        Assert.Equal("100$", t.cash.text);
        // The settings tap at x 20 shows the tilt choice by 0.1 s, and the steering and button
        // choices by 0.3 s.
        Tap(20);
        Host.Run(0.1f);
        Assert.True(t.cartilt.activeSelf);
        Assert.False(t.carsteer.activeSelf);
        Host.Run(0.2f);
        Assert.True(t.carsteer.activeSelf && t.carbutton.activeSelf);
        // Choosing tilt sets the static controlltilt and hides all three choices.
        Tap(40);
        Assert.True(TimeController.controlltilt);
        Assert.False(t.cartilt.activeSelf || t.carsteer.activeSelf || t.carbutton.activeSelf);
        // Ten stones finish the level within 0.4 s: the car freezes and success shows.
        TimeController.stoneCounter = 10;
        Host.Run(0.4f);
        Assert.True(t.Car.GetComponent<Rigidbody>().isKinematic && d.success.activeSelf);
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }
}
