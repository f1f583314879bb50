using UnityEngine;

/// <summary>
/// Quits the application when the CnControls "ExitGameButton" is pressed.
/// </summary>
public class ExitGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (CnControls.CnInputManager.GetButtonDown("ExitGameButton"))
        {
            // Application.Quit has no effect in the editor.
            Application.Quit();
        }
    }
}
