/*
 * Covers small scripts: pulsing markers, rising and chasing objects, a turning cube, a pointing
 * pod, trigger timers, the path gizmo, screen scaling helpers, the button hit checker and a
 * trigger that logs craft. Each test builds objects with Make, advances frames or sends messages,
 * and then compares positions, scales, Host log lines or drawn gizmo lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Markers and motions, the path gizmo, screen helpers, the craft log.</summary>
public class SmallTests : Scene
{
    static Vector3 P(Transform t) => t.position;

    [Fact]
    public void MarkersPulseThingsMoveAndTimerKeeps()
    {
        var a = Wire(Make<animateIncations>("marks"));
        // Reads every public field of animateIncations, cast to GameObject, and keeps its
        // transform.
        var marks = typeof(animateIncations).GetFields().Select(f => ((GameObject)f.GetValue(a)).transform).ToList();
        marks.ForEach(m => m.gameObject.SetActive(true));
        var d = Make<DelItSelf>("rise");
        var e = Make<enem>("enem");
        e.Target = Make<Transform>("target", 0, 0, 1.6f);
        var c = Make<cuberotatecamera>("turn");
        var p = Make<TargetPod>("pod");
        p.destination = Make<Transform>("dest", 3).gameObject;
        // Timers sit at z 5, at x 1 and at three spots around the origin. One 0.5 s frame runs,
        // then t1 receives desCube.
        Make<calculateTime>("t0", 0, 0, 5);
        var t1 = Make<calculateTime>("t1", 1);
        foreach (var (x, y) in new[] { (-1, 0), (0, 1), (0, -1) }) Make<calculateTime>("t", x, y);
        Host.Frame(0.5f);
        t1.SendMessage("OnTriggerEnter", Make<BoxCollider>("desCube"));
        Host.Run(0.5f, 0.25f);
        // Joins the first eleven log lines with the time prefix stripped, which holds the timer
        // readings and t1's trigger line.
        Assert.Equal("1 0.5 0.5 0.5 0.5 Yes..... 1.25 1 0.5 0.5 0.5", string.Join(" ", Host.Log.Take(11)).Replace("time = ", ""));
        // Every marker is stretched partway through its pulse and back at scale one after another
        // 0.5 s.
        Assert.All(marks, m => Assert.Equal(new Vector3(5, 0.1845299f, 6), m.localScale));
        Assert.Equal(0.3f, d.transform.localPosition.y, 5);
        // enem has moved to z 1 toward its target at z 1.6 and reaches the target by the last
        // check.
        Assert.Equal(new Vector3(0, 0, 1), P(e.transform));
        // The cube has turned 2.4 degrees, and the pod faces +x toward its destination at x 3.
        Assert.Equal(2.4f, c.transform.eulerAngles.y, 3);
        Assert.Equal(new Vector3(1, 0, 0), p.transform.forward);
        Host.Run(0.5f, 0.25f);
        Assert.All(marks, m => Assert.Equal(Vector3.one, m.localScale));
        Host.Run(0.5f, 0.25f);
        Assert.Equal(new Vector3(0, 0, 1.6f), P(e.transform));
    }

    [Fact]
    public void PathShowLinksConsecutivePoints()
    {
        // Three children sit at (i, i*i), and the gizmo must draw one line per consecutive pair,
        // two lines in all.
        var s = Make<PathShow>("path", 9);
        var pts = new[] { 1, 2, 3 }.Select(i => Make<Transform>("p" + i, i, i * i)).ToArray();
        foreach (var t in pts) t.parent = s.transform;
        s.gameObject.SendMessage("OnDrawGizmos");
        Assert.Equal(new[] { (P(pts[0]), P(pts[1])), (P(pts[1]), P(pts[2])) }, Host.Lines);
    }

    [Fact]
    public void ScreenMappingAndHitChecker()
    {
        // On a 1600x960 screen each helper doubles its input here: 400 gives 800, 240 gives 480
        // and 120 gives 240.
        Host.SetScreen(1600, 960);
        Assert.Equal(new[] { 800f, 480, 800, 240 }, new[] { Utilsss.getX(400), Utilsss.getY(240), Utilsss.percX(400), Utilsss.percY(120) });
        Make<Mybutton>("mb");
        Make<Camera>("main").tag = "MainCamera";
        // This camera at z 4 sits past front (z 3) but short of btn (z 5). From the main camera a
        // tap at x 20 hits front first, and from cam it hits btn.
        var cam = Make<Camera>("cam", 0, 0, 4);
        var btn = Make<BoxCollider>("btn", 20, 0, 5).gameObject;
        var front = Make<BoxCollider>("front", 20, 0, 3).gameObject;
        Host.Frame();
        Host.Tap(20, 0);
        Assert.True(Mybutton.HitChecker(front) && Mybutton.HitChecker(btn, cam));
        Assert.False(Mybutton.HitChecker(btn) || Mybutton.HitChecker(front, cam));
        // A tap at x 0 misses both colliders.
        Host.Tap(0, 0);
        Assert.False(Mybutton.HitChecker(front) || Mybutton.HitChecker(btn, cam));
    }

    [Fact]
    public void CraftEnteringIsLogged()
    {
        var z = Make<dropSlaps>("zone");
        // A collider with the default tag logs nothing, while a craft-tagged one logs its tag
        // once.
        z.SendMessage("OnTriggerEnter", Make<BoxCollider>("other"));
        Assert.Empty(Host.Log);
        var c = Make<BoxCollider>("slab");
        c.tag = "craft";
        z.SendMessage("OnTriggerEnter", c);
        Assert.Equal(new[] { "craft" }, Host.Log);
    }
}
