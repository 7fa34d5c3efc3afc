/*
 * Checks the bucket fill script, the particle stream that builds up road sand, concrete and plot
 * mud, and the excavator joystick loading. Stream builds a wired particle stream bound to the main
 * camera's dialogs and a car camera, with roadSand active and the static TimeController.Percentage
 * reset to 0. Tests then send OnParticleCollision with tagged objects and advance time. Progress
 * is read from that static percentage, from child scales and from which objects are active.
 */
using UnityEngine;
using Xunit;

/// <summary>Bucket, road sand, concrete, plot mud and excavator loading.</summary>
public class SandTests : Scene
{
    /// <summary>
    /// Adds an empty child named n under p.
    /// </summary>
    static Transform Child(Transform p, string n) { var t = new GameObject(n).transform; t.parent = p; return t; }
    static GameObject Tagged(string t) => new GameObject(t) { tag = t };
    /// <summary>
    /// Sends a particle hit with o as the colliding object.
    /// </summary>
    static void Hit(detectCollision s, GameObject o) => s.SendMessage("OnParticleCollision", o);

    static detectCollision Stream(GameDialogs d)
    {
        var s = Make<detectCollision>("stream");
        s.gameObject.AddComponent<ParticleSystem>();
        s.mainCam = d.gameObject;
        s.carCam = Make<RCCCarCamera>("carCam").gameObject;
        Wire(s).roadSand.SetActive(true);
        // Percentage is static and shared across tests, so each stream starts it at 0.
        TimeController.Percentage = 0;
        return s;
    }

    [Fact]
    public void BucketFillsInSandTiltedUpAndDropsTiltedDownAfterLeaving()
    {
        var b = Wire(Make<fillSand>("bucket"));
        // The bucket gets sandLoad and conLoad children, each with a dust child of its own.
        Transform sand = Child(b.transform, "sandLoad"), con = Child(b.transform, "conLoad");
        var dust = Child(sand, "dust").gameObject;
        Child(con, "conDust");
        Collider pile = Make<BoxCollider>("pile"), conPile = Make<BoxCollider>("conPile");
        pile.tag = "sand"; conPile.tag = "con";
        Host.Frame();
        // Sets the hand's x tilt and runs a frame, where -30 is tilted down and 10 is tilted up.
        void Tilt(float x) { b.hand.transform.localRotation = Quaternion.Euler(x, 0, 0); Host.Frame(); }
        // Inside the sand pile, tilting down does not fill; tilting up fills, scales sandLoad to 8
        // and hides its dust.
        b.SendMessage("OnTriggerEnter", pile);
        Tilt(-30);
        Assert.False(fillSand.isfilled);
        Tilt(10);
        Assert.True(fillSand.isfilled && sand.localScale == new Vector3(8, 8, 8) && !dust.activeSelf);
        // Tilting back down inside the pile keeps the load. Only leaving the pile empties it to
        // zero scale and shows the dust again.
        Tilt(-30);
        Assert.Equal(8, sand.localScale.x);
        b.SendMessage("OnTriggerExit", pile);
        Host.Frame();
        Assert.True(sand.localScale == Vector3.zero && dust.activeSelf);
        // The con pile fills conLoad the same way.
        b.SendMessage("OnTriggerEnter", conPile);
        Tilt(10);
        Assert.Equal(8, con.localScale.x);
    }

    [Fact]
    public void RoadSandGrowsInThreeStagesThenTheDumperTakesOver()
    {
        var s = Stream(MainCamera());
        var rod = Tagged("rod");
        // The starting scale. In each of three stages, two rod hits add 25%, and 6.1 s later the
        // height reads 6.9, then 9.3, then 12.
        s.roadSand.transform.localScale = new Vector3(0.6f, 1.2f, 0.45f);
        Host.Frame();
        float[] ys = { 6.9f, 9.3f, 12 };
        for (int i = 0; i < 3; i++)
        {
            Assert.False(s.Dumper.activeSelf);
            // Two hits across two frames make one stage, and the dumper stays hidden until all
            // three stages are done.
            Hit(s, rod); Host.Frame(); Hit(s, rod);
            Assert.Equal(25 * (i + 1), TimeController.Percentage);
            Host.Run(6.1f);
            Assert.Equal(ys[i], s.roadSand.transform.localScale.y);
        }
        // After the third stage the dumper and finalDes show, the excavator hides and the car
        // camera follows the dumper.
        Assert.True(s.Dumper.activeSelf && s.finalDes.activeSelf && !s.Exavator.activeSelf);
        Assert.Same(s.Dumper.transform, s.carCam.GetComponent<RCCCarCamera>().playerCar);
    }

    [Fact]
    public void ConcreteMixerThenMixer2Succeeds()
    {
        var d = MainCamera();
        var s = Stream(d);
        // With the stream's tag field at 1, a single mixer hit jumps straight to 50%.
        s.tag = 1;
        s.sand = Make<MeshCollider>("sand").gameObject;
        Child(s.sand.transform, "mark");
        var mixer = Tagged("mixer");
        Host.Frame();
        // The hit also disables the sand collider and hides its mark child, and the mixer's tag
        // becomes mixer2 between 2.9 and 3.1 s later.
        Hit(s, mixer);
        Assert.Equal(50, TimeController.Percentage);
        Assert.False(s.sand.GetComponent<MeshCollider>().enabled || s.sand.transform.GetChild(0).gameObject.activeSelf);
        Host.Run(2.9f);
        Assert.Equal("mixer", mixer.tag);
        Host.Run(0.2f);
        Assert.Equal("mixer2", mixer.tag);
        // Two hits on mixer2 reach 100%, and success follows within 3.1 s with exactly one
        // interstitial logged.
        Hit(s, mixer); Hit(s, mixer);
        Assert.Equal(100, TimeController.Percentage);
        Host.Run(3.1f);
        Assert.True(d.success.activeSelf);
        Assert.Single(Host.Log, Ad);
    }

    [Fact]
    public void PlotMudFillsAndDrainsTheDumperToSuccessAndPlotClosesIt()
    {
        Host.Reset(3);
        var d = MainCamera();
        var s = Stream(d);
        // The dumper door starts open at -40 degrees and must end closed, facing forward.
        var door = s.dumperDoor;
        door.SetActive(true);
        door.transform.localRotation = Quaternion.Euler(-40, 0, 0);
        Host.Frame();
        // Four plots take 150 hits each, and each full plot adds 25%. Only the first plot is
        // checked in detail: its mark child hides and dumperMud's x scale is about 0.713.
        for (int p = 0; p < 4; p++)
        {
            var plot = Tagged("plotMud");
            Child(plot.transform, "mud").localScale = Vector3.zero;
            Child(plot.transform, "mark");
            for (int i = 0; i < 150; i++) { Hit(s, plot); Host.Frame(); }
            if (p > 0) continue;
            Assert.Equal(25, TimeController.Percentage);
            Assert.False(plot.transform.GetChild(1).gameObject.activeSelf);
            Assert.Equal(0.713f, s.dumperMud.transform.localScale.x, 2);
        }
        Assert.Equal(100, TimeController.Percentage);
        Host.Run(3.1f);
        Assert.True(d.success.activeSelf);
        // isDroping is set by hand here. A hit on a plot-tagged object then closes the door, hides
        // the stream and clears the flag within 5.1 s.
        TimeController.isDroping = true;
        Hit(s, Tagged("plot"));
        Host.Run(5.1f);
        Assert.True(door.transform.forward == Vector3.forward && !s.gameObject.activeSelf && !TimeController.isDroping);
    }

    /// <summary>
    /// A braking, kinematic car whose controller and Rotation are both on or both off.
    /// </summary>
    static GameObject Car(string n, bool on)
    {
        var c = Make<CarController>(n);
        c.enabled = on; c.braking = true;
        c.gameObject.AddComponent<Rotation>().enabled = on;
        c.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        return c.gameObject;
    }

    [Fact]
    public void JoystickDigsFillsAgainShortOfPicksThenDumperDrives()
    {
        Host.Reset(3);
        var cam = MainCamera().gameObject;
        cam.AddComponent<AudioListener>();
        var v = Wire(cam.AddComponent<VehicleController>());
        // The dumper starts off and both excavators start on.
        var dumper = v.dumper = Car("dumper", false);
        v.exc = new[] { Car("exc1", true), Car("exc2", true) };
        // The joystick acts as a button at screen x 20 and carries a sprite.
        var joy = Make<BoxCollider>("joystick", 20, 0, 5).gameObject;
        joy.AddComponent<SpriteRenderer>();
        var e = Make<excavatormovement>("excavator");
        e.joystick = joy;
        // The dig clip lasts 3 s, so each Run(3.1f) finishes one dig.
        Wire(e).gameObject.AddComponent<Animation>()["Take 001"].length = 3;
        Host.Frame();
        e.howManyTimesPick = 2;
        Tap(20);
        // After the first of two picks, the fill-again text and the sand in the dumper show, while
        // the dumper arrow and the dumper's controller stay off.
        Host.Tap(20, 0); Host.Run(3.1f);
        Assert.True(e.fillAgainTextMesh.activeSelf && e.sandindumper.activeSelf);
        Assert.False(e.dumperArrow.activeSelf || dumper.GetComponent<CarController>().enabled);
        // The second pick raises the sand to 1.5 and releases the dumper: controller on, braking
        // off, Rotation on, not kinematic. exc[0] stays on and exc[1] turns off.
        Host.Tap(20, 0); Host.Run(3.1f);
        Assert.Equal(1.5f, e.sandindumper.transform.localScale.y);
        Assert.True(e.dumperArrow.activeSelf && !joy.activeSelf && !e.fillAgainTextMesh.activeSelf);
        var c = dumper.GetComponent<CarController>();
        Assert.True(c.enabled && !c.braking && dumper.GetComponent<Rotation>().enabled && !dumper.GetComponent<Rigidbody>().isKinematic);
        Assert.True(v.exc[0].GetComponent<CarController>().enabled && v.exc[0].GetComponent<Rotation>().enabled);
        Assert.False(v.exc[1].GetComponent<CarController>().enabled || v.exc[1].GetComponent<Rotation>().enabled);
    }
}
