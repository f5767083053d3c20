/*
 * Turns a percentage of interaction time into an angle in degrees that sweeps across an
 * AngleRange. The angle rises on left walls and falls on right walls. SetupValuesForNewInteraction
 * must be called first, to store the wall and range and compute the degrees per percent.
 */
using UnityEngine;
public class InteractionVectorCalculator{
    private Wall wallOfInteraction;
    private AngleRange angleRange;
    private float vectorAngle;
    private float vectorAngleOnePercentStep;

    public void SetupValuesForNewInteraction(Wall _wallOfInteraction, AngleRange _angleRange)
    {
        wallOfInteraction = _wallOfInteraction;
        angleRange = _angleRange;
        vectorAngleOnePercentStep = CalculateVectorAngleStep();
    }

    private float CalculateVectorAngleStep()
    {
        float fullAngleOfCenter; 
        if (wallOfInteraction.WallSide == WallSide.RightWall)
        {
            // Right walls sweep down from MinimumAngle, so the span is MinimumAngle minus
            // MaximumAngle. Left walls wrap through 0, so 300 to 60 spans 120.
            fullAngleOfCenter = angleRange.MinimumAngle - angleRange.MaximumAngle;
        }                      
        else
        {
            fullAngleOfCenter = 360 - angleRange.MinimumAngle + angleRange.MaximumAngle;
        }
        return fullAngleOfCenter / 100;
    }
    public float GetAngleRelativeToGivenTimeStep(float _percentageTimeStep)
    {
        if (wallOfInteraction.WallSide == WallSide.LeftWall)
        { 
            float calculatedAngle = angleRange.MinimumAngle + vectorAngleOnePercentStep * _percentageTimeStep;
            // With 300 and 1.2 degrees per percent, 75 percent gives 390, which folds to 30. Only
            // one full turn is removed.
            if (calculatedAngle > 360)
            {
                calculatedAngle = calculatedAngle - 360;
            }
            return calculatedAngle;
        }

        float angle = angleRange.MinimumAngle - vectorAngleOnePercentStep * _percentageTimeStep;
        if (angle < 0f)
        {
            angle = angle + 360f;
        }
        return angle;
        
    }
}
