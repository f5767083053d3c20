/*
 * Measures progress through a fixed 0.6-second interaction as a percentage. StartInteractionTimer
 * sets the start. UpdateTimer then runs each frame and refreshes the percentage that
 * GetInteractionTimeStepInPercentage returns.
 */
using UnityEngine;
public class InteractionTimer : BaseNonMonoBehaviourObject
{
    private InteractionTimerStatus interactionTimerStatus;
    private float interactionDuration = 0.6f;
    private float interactionTimeStepInPercentage;
    private float interactionCurrentFrameTime;
    private float InteractionLastFrameTime;
    private float interactionStartTime;
    private float interactionFinishTime;

    public void UpdateTimer()
    {
        UpdateCurrentTime();
        CountTimeStepInPercentage();
    }
    public float GetInteractionTimeStepInPercentage()
    {
        return interactionTimeStepInPercentage;
    }

    public bool CheckIfInteractionTimeFinished()
    {
        // The check is strict, so it turns true only after the full 0.6 seconds.
        if (Time.time > interactionFinishTime)
        {
            return true;
        }
        return false;
    }
    public void StartInteractionTimer()
    {
        interactionStartTime = Time.time;
        interactionFinishTime = interactionStartTime + interactionDuration;
    }

    private void CountTimeStepInPercentage()
    {
        // 0.3 seconds in gives 50. The value is not clamped and goes past 100 after the end.
        interactionTimeStepInPercentage = interactionCurrentFrameTime * 100 / interactionDuration;
    }

    private void UpdateCurrentTime()
    {
        interactionCurrentFrameTime = Time.time - interactionStartTime;
    }
}
