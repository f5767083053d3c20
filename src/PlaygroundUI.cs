/*
 * Screen that the state machine shows as the active UI during play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlaygroundUI : UIInstance
{
    public Text Score;

    public void UpdateScore(float height)
    {
        this.Score.text = string.Empty + Mathf.RoundToInt(height);
    }

}
