/*
 * Turns a wall's step and height into a band of launch angles in degrees.
 * GetAngleRangeForGivenWallParameters copies the wall's values into fields, then CountAlphaAngle
 * and GenerateAngleRange must run in that order, because the second reads the alphaAngle that the
 * first writes. Each call overwrites every field, so the result depends only on the wall passed
 * in.
 */
using UnityEngine;
    public class AngleRangeCalculator {
        private WallType wallType;
        private int angleStepValue;
        private int wallHeight;
        private float alphaAngle;
        /// <summary>
        /// Margin in degrees that GenerateAngleRange adds to or takes from each bound.
        /// </summary>
        private float emptyRange = 5f ;
        private AngleRange operativeAngleRange;

        public AngleRange GetAngleRangeForGivenWallParameters(Wall _wall)
        {
            wallType = _wall.WallType;
            angleStepValue = _wall.AngleStepValue;
            // Height in world units is the wall's block count times the base height of each block,
            // for example 3 × 4 = 12.
            wallHeight = _wall.ConstructionParameters.YSize * _wall.ConstructionParameters.WallBaseHeight;

            CountAlphaAngle();
            GenerateAngleRange();

            return operativeAngleRange;
        }

        private void CountAlphaAngle()
        {
            float sinAlpha;
            
            float geometricSideA = Mathf.Pow(angleStepValue, 2);
            float geometricSideB = Mathf.Pow(wallHeight, 2);
            // sin²α = h²/(s²+h²) makes α the angle whose tangent is wallHeight/angleStepValue. A
            // step of 12 and a height of 12 give 0.5, so α = 45°. If both are zero, the division
            // gives NaN.
            float sinValueSquared = geometricSideB / (geometricSideA + geometricSideB);

            sinAlpha = Mathf.Sqrt(sinValueSquared);
            alphaAngle = Mathf.Asin(sinAlpha) * Mathf.Rad2Deg;

            Debug.Log("AlphaAngle Equals " + alphaAngle);
        }

        private void GenerateAngleRange()
        {
            float maximumAngle;
            float minimumAngle;

            switch (wallType)
            {
                // With α = 45 the cases give: LeftIn 40 to 230, LeftOut 130 to 320, RightIn 140 to
                // 310 and RightOut 50 to 220. The straight wall types ignore α.
                case WallType.LeftIn:
                    minimumAngle = alphaAngle - emptyRange;
                    maximumAngle = 360 - (180 - alphaAngle) + emptyRange;
                    break;

                case WallType.LeftOut:
                    minimumAngle = 180 - alphaAngle - emptyRange;
                    maximumAngle = 360 - alphaAngle + emptyRange;
                    break;

                case WallType.LeftStraight:
                    minimumAngle = 90 - emptyRange;
                    maximumAngle = 270 + emptyRange;
                break;

                case WallType.RightIn:
                    minimumAngle = 180 - alphaAngle + emptyRange;
                    maximumAngle = 180 + (180 - alphaAngle) - emptyRange;
                    break;

                case WallType.RightOut:
                    maximumAngle = 180 + alphaAngle - emptyRange;
                    minimumAngle = 180 - (180 - alphaAngle) + emptyRange;
                    break;

                case WallType.RightStraight:
                    maximumAngle = 270 - emptyRange;
                    minimumAngle = 90 + emptyRange;
                    break;

                // An unknown wall type yields a 0-to-0 range instead of throwing.
                default:
                    maximumAngle = 0;
                    minimumAngle = 0;
                    Debug.Log("WallType Not Recognized ");
                    break;
            }

            operativeAngleRange = new AngleRange(maximumAngle, minimumAngle);
            Debug.Log("Angle Range Equals " + operativeAngleRange.MinimumAngle + " to " + operativeAngleRange.MaximumAngle);
        }

    }
