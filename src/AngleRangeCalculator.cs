using UnityEngine;
    public class AngleRangeCalculator {
        private WallType wallType;
        private int angleStepValue;
        private int wallHeight;
        private float alphaAngle;
        private float emptyRange = 5f ;
        private AngleRange operativeAngleRange;

        public AngleRange GetAngleRangeForGivenWallParameters(Wall _wall)
        {
            wallType = _wall.WallType;
            angleStepValue = _wall.AngleStepValue;
            wallHeight = _wall.ConstructionParameters.YSize * _wall.ConstructionParameters.WallBaseHeight;

            CountAlphaAngle();
            GenerateAngleRange();

            return operativeAngleRange;
        }

        private void CountAlphaAngle()
        {
            float sinAlhpa;
            
            float geometricSideA = Mathf.Pow(angleStepValue, 2);
            float geometricSideB = Mathf.Pow(wallHeight, 2);
            float sinValueSquared = geometricSideB / (geometricSideA + geometricSideB);

            sinAlhpa = Mathf.Sqrt(sinValueSquared);
            alphaAngle = Mathf.Asin(sinAlhpa) * Mathf.Rad2Deg;

            Debug.Log("AlphaAngle Equals " + alphaAngle);
        }

        private void GenerateAngleRange()
        {
            float maximumAngle;
            float minimulAngle;

            switch (wallType)
            {
                case WallType.LeftIn:
                    minimulAngle = alphaAngle - emptyRange;
                    maximumAngle = 360 - (180 - alphaAngle) + emptyRange;
                    break;

                case WallType.LeftOut:
                    minimulAngle = 180 - alphaAngle - emptyRange;
                    maximumAngle = 360 - alphaAngle + emptyRange;
                    break;

                case WallType.LeftStraight:
                    minimulAngle = 90 - emptyRange;
                    maximumAngle = 270 + emptyRange;
                break;

                case WallType.RightIn:
                    minimulAngle = 180 - alphaAngle + emptyRange;
                    maximumAngle = 180 + (180 - alphaAngle) - emptyRange;
                    break;

                case WallType.RightOut:
                    maximumAngle = 180 + alphaAngle - emptyRange;
                    minimulAngle = 180 - (180 - alphaAngle) + emptyRange;
                    break;

                case WallType.RightStraight:
                    maximumAngle = 270 - emptyRange;
                    minimulAngle = 90 + emptyRange;
                    break;

                default:
                    maximumAngle = 0;
                    minimulAngle = 0;
                    Debug.Log("WallType Not Recognized ");
                    break;
            }

            operativeAngleRange = new AngleRange(maximumAngle, minimulAngle);
            Debug.Log("Angle Range Equals " + operativeAngleRange.MinimumAngle + " to " + operativeAngleRange.MaximumAngle);
        }

    }
