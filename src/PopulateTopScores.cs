using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the saved best score to a label when the scene starts.
/// </summary>
public class PopulateTopScores : MonoBehaviour
{
    public Text topScore;

    // Start is called before the first frame update
    void Start()
    {
        PopulateList();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /**
     * Setting topScore.text as best score, (for now)
     */
    void PopulateList()
    {
        // GetInt returns 0 when "top1" is missing, so this works before any game has ended.
        topScore.text = "Best score: "+ PlayerPrefs.GetInt("top1").ToString();
    }
}
