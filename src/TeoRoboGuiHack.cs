using UnityEngine;

/// <summary>
/// The Teo hack: on its level the robo GUI shakes harder and faster on every click, which makes the
/// laser harder to handle. LaserMovement.Awake calls SetTeoHack, so it relies on nothing of its own
/// Awake or Start.
/// Scene: on the laser GameObject (beside LaserMovement); wire roboGUIShake (the robo GUI's
/// RoboGUIShake). The four hack values can be set.
/// </summary>
public class TeoRoboGuiHack : MonoBehaviour {

    public RoboGUIShake roboGUIShake;
    public float lowerLimit = 0.3f;
    public float upperLimit = 0.6f;
    public float speed = 4f;
    public float moveAmount = 6f;

    public void SetTeoHack () {
        roboGUIShake.SetHack(lowerLimit, upperLimit, speed, moveAmount);
    }
}
