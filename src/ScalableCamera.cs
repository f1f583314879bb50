using UnityEngine;

/// <summary>
/// Sets the orthographic size so a 960x540 design fits the device at 30 pixels per unit.
/// </summary>
public class ScalableCamera : MonoBehaviour
{
    public int PIXELS_TO_UNITS = 30;

    // Start is called before the first frame update
    void Start()
    {
        // HD - 16:9 Aspect Ratio
        float width = 960f;
        float height = 540f;

        // 960/540 = 1.78, the 16:9 target.
        float desiredScreenRatio = width / height;
        float currentScreenRatio = (float)Screen.width / (float)Screen.height;

        // current device screen is wider than the target 16:9 Aspect Ratio
        if (currentScreenRatio >= desiredScreenRatio)
        {
            // At screens of 16:9 or wider the size is fixed: 540/4/30 = 4.5 units.
            Camera.main.orthographicSize = (height / 4f) / PIXELS_TO_UNITS;
        }
        else
        {
            // Our camera is wider than the current device screen, so the camera's orthographic size is scaled.
            float widthRatio = desiredScreenRatio / currentScreenRatio;
            Camera.main.orthographicSize = (height / 4f) / PIXELS_TO_UNITS * widthRatio;
        }
    }
}
