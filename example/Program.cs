// The start: does the engine's part for a short run of the game. It builds the main menu scene
// and taps "play"; the load reaches a passenger level, built here with blank placeholders for the
// scene's art, where it taps start and drives the car through the stops, sending the trigger
// messages the physics engine would, and prints what the game's scripts did.
using System;
using UnityEngine;

static class Program
{
    static CarLoading car;
    static GameDialogs dialogs;
    static TimeController hud;

    static void Main()
    {
        // The menu sits at build index 1, so that its play tap reaches the level at 2, whose timer
        // runs 500 s.
        Host.Reset(1);
        Host.OnLoad = index => BuildLevel();
        Host.Fill(Camera("Main Camera").gameObject.AddComponent<mainmenu>());
        Button("play", 0);
        Host.Frame();
        Console.WriteLine("Main menu, scene " + Application.loadedLevel + ": tap \"play\"");
        Host.Tap(0, 0);
        Host.Frame();
        Console.WriteLine("Scene " + Application.loadedLevel + " loaded: the passenger level");

        Host.Frame();
        Host.Tap(0, 0);
        Host.Run(0.2f);
        Console.WriteLine("Tap start: timer " + hud.timeTM.text);
        for (int i = 1; i <= 6; i++)
        {
            string stop = i == 1 ? "Parking" : "Parking" + i;
            car.SendMessage("OnTriggerEnter", GameObject.Find(stop).GetComponent<Collider>());
            Host.Run(3.6f);
            Console.WriteLine((i <= 3 ? "Drop-off" : "Pickup") + " at " + stop + ": passenger count "
                + car.passangerCounter + ", timer " + hud.timeTM.text);
            if (i == 3) Console.WriteLine("Three dropped off: the count starts again for the pickup stops");
        }
        Host.Run(0.6f);
        Console.WriteLine("Dialog shown: " + (dialogs.success.activeSelf ? "success" : "none"));
        Console.WriteLine("Saved LevelOpen: " + PlayerPrefs.GetInt("LevelOpen"));
    }

    static Camera Camera(string name)
    {
        var cam = new GameObject(name).AddComponent<Camera>();
        cam.tag = "MainCamera";
        return cam;
    }

    static GameObject Button(string name, float x)
    {
        var button = new GameObject(name);
        button.AddComponent<BoxCollider>();
        button.transform.position = new Vector3(x, 0, 5);
        return button;
    }

    /// <summary>The passenger level: the car, its stops and passengers, the HUD and the start button.</summary>
    static void BuildLevel()
    {
        Camera cam = Camera("Main Camera");
        dialogs = Host.Fill(cam.gameObject.AddComponent<GameDialogs>());
        hud = cam.gameObject.AddComponent<TimeController>();
        hud.enabled = false;
        hud.cam = cam;
        Host.Fill(hud);
        Button("pause", 50).tag = "pause";

        var body = new GameObject("car");
        body.AddComponent<Rigidbody>();
        body.AddComponent<RadarSystem>();
        car = body.AddComponent<CarLoading>();
        car.carCam = new GameObject("carCam");
        car.carCam.AddComponent<RCCCarCamera>();
        for (int i = 1; i <= 6; i++)
        {
            GameObject point = new GameObject("pCube" + i), stop = Button(i == 1 ? "Parking" : "Parking" + i, 100 * i);
            if (i > 3)
            {
                var pickups = new GameObject("pickups" + i);
                point.transform.parent = stop.transform.parent = pickups.transform;
                pickups.SetActive(false);
            }
            var path = new GameObject("path" + i).transform;
            new GameObject("door").transform.parent = path;
            var passenger = new GameObject("passanger" + i);
            passenger.AddComponent<Animation>();
            passenger.AddComponent<CharterScript>().path = path;
            passenger.GetComponent<CharterScript>().enabled = false;
            typeof(CarLoading).GetField("pCube" + i).SetValue(car, point);
            typeof(CarLoading).GetField("passanger" + i).SetValue(car, passenger);
        }
        Host.Fill(car);

        var start = Host.Fill(new GameObject("level start").AddComponent<LevelStart>());
        start.LSB = Button("LSB", 0);
        start.cam = cam;
        start.car = body;
    }
}
