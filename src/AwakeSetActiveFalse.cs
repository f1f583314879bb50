using UnityEngine;

/// <summary>
/// Hides the assigned panel on load, so it starts hidden whatever its state in the scene.
/// </summary>
public class AwakeSetActiveFalse : MonoBehaviour
{
    public GameObject panel;

    void Awake()
    {
        // Awake runs before any Start, so the panel is already hidden when other scripts start.
        panel.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
