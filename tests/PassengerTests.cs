/*
 * Exercises the passenger-loading car, the bus collision script and the passenger walkers. It
 * sends trigger and collision messages directly and advances simulated time with Host.Run. Car and
 * Bus wire a script, add the components that script reads and run one frame before they are used.
 * Walker builds a tagged walker on a two-point path. The assertions check when driving control
 * returns, which cubes and passengers toggle, where the camera points and when the success or
 * failed dialog appears.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Passengers, swaps and lives.</summary>
public class PassengerTests : Scene
{
    /// <summary>
    /// Builds a walker with an Animation and a BoxCollider on a path whose two children sit at
    /// (0,0,2) and (2,0,2). It reuses o when one is given; otherwise it makes a new object named
    /// after the tag.
    /// </summary>
    static CharterScript Walker(string tag, GameObject o = null)
    {
        o ??= new GameObject(tag);
        o.tag = tag;
        o.AddComponent<Animation>();
        o.AddComponent<BoxCollider>();
        var s = o.AddComponent<CharterScript>();
        s.path = Make<Transform>("path");
        Make<Transform>("a", 0, 0, 2).parent = s.path;
        Make<Transform>("b", 2, 0, 2).parent = s.path;
        return s;
    }

    /// <summary>
    /// Wires a CarLoading and adds its Rigidbody, radar and car camera. It turns each of the six
    /// passenger slots into a disabled walker and parents the three destination cubes, active,
    /// under finalDes, then runs one frame.
    /// </summary>
    static CarLoading Car()
    {
        var c = Wire(Make<CarLoading>("car"));
        c.gameObject.AddComponent<Rigidbody>();
        c.gameObject.AddComponent<RadarSystem>();
        c.carCam.AddComponent<RCCCarCamera>();
        foreach (var p in new[] { c.passanger1, c.passanger2, c.passanger3, c.passanger4, c.passanger5, c.passanger6 })
            Walker("Untagged", p).enabled = false;
        foreach (var p in new[] { c.pCube4, c.pCube5, c.pCube6 }) { p.transform.parent = c.finalDes.transform; p.SetActive(true); }
        Host.Frame();
        return c;
    }

    /// <summary>
    /// Sends OnTriggerEnter once per zone, in order, each time with a fresh collider named after
    /// the zone.
    /// </summary>
    static void Enter(Component car, params string[] zones)
    {
        foreach (var z in zones) car.SendMessage("OnTriggerEnter", Make<BoxCollider>(z));
    }

    /// <summary>
    /// True when the gas image and the tilt controls match on and the rigidbody is kinematic
    /// exactly when on is false, so Driving(c, false) means parked.
    /// </summary>
    static bool Driving(CarLoading c, bool on) => c.gas.GetComponent<Image>().enabled == on && c.cartiltControlls.activeSelf == on && c.GetComponent<Rigidbody>().isKinematic != on;

    [Fact]
    public void DropOffsThenPickups()
    {
        var d = MainCamera();
        var c = Car();
        var p = c.passanger4.transform;
        // Moves pCube1 to x 5, so the next check can see that the car snapped to it on parking.
        c.pCube1.transform.position = new Vector3(5, 0, 0);
        Enter(c, "Parking");
        Assert.True(Driving(c, false) && c.transform.position.x == 5 && c.passanger1.GetComponent<CharterScript>().enabled);
        // At 3.4 s passenger 1 is still walking and the car is still parked. By 3.6 s control has
        // returned and pCube4 is gone.
        Host.Run(3.4f);
        Assert.True(Driving(c, false) && c.passanger1.GetComponent<Animation>().IsPlaying("walk"));
        Host.Run(0.2f);
        Assert.True(Driving(c, true) && !c.pCube4.activeInHierarchy);
        // Two more drop-offs in a row leave pCube6 shown and no success yet.
        Enter(c, "Parking2", "Parking3");
        Host.Run(3.6f);
        Assert.True(c.pCube6.activeInHierarchy && !d.success.activeSelf);
        // Parking4 sends passenger 4 along its path. Half a second in, it stands at (0,0,1) facing
        // forward; after another 3.1 s it has reached point b at (2,0,2) facing +x.
        Enter(c, "Parking4");
        Host.Run(0.5f);
        Assert.True(p.position == new Vector3(0, 0, 1) && p.forward == Vector3.forward);
        Host.Run(3.1f);
        Assert.True(Driving(c, true) && p.position == new Vector3(2, 0, 2) && p.forward == new Vector3(1, 0, 0));
        // The last two parkings bring up success within 4.1 s.
        Enter(c, "Parking5", "Parking6");
        Host.Run(4.1f);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void BusStops()
    {
        var d = MainCamera();
        var c = Car();
        // Each bus stop parks the car for about 3.6 s. After the first stop the counter is 2, and
        // the third stop leaves it at 2 with passenger 5 idle.
        Enter(c, "busParking");
        Host.Run(3.6f);
        Assert.True(c.passangerCounter == 2 && Driving(c, true));
        Enter(c, "busParking2");
        Host.Run(3.6f);
        Enter(c, "busParking3");
        Host.Run(3.6f);
        Assert.True(c.passangerCounter == 2 && c.passanger5.GetComponent<Animation>().IsPlaying("idle"));
        Enter(c, "busParking4");
        Host.Run(4.1f);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void HeightSwapsEndAndWater()
    {
        var d = MainCamera();
        var c = Car();
        var cam = c.carCam.GetComponent<RCCCarCamera>();
        // The height cubes alternate: each sets the camera height (1, then 2) and enables the
        // other cube.
        Enter(c, "heightCube");
        Assert.True(cam.height == 1 && c.heightcube2.activeSelf);
        Enter(c, "heightCube2");
        Assert.True(cam.height == 2 && c.heightcube1.activeSelf);
        c.Car1.SetActive(true);
        // Destination cubes hand the camera and the dialogs to the next vehicle: des1Cube to Car2,
        // and des3Cube to finalTruck at height 7.5.
        Enter(c, "des1Cube");
        Assert.True(c.Car2.activeSelf && !c.Car1.activeSelf && cam.playerCar == c.Car2.transform && d.car == c.Car2);
        Enter(c, "des3Cube");
        Assert.True(c.finalTruck.activeSelf && !c.Car2.activeSelf && cam.playerCar == c.finalTruck.transform && d.car == c.finalTruck && cam.height == 7.5f);
        // des5Cube succeeds and bridgeWater fails, and both dialogs are active after 0.6 s.
        Enter(c, "des5Cube", "bridgeWater");
        Host.Run(0.6f);
        Assert.True(d.success.activeSelf && d.failed.activeSelf);
    }

    /// <summary>
    /// Adds a pause collider for the script to disable, wires the bus with a rigidbody and radar,
    /// gives it eleven empty children and runs one frame.
    /// </summary>
    static heicalcollision Bus()
    {
        Make<BoxCollider>("pause").tag = "pause";
        var h = Wire(Make<heicalcollision>("bus"));
        h.gameObject.AddComponent<Rigidbody>();
        h.gameObject.AddComponent<RadarSystem>();
        for (int i = 0; i < 11; i++) new GameObject().transform.parent = h.transform;
        Host.Frame();
        return h;
    }

    /// <summary>
    /// Sends a collision carrying the walker's collider, then returns the walker for further
    /// checks.
    /// </summary>
    static CharterScript Hit(Component car, CharterScript o)
    {
        car.SendMessage("OnCollisionEnter", new Collision(o.GetComponent<BoxCollider>()));
        return o;
    }

    [Fact]
    public void TrafficThenLives()
    {
        var d = MainCamera();
        var h = Bus();
        // Two life icons and a life count of 2, where each wall hit is expected to hide one icon.
        var life = h.playerLife = new[] { new GameObject(), new GameObject() };
        h.lifeCount = 2;
        h.carcontrol.SetActive(true);
        // A traffic car with its tag field set to 1 and listed in traficCars.
        var w = Walker("cars");
        w.tag = 1;
        h.traficCars = new[] { w.gameObject };
        // Hitting traffic costs no life; it copies the tag value 1 to the bus and stops the car
        // for about three seconds.
        Hit(h, w);
        Assert.True(h.tag == 1 && life[1].activeSelf && !w.enabled);
        Host.Run(3.1f);
        Assert.True(w.enabled);
        // Ground then wall: only the wall costs a life, hiding life[1].
        Hit(h, Walker("ground"));
        Hit(h, Walker("wall"));
        Assert.True(life[0].activeSelf && h.carcontrol.activeSelf && !life[1].activeSelf);
        // Losing the last life hides life[0] and the car controls and disables the pause collider.
        // The failed dialog appears between 3.9 and 4.1 s later.
        Hit(h, Walker("wall"));
        Assert.False(life[0].activeSelf || h.carcontrol.activeSelf || GameObject.Find("pause").GetComponent<BoxCollider>().enabled);
        Host.Run(3.9f);
        Assert.False(d.failed.activeSelf);
        Host.Run(0.2f);
        Assert.True(d.failed.activeSelf);
    }

    [Fact]
    public void CivilianHit()
    {
        var d = MainCamera();
        var h = Bus();
        // Hitting a civilian plays the death clip, sets the failure text and disables the walker;
        // the failed dialog shows within 4.1 s.
        var man = Hit(h, Walker("civilian"));
        Assert.True(man.GetComponent<Animation>().IsPlaying("death") && h.levelFailText.text == "You have killed a Civilian");
        Assert.False(man.enabled);
        Host.Run(4.1f);
        Assert.True(d.failed.activeSelf);
    }
}
