/*
 * The per-frame timer step that MainStateMachine subscribes between the player and the camera.
 * The game's timers (CycleTimer, InteractionTimer) are updated by their owners, so it holds none.
 */
using UnityEngine;

public class TimingManager : BaseNonMonoBehaviourObject
{
    public void ProcessTimers()
    {
    }
}
