/*
 * Copies a rectangle of the current render target into a new RGB texture without mipmaps, placing
 * the copy at the given offset.
 */
using UnityEngine;
using System.Collections;

public class FreeScreenNoiseTexture : MonoBehaviour {

    IEnumerator RenderCoRoutine() {
        yield return new WaitForEndOfFrame();
    }

    Texture Capture(Rect captureZone, int destX, int destY) {
        // The texture is enlarged by the offset so the copied block fits, e.g. a 256×128 zone at
        // destX 10 needs a texture 266 pixels wide.
        Texture2D image = new Texture2D(Mathf.RoundToInt(captureZone.width) + destX, Mathf.RoundToInt(captureZone.height) + destY, TextureFormat.RGB24, false);

        image.ReadPixels(captureZone, destX, destY, false);
        image.Apply();

        return image;
    }
}
