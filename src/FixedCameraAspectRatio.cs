/*
 * Fits the camera's viewport to a fixed aspect, 16:10 or 16:9, by adding bars. A window narrower
 * than the target gets bars top and bottom; a wider one gets bars at the sides. Awake picks the
 * aspect from wide, and either switch method can be called later to change it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class FixedCameraAspectRatio : MonoBehaviour {
    public float scaleHeight;
    public bool wide;

    void Awake() {
        if (!wide) {
            SwitchTo169();
        }
        else{
            SwitchToWide();
        }
    }

    public void SwitchToWide() {
        float targetAspect = 1.6f;
        float windowAspect = (float)Screen.width / (float)Screen.height;
        // scaleHeight is the window aspect as a fraction of the target, e.g. 1920×1080 gives
        // 1.7778 / 1.6 = 1.111.
        scaleHeight = windowAspect / targetAspect;
        Camera camera = gameObject.GetComponent<Camera>();

        if (scaleHeight < 1.0f) {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleHeight;
            rect.x = 0;
            rect.y = (1.0f - scaleHeight) / 2.0f;
            camera.rect = rect;
        }
        else {
            // A window wider than the target gets a viewport width of 1 / 1.111 = 0.9, centred at
            // x = 0.05, at full height.
            float scalewidth = 1.0f / scaleHeight;
            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
    }

    public void SwitchTo169() {
        float targetAspect = 1.7777778f;
        float windowAspect = (float)Screen.width / (float)Screen.height;
        // For example, 1280×1024 gives 1.25 / 1.7778 = 0.703.
        scaleHeight = windowAspect / targetAspect;        
        Camera camera = gameObject.GetComponent<Camera>();

        if (scaleHeight < 1.0f) {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleHeight;
            rect.x = 0;
            // A window narrower than the target gets height 0.703, centred at y = (1 − 0.703) / 2
            // ≈ 0.148.
            rect.y = (1.0f - scaleHeight) / 2.0f;
            camera.rect = rect;
        }
        else {
            float scalewidth = 1.0f / scaleHeight;
            Rect rect = camera.rect;
            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
    }
}
