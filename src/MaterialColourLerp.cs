using UnityEngine;

/// <summary>
/// Shows the scanner's cooldown: ChangeColour turns the material to the busy colour at once and
/// fades it back to the ready colour over the given seconds.
/// Scene: on the scanner object that has the Renderer (e.g. a MeshRenderer); wire it as
/// scannerColour on each scanner. busyColour and readyColour can be set.
/// </summary>
public class MaterialColourLerp : MonoBehaviour {

    public Color busyColour = Color.red;
    public Color readyColour = Color.green;

    private float startTime;
    private float readyTime;
    private bool lerping;

    public void ChangeColour (float seconds) {
        startTime = Time.time;
        readyTime = Time.time + seconds;
        lerping = true;
        renderer.material.color = busyColour;
    }

    void Update () {
        if (lerping) {
            float t = Time.time >= readyTime ? 1f : (Time.time - startTime) / (readyTime - startTime);
            renderer.material.color = new Color(Mathf.Lerp(busyColour.r, readyColour.r, t), Mathf.Lerp(busyColour.g, readyColour.g, t), Mathf.Lerp(busyColour.b, readyColour.b, t), 1f);
            if (t >= 1f) {
                lerping = false;
            }
        }
    }
}
