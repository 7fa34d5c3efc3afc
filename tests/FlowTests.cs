/*
 * Exercises the menu and level-flow scripts: the level map, the level buttons with their loading
 * bar, the start button, and the HUD's camera views, water toggle and dumper. The scripts under
 * test sit on a main camera made by OnCamera or MainCamera. Buttons are placed at distinct x
 * values, and Tap is given those values. Host.Scenes names the scenes so that level indexes can be
 * loaded and checked through Application.loadedLevel, and timed steps are checked by running
 * Host.Run past their delays.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level map, level buttons, level start, views and dumper.</summary>
public class FlowTests : Scene
{
    /// <summary>
    /// Builds a camera tagged MainCamera with an AudioSource, then puts the script under test on
    /// that same object before wiring it.
    /// </summary>
    static T OnCamera<T>() where T : MonoBehaviour, new()
    {
        var cam = Make<Camera>("cam");
        cam.tag = "MainCamera";
        cam.gameObject.AddComponent<AudioSource>();
        return Wire(cam.gameObject.AddComponent<T>());
    }

    static LevelSelection Map()
    {
        var s = OnCamera<LevelSelection>();
        // Sixteen buttons at x 0 to 150 in steps of 10, so button i is tapped at 10 * i.
        s.levels = Enumerable.Range(0, 16).Select(i => Button("L" + i, 10 * i)).ToArray();
        // Each collider starts off and each button gets a SpriteRenderer, so the map's switching
        // of each can be told apart.
        foreach (var l in s.levels) { l.GetComponent<BoxCollider>().enabled = false; l.AddComponent<SpriteRenderer>(); }
        s.backBtn = Button("back", -20);
        return s;
    }

    [Fact]
    public void LevelMapLoadsTappedLevelOrBack()
    {
        Host.Reset(20);
        // Sixteen scene names, so that tapping button i can load level i.
        Host.Scenes = Enumerable.Range(0, 16).Select(i => "L" + i).ToArray();
        var s = Map();
        Host.Frame();
        GameObject l14 = s.levels[14], l15 = s.levels[15];
        // After one frame LevelOpen reads 1; level 14 has its collider on and its sprite off, and
        // level 15 the reverse.
        Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
        Assert.True(l14.GetComponent<BoxCollider>().enabled && l15.GetComponent<SpriteRenderer>().enabled);
        Assert.False(l15.GetComponent<BoxCollider>().enabled || l14.GetComponent<SpriteRenderer>().enabled);
        PlayerPrefs.SetInt("LevelOpen", 16);
        new GameObject().AddComponent<LevelSelection>().enabled = false;
        // With LevelOpen raised to 16, tapping the last button at x 150 leaves LevelOpen at 15,
        // loading hidden and level 20 still loaded.
        Tap(150);
        Assert.Equal(15, PlayerPrefs.GetInt("LevelOpen"));
        Assert.False(s.loading.activeSelf || Application.loadedLevel != 20);
        // Button 3 at x 30 shows loading and loads level 3.
        Tap(30);
        Assert.True(s.loading.activeSelf && Application.loadedLevel == 3);
        // A fresh map, then the back button at x -20 loads level 2.
        Map();
        Tap(-20);
        Assert.Equal(2, Application.loadedLevel);
        Map();
        // On Android the Escape key alone loads level 0 one frame later.
        Host.SetPlatform(RuntimePlatform.Android);
        Host.Key(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LevelButtonsAndLoadingBar()
    {
        Host.Scenes = Enumerable.Range(0, 5).Select(i => "level" + i).ToArray();
        PlayerPrefs.SetInt("LevelOpen", 3);
        var s = OnCamera<LevelSelection1>();
        s.levels = Enumerable.Range(0, 4).Select(i => Make<Button>("B" + i).gameObject).ToArray();
        // Each button has an Image and a first child named lock, and starts disabled.
        foreach (var l in s.levels) { l.AddComponent<Image>(); new GameObject("lock").transform.parent = l.transform; l.GetComponent<Button>().enabled = false; }
        s.loading.AddComponent<RectTransform>();
        s.loading.AddComponent<loadingbar>();
        var bar = s.loading.GetComponent<Image>();
        Host.Frame();
        // Button 2, below LevelOpen 3, is enabled with its lock hidden; button 3 stays disabled
        // with its lock shown.
        Assert.True(s.levels[2].GetComponent<Button>().enabled && s.levels[3].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(s.levels[3].GetComponent<Button>().enabled || s.levels[2].transform.GetChild(0).gameObject.activeSelf);
        // button(3) shows the loading bar and stores 3 in the static levelNum.
        s.button(3);
        Assert.True(s.loading.activeSelf && LevelSelection1.levelNum == 3);
        // Two frames fill the bar to 0.3 and two more to 0.9, by which point level 3 has loaded.
        Host.Frame(); Host.Frame();
        Assert.Equal(0.3f, bar.fillAmount, 3);
        Host.Frame(); Host.Frame();
        Assert.Equal(0.9f, bar.fillAmount, 3);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void StartButtonStartsLevelATenthLater()
    {
        // Hud returns the HUD script; it is switched off so that the start button has to turn it
        // back on.
        var t = Hud(MainCamera());
        t.enabled = false;
        var s = Wire(new GameObject("start").AddComponent<LevelStart>());
        s.cam = t.cam;
        s.LSB = Button("LSB", 20);
        var pause = Button("pause", 40);
        pause.tag = "pause";
        // The pause collider starts off so the start can be seen re-enabling it.
        pause.GetComponent<BoxCollider>().enabled = false;
        Host.Frame();
        // The tap on the start button at x 20 at once hides MD and the car and shows Loading;
        // everything else waits 0.1 s.
        Tap(20);
        Assert.False(s.MD.activeSelf || s.car.activeSelf || !s.Loading.activeSelf);
        Host.Run(0.1f);
        Assert.True(s.car.activeSelf && s.btnView.activeSelf && s.joystick.activeSelf && s.joystick2.activeSelf);
        Assert.True(s.timegame.activeSelf && s.cash.activeSelf && pause.GetComponent<BoxCollider>().enabled && t.enabled && !s.Loading.activeSelf);
    }

    [Fact]
    public void ViewsWaterAndDumper()
    {
        var d = MainCamera();
        var t = Hud(d);
        var rc = t.carCam.AddComponent<RCCCarCamera>();
        // The front view takes distance 7 and height 3 from the car's own config rather than from
        // fixed numbers.
        var config = t.Car.AddComponent<RCCCarCameraConfig>();
        config.distance = 7; config.height = 3;
        // Runs one view switch and checks three things: its button hides, the next one shows, and
        // the camera follows the view's cube and its Rigidbody at the given distance and height.
        void View(System.Action a, GameObject off, GameObject on, GameObject cube, float dist, float h)
        {
            a();
            Assert.True(!off.activeSelf && on.activeSelf && rc.playerCar == cube.transform && rc.playerRigid == cube.GetComponent<Rigidbody>());
            Assert.Equal((dist, h), (rc.distance, rc.height));
        }
        // The views cycle left, right, up, front and back to left: the side views use 21 and 10,
        // and the top view uses 16 and 32.5.
        t.btnLeft.SetActive(true);
        View(t.leftView, t.btnLeft, t.btnRight, t.leftCube, 21, 10);
        View(t.rightView, t.btnRight, t.btnUp, t.rightCube, 21, 10);
        View(t.upView, t.btnUp, t.btnFront, t.upCube, 16, 32.5f);
        View(t.frontView, t.btnFront, t.btnLeft, t.Car, 7, 3);
        // Water on shows the water and the off button; water off reverses both.
        t.onWater();
        Assert.True(t.water.activeSelf && t.btnOff.activeSelf && !t.btnOn.activeSelf);
        t.offWater();
        Assert.False(t.water.activeSelf || t.btnOff.activeSelf || !t.btnOn.activeSelf);
        t.DumperBack.SetActive(true); t.dumperDoor.SetActive(true);
        Host.Frame();
        // Tipping the dumper hides joystick 1 first. By 3.2 s the road particles show while
        // isDroping is still false, and by 6.7 s isDroping is true and the joystick is back.
        t.dropMud();
        Assert.False(d.joyStick1.activeSelf);
        Host.Run(3.2f);
        Assert.True(t.conRoadParticle.activeSelf && !TimeController.isDroping);
        Host.Run(3.5f);
        Assert.True(TimeController.isDroping && d.joyStick1.activeSelf);
        // 328 and 280 are -32 and -80 degrees, wrapped into [0, 360).
        Assert.Equal(328, t.DumperBack.transform.localEulerAngles.x, 1);
        Assert.Equal(280, t.dumperDoor.transform.localEulerAngles.x, 1);
        // A second drop lowers the dumper. By 3.4 s the particles and the joystick are off with
        // isDroping still true, and 3.2 s later isDroping is false and the joystick is back.
        t.dropMud();
        Host.Run(3.4f);
        Assert.False(t.conRoadParticle.activeSelf || d.joyStick1.activeSelf || !TimeController.isDroping);
        Host.Run(3.2f);
        Assert.True(!TimeController.isDroping && d.joyStick1.activeSelf);
        // The shortest turn back from 328 is +32 and can end at 360, so each angle is taken modulo
        // 360 before it is compared with 0.
        Assert.Equal(0, t.DumperBack.transform.localEulerAngles.x % 360, 1);
        Assert.Equal(0, t.dumperDoor.transform.localEulerAngles.x % 360, 1);
    }
}
