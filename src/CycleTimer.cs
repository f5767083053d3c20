/*
 * Repeating six-second clock whose value runs from 0 toward 60 within each cycle.
 */
using UnityEngine;
public class CycleTimer : BaseNonMonoBehaviourObject {
    private float cycleStartTime;
    private float cycleFinishTime;
    private float baseCycleDuration = 6f;
    private float currentCycleTime;

    public void UpdateTimer()
    {
        if (Time.time > cycleFinishTime)
        {
            cycleStartTime = Time.time;
            cycleFinishTime = cycleStartTime + baseCycleDuration;
        }
        // Elapsed time is scaled to 60 units per cycle, so 3 seconds in gives 30.
        currentCycleTime = (Time.time - cycleStartTime) * 60/ baseCycleDuration;
    }

    public float GetCurrentCycleTime()
    {
        return currentCycleTime;
    }
}
