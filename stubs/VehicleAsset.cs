// Stand-in for the vehicle asset the game drives its cars with (the car camera and its per-car
// settings, the radar, the car controller and its wheel rotation). The asset's driving physics is
// not rebuilt: these keep the values the game's scripts set and take the messages they send.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
    public Transform playerCar;
    public Rigidbody playerRigid;
    public float distance = 6;
    public float height = 2;
}

public class RCCCarCameraConfig : MonoBehaviour
{
    public float distance = 6;
    public float height = 2;
}

public class RadarSystem : MonoBehaviour { }

public class Rotation : MonoBehaviour { }

public class CarController : MonoBehaviour
{
    public bool braking;

    /// <summary>Back to the default driving state, brakes released.</summary>
    public void Default() => braking = false;

    void ApplyBreaks() => braking = true;
}
