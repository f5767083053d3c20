/*
 * Screen that the state machine shows as the active UI during play mode.
 */
using UnityEngine;

public class PlaygroundUI : UIInstance
{
    public void UpdateScore(float height)
    {
    }

}
