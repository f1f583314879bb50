using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Counts down 3 s before play, shows "Wave: 1" for the last second, then hides itself.
/// </summary>
public class StartingCounter : MonoBehaviour
{
    public GameObject counterPanel;
    public Text counterText;
    float counter = 3;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Awake()
    {
        // Forced active in Awake so the countdown shows even if the panel was saved inactive.
        counterPanel.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        counter -= Time.deltaTime;
        Counter();
    }

    /* Game start countdown, "Wave: 1" purpose is to align wave ui*/
    public void Counter()
    {
        // "f0" rounds, so 2.6 shows as "3"; values from 1 to 0 show the wave label instead.
        if (counter > 1)
        {
            counterText.text = counter.ToString("f0");
            
        }
        else if (counter >= 0)
        {
            counterText.text = "Wave: 1";
        }
        else
        {
            // Below 0 the panel is hidden, but Update keeps counting down.
            counterPanel.SetActive(false);
        }
    }
}
