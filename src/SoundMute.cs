using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Toggles the background music mute and swaps the button label.
/// </summary>
public class SoundMute : MonoBehaviour
{
    public Button muteButton;
    public AudioSource backgroundAudio;
    public Text soundText;
    public string textMute;
    public string textUnmuted;
    /// <summary>
    /// Starts unmuted, so the label set in the scene must be the "mute" text.
    /// </summary>
    bool isMuted = false;

    // Start is called before the first frame update
    void Start()
    {
        muteButton.onClick.AddListener(MuteSound);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /**
     * Mutes the background sound and changes button text on soundText
     */
    void MuteSound()
    {
       

        if (!isMuted)
        {
            isMuted = true;
            backgroundAudio.mute = true;
            // Muted state shows the text for unmuting, as the label names the next action.
            soundText.text = textUnmuted;
        }
        else
        {
            isMuted = false;
            backgroundAudio.mute = false;
            soundText.text = textMute;
        }
        
    }
}
