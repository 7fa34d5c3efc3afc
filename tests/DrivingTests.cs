/*
 * Drives the walking and driving level scripts through their physics callbacks and timers. Each
 * test builds the script's object with Make and Wire, steps time with Host.Frame or Host.Run, and
 * delivers collisions and triggers by SendMessage. It then checks cash in PlayerPrefs, the dialogs
 * on the main camera object and which objects are shown. Delays are pinned by running to just
 * short of a threshold, asserting nothing happened yet, then running a little past it. The pizza
 * shop test also reloads a level through Host.OnLoad to see which values survive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The walking and driving levels.</summary>
public class DrivingTests : Scene
{
    /// <summary>
    /// Returned as Collider so it can go straight into OnTriggerEnter or into a
    /// ControllerColliderHit; the name and coordinates go to Make unchanged.
    /// </summary>
    static Collider Box(string name, float x = 0, float y = 0, float z = 0) => Make<BoxCollider>(name, x, y, z);
    /// <summary>
    /// Calls the named callback on the component's object, as the engine does for physics events,
    /// with the hit or collider as its only argument.
    /// </summary>
    static void Hit(Component c, string m, object arg) => c.SendMessage(m, arg);

    [Fact]
    public void DestinationPaysOnceAndFailObjectFails()
    {
        var d = MainCamera();
        var c = Wire(Make<CollisionDetection>("player"));
        c.playerCube.SetActive(true);
        c.controls.SetActive(true);
        PlayerPrefs.SetInt("myCash", 40);
        Host.Frame();
        var goal = new ControllerColliderHit(Box("destination"));
        Hit(c, "OnControllerColliderHit", goal);
        // The second hit on the same destination must not pay again: 40 plus one reward of 100 is
        // 140, not 240.
        Hit(c, "OnControllerColliderHit", goal);
        Assert.Equal(140, PlayerPrefs.GetInt("myCash"));
        Assert.Equal("140", c.tmCash.text);
        // Reaching the destination shows success and stops time, while the failed panel stays
        // hidden.
        Assert.True(d.success.activeSelf && Time.timeScale == 0);
        Assert.False(c.controls.activeSelf || c.playerCube.activeSelf || d.failed.activeSelf);
        var bad = Box("rock");
        // The tag, not the name, marks this box as a failure, and the failed panel shows even
        // after success.
        bad.tag = "fail";
        Hit(c, "OnControllerColliderHit", new ControllerColliderHit(bad));
        Assert.True(d.failed.activeSelf);
    }

    [Fact]
    public void TruckDeliveryFreezesAndSucceedsAfterTwoSeconds()
    {
        var d = MainCamera();
        var t = Wire(Make<Level2>("truck"));
        var body = t.gameObject.AddComponent<Rigidbody>();
        Host.Frame();
        Assert.True(t.rpm.activeSelf);
        var cube = Box("truckDesCube");
        // Entering the delivery cube at once freezes the truck body, hides the cube and the rpm
        // gauge, and turns off the gas and left images.
        Hit(t, "OnTriggerEnter", cube);
        Assert.True(body.isKinematic);
        Assert.False(cube.gameObject.activeSelf || t.rpm.activeSelf || t.gas.GetComponent<Image>().enabled || t.left.GetComponent<Image>().enabled);
        // 1.96 s falls short of the two-second delay and 1.96 + 0.06 = 2.02 passes it, so success
        // appears at about two seconds.
        Host.Run(1.96f);
        Assert.False(d.success.activeSelf);
        Host.Run(0.06f);
        Assert.True(d.success.activeSelf);
    }

    [Fact]
    public void CarOverParkingSnapsOnce()
    {
        var car = Wire(Make<Detection>("car", 0, 5, 0));
        var body = car.gameObject.AddComponent<Rigidbody>();
        // The snap target: the car should take its x, its z and its yaw from this object.
        car.parkingRef.transform.position = new Vector3(3, 9, 4);
        car.parkingRef.transform.rotation = Quaternion.Euler(0, 90, 0);
        // With only Ground under it, the car is neither frozen nor shown the parking panel.
        Box("Ground", 0, 0, 0);
        Host.Frame();
        Assert.False(body.isKinematic || car.parking.activeSelf);
        // Placed at (0, 1, 0) and 20 wide, this box lies under the car at x = z = 0.
        Box("Parking", 0, 1, 0).transform.localScale = new Vector3(20, 1, 20);
        Host.Frame();
        Assert.True(body.isKinematic && car.parking.activeSelf);
        // x and z come from parkingRef (3 and 4), while y stays the car's own 5 instead of the
        // reference's 9; the yaw of 90 is copied too.
        Assert.Equal(new Vector3(3, 5, 4), car.transform.position);
        Assert.Equal(90, car.transform.eulerAngles.y, 3);
        body.isKinematic = false;
        // Moving the reference to z = 6 and unfreezing the body must not snap the car again: it
        // stays at z = 4 and unfrozen.
        car.parkingRef.transform.position = new Vector3(3, 9, 6);
        Host.Frame();
        Assert.Equal(new Vector3(3, 5, 4), car.transform.position);
        Assert.False(body.isKinematic);
    }

    static checklistSelect Shop()
    {
        var s = Wire(Make<checklistSelect>("shop"));
        // Three pizza boxes at x 10, 20 and 30, tagged pizza1 to pizza3, and a cash counter at x
        // 40; the taps below aim at these x values.
        foreach (int i in new[] { 1, 2, 3 }) Box("p" + i, 10 * i, 0, 5).tag = "pizza" + i;
        Box("counter", 40, 0, 5).tag = "gotocashcounter";
        return s;
    }

    [Fact]
    public void PizzaShopCountsSizesAndFreesTheSedan()
    {
        // Every level load rebuilds the shop, so LoadLevel(4) below lands in a fresh one.
        Host.OnLoad = _ => Shop();
        var s = Shop();
        // Frozen up front so that the release after the counter tap can be seen.
        s.carsedan.GetComponent<Rigidbody>().isKinematic = true;
        Host.Frame();
        // No cash is set in this test, yet the first frame shows 500, both stored and in cbalance.
        Assert.Equal(500, PlayerPrefs.GetInt("myCash"));
        Assert.Equal("500", s.cbalance.text);
        // One tap on pizza1, two on pizza2 and one on pizza3; each tap adds one to the static
        // count for its size.
        Tap(10); Tap(20); Tap(20); Tap(30);
        Assert.Equal((1, 2, 1), (checklistSelect.countsmallpiza, checklistSelect.countMediumpiza, checklistSelect.countlargepiza));
        Tap(40);
        Assert.True(s.carsedan.activeSelf && s.cameracar.activeSelf && s.canvas.activeSelf);
        // The sedan is still frozen at 0.96 s and free by 1.02 s, so it is released about one
        // second after the counter tap.
        Host.Run(0.96f);
        Assert.True(s.carsedan.GetComponent<Rigidbody>().isKinematic);
        Host.Run(0.06f);
        Assert.False(s.carsedan.GetComponent<Rigidbody>().isKinematic);
        PlayerPrefs.SetInt("myCash", 320);
        PlayerPrefs.SetInt("expns", 7);
        // After the reload, myCash keeps 320 while expns and the static medium count are back to
        // 0.
        Application.LoadLevel(4);
        Host.Frame();
        Host.Frame();
        Assert.Equal((320, 0, 0), (PlayerPrefs.GetInt("myCash"), PlayerPrefs.GetInt("expns"), checklistSelect.countMediumpiza));
    }

    [Fact]
    public void PlayerBoardsCarAndDeliverySucceeds()
    {
        var d = MainCamera();
        var p = Wire(Make<maincharacter>("player"));
        // Added so the test can ask which clip is playing.
        var anim = p.gameObject.AddComponent<Animation>();
        p.character.SetActive(true);
        p.joystick.SetActive(true);
        // Off at the start, so that boarding can be seen turning it on.
        p.gas.GetComponent<Image>().enabled = false;
        Host.Frame();
        var car = Box("Cubecollidecar");
        Hit(p, "OnTriggerEnter", car);
        // Boarding sets the static count to 1 and swaps the walking character and joystick for the
        // seated driver, car camera and car controls; the car's trigger collider is disabled.
        Assert.Equal(1, maincharacter.count);
        Assert.True(p.canvas.activeSelf && p.carcamera.activeSelf && p.charactersit.activeSelf && p.rpm.activeSelf && p.carcontrol.activeSelf && p.gas.GetComponent<Image>().enabled);
        Assert.False(car.enabled || p.character.activeSelf || p.joystick.activeSelf);
        // The delivery parking spot brings out the pizza lady, playing idle.
        Hit(p, "OnTriggerEnter", Box("Parkingpizadelivery2"));
        Assert.True(p.pizzalady.activeSelf && anim.IsPlaying("idle"));
        // Success is still hidden at 10.16 s and is shown, with time stopped, by 10.22 s.
        Host.Run(10.16f);
        Assert.False(d.success.activeSelf);
        Host.Run(0.06f);
        Assert.True(d.success.activeSelf && Time.timeScale == 0);
    }

    [Fact]
    public void PizzaBoySwapsBoxThenRemovesItself()
    {
        var b = Wire(Make<pizzaboy1>("boy"));
        var anim = b.animationBaba.AddComponent<Animation>();
        b.pizzaboyBox.SetActive(true);
        // The box swap happens between 10.7 and 10.76 s.
        Host.Run(10.7f);
        Assert.True(b.pizzaboyBox.activeSelf);
        Host.Run(0.06f);
        Assert.True(b.pizza.activeSelf && anim.IsPlaying("idlebaba"));
        Assert.False(b.pizzaboyBox.activeSelf);
        // At 10.76 + 10.64 = 21.4 s the boy is still there; by 21.46 s he is destroyed, which is
        // about 10.7 s after the swap.
        Host.Run(10.64f);
        Assert.True(b.gameObject);
        Host.Run(0.06f);
        Assert.False(b.gameObject);
    }
}
