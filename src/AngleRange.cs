/// <summary>
/// Holds a lower and an upper angle bound in degrees, set in constructor order.
/// </summary>
public struct AngleRange
{
    public float MinimumAngle;
    public float MaximumAngle;

    public AngleRange(float _minimumAngle, float _maximumAngle)
    {
        MinimumAngle = _minimumAngle;
        MaximumAngle = _maximumAngle;
    }
}
