/*
 * Checks the angle range computed for each wall type and how the kick angle sweeps across that
 * range. MakeWall resets the scene and builds a wall with step 3 and YSize 1, so every case shares
 * alpha ≈ 53.13 degrees. Straight walls keep 265–95 on the right and 275–85 on the left, and the
 * other types shift both ends by 36.87 degrees.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in keeps its scene, time and ids in static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class WallAngleTests
{
    static Wall MakeWall(WallType type, WallSide side)
    {
        SceneManager.Reset("wall-angle-prefs.txt");
        Wall wall = new GameObject("Wall").AddComponent<Wall>();
        wall.WallType = type;
        wall.WallSide = side;
        // Step 3 over a 4 high wall: sin(alpha) = 0.8, alpha = 53.13 degrees.
        wall.AngleStepValue = 3;
        wall.ConstructionParameters = new ConstructionParameters { YSize = 1 };
        return wall;
    }

    [Theory]
    [InlineData(WallType.RightStraight, 265, 95)]
    [InlineData(WallType.RightIn, 301.87f, 131.87f)]
    [InlineData(WallType.RightOut, 228.13f, 58.13f)]
    [InlineData(WallType.LeftStraight, 275, 85)]
    [InlineData(WallType.LeftIn, 238.13f, 48.13f)]
    [InlineData(WallType.LeftOut, 311.87f, 121.87f)]
    public void AngleRangeFollowsTheWallType(WallType type, float minimum, float maximum)
    {
        // Every case uses RightWall, so only the type changes the result.
        AngleRange range = new AngleRangeCalculator().GetAngleRangeForGivenWallParameters(MakeWall(type, WallSide.RightWall));

        Assert.Equal(minimum, range.MinimumAngle, 0.01f);
        Assert.Equal(maximum, range.MaximumAngle, 0.01f);
    }

    [Theory]
    [InlineData(WallType.RightStraight, WallSide.RightWall, 265, 180, 95)]
    [InlineData(WallType.LeftStraight, WallSide.LeftWall, 275, 360, 85)]
    public void KickAngleSweepsAwayFromTheWall(WallType type, WallSide side, float atStart, float atHalf, float atEnd)
    {
        Wall wall = MakeWall(type, side);
        var calculator = new InteractionVectorCalculator();
        calculator.SetupValuesForNewInteraction(wall, new AngleRangeCalculator().GetAngleRangeForGivenWallParameters(wall));

        // Over steps 0 to 100, the right wall sweeps 265 → 180 → 95. The left wall goes 275 → 360
        // and then wraps to 85.
        Assert.Equal(atStart, calculator.GetAngleRelativeToGivenTimeStep(0), 0.01f);
        Assert.Equal(atHalf, calculator.GetAngleRelativeToGivenTimeStep(50), 0.01f);
        Assert.Equal(atEnd, calculator.GetAngleRelativeToGivenTimeStep(100), 0.01f);
    }
}
