/*
 * Runs the construction levels end to end: lifting slab stacks, laying track rods, laying slabs,
 * placing pillars with the crane, and tiling a house from the car. Each script reports progress
 * through the static TimeController.Percentage, read here as P. The tests push it by trigger
 * messages, method calls and Host.Run until it reaches 100. Success is then expected on the main
 * camera's dialog a second or two later, with the Ad entry logged exactly once.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Slab lifting, track rods, slab laying, crane and tiles.</summary>
public class LiftTests : Scene
{
    static int P => TimeController.Percentage;

    /// <summary>
    /// Name and tag are both t, and a Rigidbody is added; y defaults to 50, high above the objects
    /// built near y = 0.
    /// </summary>
    static Collider Tag(string t, float x = 0, float y = 50, float z = 0)
    {
        var c = Make<BoxCollider>(t, x, y, z);
        c.tag = t;
        c.gameObject.AddComponent<Rigidbody>();
        return c;
    }

    // n objects: children of p and shown, or hidden without p.
    static GameObject[] Objs(int n, Transform p = null) => Enumerable.Range(0, n).Select(i =>
    {
        var g = new GameObject("o" + i);
        g.transform.parent = p;
        g.SetActive(p);
        return g;
    }).ToArray();

    [Fact]
    public void LifterLaysTwoStacksIntoTheBundles()
    {
        var d = MainCamera();
        var l = Wire(Make<lifter>("lifter"));
        l.obj.SetActive(true);
        TimeController.isfirsttime = true;
        GameObject[] b1 = Objs(20), b2 = Objs(20);
        var s = new[] { 0, 20 }.Select(x =>
        {
            // Two stacks at x 0 and 20, each with 21 children; the twenty-first child should hide
            // once the stack is picked.
            var m = Tag("pizza3", x, 0, 4).gameObject.AddComponent<detectCraftMachine>();
            Objs(21, m.transform);
            m.waitLifter = l.waitLifter; m.slapsBundle1 = b1; m.slapsBundle2 = b2;
            return m;
        }).ToArray();
        var craft = Tag("craft");
        for (int i = 0; i < 2; i++)
        {
            // With the lifter at a stack's x, one frame picks the stack: isPicked is set, the
            // stack is parented to l.obj and its last child hides.
            l.transform.position = new Vector3(20 * i, 0, 0);
            Host.Frame();
            Assert.True(lifter.isPicked && s[i].transform.parent == l.obj.transform && !s[i].transform.GetChild(20).gameObject.activeSelf);
            // The craft trigger lays the stack. After 7.6 s, P is 50 after the first stack and 100
            // after the second, and the bundles show 20 and 0, then 20 and 20.
            s[i].SendMessage("OnTriggerEnter", craft);
            Host.Run(7.6f);
            Assert.Equal(50 + 50 * i, P);
            Assert.Equal(new[] { 20, 20 * i }, new[] { b1.Count(b => b.activeSelf), b2.Count(b => b.activeSelf) });
            // After the first stack neither isPicked nor success is set; after the second, at
            // least one is.
            Assert.Equal(i == 1, lifter.isPicked || d.success.activeSelf);
        }
        Host.Run(1);
        Assert.True(d.success.activeSelf);
        Host.Run(1);
        // Two seconds after the second stack there is still a single ad entry.
        Assert.Single(Host.Log, Ad);
    }

    [Fact]
    public void RodsLaidAtThreeCubes()
    {
        var d = MainCamera();
        var f = Wire(Make<fixRods>("lifter"));
        f.obj.SetActive(true);
        GameObject[][] r = { Objs(8), Objs(8), Objs(10) };
        var g = new[] { 0, 20, 40 }.Select(x =>
        {
            // Each detector holds 9 children; the ninth, index 8, hides once it is picked.
            var m = Tag("pizza3", x, 0, 4).gameObject.AddComponent<detectGreenLight>();
            Objs(9, m.transform);
            m.mainCam = d.gameObject;
            m.trackRodsBundle1 = r[0]; m.trackRodsBundle2 = r[1]; m.trackRodsBundle3 = r[2];
            return Wire(m);
        }).ToArray();
        for (int i = 0; i < 3; i++)
        {
            f.transform.position = new Vector3(20 * i, 0, 0);
            Host.Frame();
            Assert.True(fixRods.isPicked && g[i].transform.parent == f.obj.transform && !g[i].transform.GetChild(8).gameObject.activeSelf);
            var c = Tag("des" + (i + 1) + "Cube");
            // The matching des cube hides as soon as it is entered.
            g[i].SendMessage("OnTriggerEnter", c);
            Assert.False(c.gameObject.activeSelf);
            Host.Run(3.4f);
            // After 3.4 s the three steps read 34, 66 and 100 and bundle i is fully shown; the
            // main camera comes on only after the third.
            Assert.Equal(new[] { 34, 66, 100 }[i], P);
            Assert.True(r[i].All(o => o.activeSelf) && d.GetComponent<Camera>().enabled == (i == 2));
            // After each of the first two drops the car camera comes back and the lifter is free
            // to pick again; after the last, it is not.
            Assert.Equal(i < 2, g[i].carCam.activeSelf && !fixRods.isPicked);
        }
        Host.Run(1);
        Assert.True(d.success.activeSelf);
        Host.Run(1);
        Assert.Single(Host.Log, Ad);
    }

    [Fact]
    public void SlabsUnderTheRayLaidTill92()
    {
        var d = MainCamera();
        var f = Wire(Make<fixSlaps>("machine"));
        var s = Enumerable.Range(0, 93).Select(i =>
        {
            // 92 slabs at y -1 and one at -3, each with its renderer off; the 92 are expected to
            // be laid and the deeper one left alone.
            var c = Tag("slap", 0, i < 92 ? -1 : -3);
            c.gameObject.AddComponent<MeshRenderer>().enabled = false;
            return c;
        }).ToArray();
        Host.Frame();
        // The first frame lays one slab: P becomes 1, its renderer shows, it moves to y 0 and its
        // collider turns off, while the next slab stays hidden.
        Assert.True(P == 1 && s[0].GetComponent<MeshRenderer>().enabled && s[0].transform.position.y == 0);
        Assert.False(s[0].enabled || s[1].GetComponent<MeshRenderer>().enabled);
        Host.Run(1.82f);
        // By 1.82 s all 92 are laid and the bundle's y scale is 0.54.
        Assert.Equal(92, P);
        Assert.Equal(0.54f, f.slapsBundle.transform.localScale.y, 4);
        // One more frame jumps P to 100 and freezes the craft machine, and the deeper slab keeps
        // its collider.
        Host.Frame();
        Assert.True(P == 100 && f.craftMachine.GetComponent<Rigidbody>().isKinematic && s[92].enabled);
        Host.Run(1);
        Assert.True(d.success.activeSelf);
        Host.Run(1);
        Assert.Single(Host.Log, Ad);
    }

    [Fact]
    public void CraneModeSlidersWaterAndPillarPlaced()
    {
        var d = MainCamera();
        var a = Wire(Make<craneAnimations>("crane"));
        var rb = a.gameObject.AddComponent<Rigidbody>();
        // The crane's thirteenth child, index 12, is the hook, hidden at the start.
        var hook = Objs(13, a.transform)[12];
        hook.SetActive(false);
        var f = Make<fixBlocks>("holder");
        f.crain = a.gameObject; f.mainCam = d.gameObject;
        f.fixImage = new Sprite(); f.unFixImage = new Sprite();
        var dp = Objs(1)[0];
        // The dummy pillars are children of dp, which starts hidden; final pillar 1 gives the
        // target position (3, 4, 5).
        f.finalPillars = Objs(2); f.dummyPillars = Objs(2, dp.transform);
        f.finalPillars[1].transform.localPosition = new Vector3(3, 4, 5);
        Wire(f);
        Host.Frame();
        // The first dropWait enters slider mode: it shows the slider, freezes the crane, swaps the
        // dialog's gas for emptyObj, turns the gas image off, sets the unfix sprite and puts the
        // wait marker at local y 1.4. The second dropWait undoes each of these.
        f.dropWait();
        Assert.True(f.slider1.activeSelf && rb.isKinematic && d.gas == f.emptyObj && f.btnFix.GetComponent<Image>().sprite == f.unFixImage);
        Assert.False(f.gas.GetComponent<Image>().enabled || f.craneWait.transform.localPosition.y != 1.4f);
        f.dropWait();
        Assert.True(f.gas.GetComponent<Image>().enabled && d.gas == f.gas && f.btnFix.GetComponent<Image>().sprite == f.fixImage);
        Assert.False(f.slider1.activeSelf || rb.isKinematic);
        // The rope's y scale follows slider (3), and slider2 at 1 puts the hook at local y -1; the
        // arm ends at (0, 1.888, -6.75).
        a.slider.value = 3; a.slider2.value = 1;
        a.ropeAni(); a.armAni();
        Assert.True(a.rope.transform.localScale.y == 3 && a.huk.transform.localPosition.y == -1 && a.arm.transform.localPosition == new Vector3(0, 1.888f, -6.75f));
        var des = Tag("des1Cube");
        // Before a pillar is held, the destination is ignored and stays shown.
        f.SendMessage("OnTriggerEnter", des);
        Assert.True(des.gameObject.activeSelf);
        // Water fails the level within 0.32 s and freezes the crane.
        a.SendMessage("OnTriggerEnter", Tag("water"));
        Host.Run(0.32f);
        Assert.True(d.failed.activeSelf && rb.isKinematic);
        d.btn_Paused = new GameObject();
        var p = Tag("pillar");
        // Holding a pillar gives P 50 and shows the hook; the pillar is parented under the holder
        // with its collider off, and arrow reads false.
        f.SendMessage("OnTriggerEnter", p);
        Assert.True(P == 50 && hook.activeSelf && p.transform.parent == f.transform);
        Assert.False(p.enabled || f.arrow);
        f.craneCam.SetActive(true);
        // Dropping at the destination gives P 75 and shows the dummy pillars, and hides the hook,
        // the cube, the held pillar, the crane camera and the pause button.
        f.SendMessage("OnTriggerEnter", des);
        Assert.True(P == 75 && dp.activeSelf);
        Assert.False(hook.activeSelf || des.gameObject.activeSelf || p.gameObject.activeSelf || f.craneCam.activeSelf || d.btn_Paused.activeSelf);
        // By 2.1 s dummy pillar 1 sits at final pillar 1's local position and P is 100; success
        // waits about two more seconds.
        Host.Run(2.1f);
        Assert.Equal(new Vector3(3, 4, 5), f.dummyPillars[1].transform.localPosition);
        Assert.True(P == 100 && !d.success.activeSelf);
        Host.Run(2);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void TileChosenOnTheCarPaintsTheHouse()
    {
        var d = MainCamera();
        var c = Make<Playercontroller>("car");
        var rb = c.gameObject.AddComponent<Rigidbody>();
        var k = Objs(13, c.transform);
        var pod = k[10].AddComponent<TargetPod>();
        var tile = k[12].AddComponent<MeshRenderer>();
        k[12].SetActive(false);
        c.mainCam = d.gameObject;
        // Two materials; SelectTile(2) below picks the second, so tile numbers count from 1.
        c.newMaterials = new[] { new Material(), new Material() };
        Wire(c).carCam.SetActive(true);
        var paint = new[] { c.house, c.object1, c.object2 }.Select(o => o.AddComponent<MeshRenderer>()).ToArray();
        pod.destination = c.left;
        d.GetComponent<Camera>().enabled = false;
        Host.Frame();
        d.btn_Paused = new GameObject();
        // The plot trigger makes c.right the dialog's joystick 1 and shows it.
        c.SendMessage("OnTriggerEnter", Tag("plot"));
        Assert.True(d.joyStick1 == c.right && c.right.activeSelf);
        var des2 = Tag("des2Cube");
        // c.up is placed at x 9. After des2Cube and one frame, the car is frozen, left shows, the
        // cube is gone and the pod faces +x.
        c.up.transform.position = new Vector3(9, 0, 0);
        c.SendMessage("OnTriggerEnter", des2);
        Host.Frame();
        Assert.True(rb.isKinematic && c.left.activeSelf && !des2 && pod.transform.forward == new Vector3(1, 0, 0));
        // Choosing and confirming tile 2 gives P 50: the tile takes newMaterials[1] and shows, up
        // shows, the car is free again and left hides.
        c.SelectTile(2);
        c.Selected();
        Assert.True(P == 50 && tile.material == c.newMaterials[1] && k[12].activeSelf && c.up.activeSelf);
        Assert.False(rb.isKinematic || c.left.activeSelf);
        var des3 = Tag("des3Cube");
        // des3Cube gives P 100, freezes the car and brings back the main camera and right. The
        // cube is gone, and the pod, the car camera, the pause button and the gas image are off.
        c.SendMessage("OnTriggerEnter", des3);
        Assert.True(P == 100 && rb.isKinematic && d.GetComponent<Camera>().enabled && c.right.activeSelf);
        Assert.False(des3 || pod.enabled || c.carCam.activeSelf || d.btn_Paused.activeSelf || d.gas.GetComponent<Image>().enabled);
        // changeTiles shows the bubbles, paints the house, object1 and object2 with the chosen
        // material and hides right; success follows within 5.1 s.
        c.changeTiles();
        Assert.True(c.bubles.activeSelf && paint.All(m => m.material == c.newMaterials[1]) && !c.right.activeSelf);
        Host.Run(5.1f);
        Assert.True(d.success.activeSelf);
        d.success.SetActive(false);
        rb.isKinematic = false;
        // Once success is hidden and the car unfrozen, des1Cube on its own freezes the car and
        // shows success within 2.1 s.
        c.SendMessage("OnTriggerEnter", Tag("des1Cube"));
        Host.Run(2.1f);
        Assert.True(rb.isKinematic && d.success.activeSelf);
    }
}
