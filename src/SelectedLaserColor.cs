/*
 * Highlights a laser icon while Shooting.currentLaserName equals this component's laserColor,
 * polling the static name every frame and swapping the Image between a fully opaque and a
 * 0.4-alpha copy of its starting color.
 */
using UnityEngine.UI;
using UnityEngine;

public class SelectedLaserColor : MonoBehaviour
{
    /// <summary>
    /// This first read can happen before Shooting.Start sets the name, so Update reads it again
    /// each frame.
    /// </summary>
    string currentLaser = Shooting.currentLaserName;
    public string laserColor;
    Image laserImage;
    Color inActiveImageAlphaColor;
    Color activeImageAlphaColor;

    float maxAlphaColor = 1f;
    float minAlphaColor = 0.4f;

    void Start()
    {
        laserImage = GetComponent<Image>();
        inActiveImageAlphaColor = new Color(laserImage.color.r, laserImage.color.g, laserImage.color.b, minAlphaColor);
        activeImageAlphaColor = new Color(laserImage.color.r, laserImage.color.g, laserImage.color.b, maxAlphaColor);
    }

    // Update is called once per frame
    void Update()
    {
        currentLaser = Shooting.currentLaserName;
        /* If lasercolor is equal to selected laser, highlight icon */
        if (currentLaser == laserColor)
        {
            laserImage.color = activeImageAlphaColor;
        } else
        {
            laserImage.color = inActiveImageAlphaColor;
        }
    }
}
