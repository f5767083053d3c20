/*
 * Generates the placement for the next wall on one side from the previous wall on that side. It
 * picks a random height in blocks, a random horizontal step of the upper corner held inside a
 * band, a prefab matching the step size, and finally the position, rotation and top height. Both
 * generate overloads run these steps in the same order, because each step reads fields written by
 * earlier ones: YSize, CornerPositionX and XStepOffset. The one-argument overload uses a preset
 * base wall for the side as the previous wall.
 */
using UnityEngine;


public class WallParametersGenerator : BaseNonMonoBehaviourObject {
    
    ConstructionParameters newWallConstructionParameters;

    ConstructionParameters ParametersOfPreviousWall;

    /// <summary>
    /// Holds the step chosen by the latest RandomizeXCornerPosition, which ChoosePrefab and
    /// CalculateTransformModifications read afterwards.
    /// </summary>
    int XStepOffset;
    /// <summary>
    /// Together with sideXBound, this keeps left corners between -25 and -5 and right corners
    /// between 5 and 25. maximumXStep limits any single step to 5 either way.
    /// </summary>
    int centerboundRange = 5;
    int sideXBound = 25;
    int maximumXStep=5;

    /// <summary>
    /// One YSize unit counts as 4 units of height. WallBaseLength sets the horizontal offset of a
    /// wall's position from its corner, which is half of 20.
    /// </summary>
    int WallBaseHeight=4;
    int WallBaseLength = 20;

    public WallParametersGenerator() {
    }

    public ConstructionParameters GenerateConstructionParameters(WallSide _wallSide,ConstructionParameters _parametersOfPreviousWall) {
        this.ParametersOfPreviousWall = _parametersOfPreviousWall;
        newWallConstructionParameters = new ConstructionParameters();
        newWallConstructionParameters.WallSide = _wallSide;


        RandomizeYSize();
        RandomizeXCornerPosition();
        ChoosePrefab();


        CalculateTransformModifications();

        return newWallConstructionParameters;
    }

    public ConstructionParameters GenerateConstructionParameters(WallSide _wallSide) {
        // The preset puts the corner at ±10, the x position at ±15 and y at -2, with YSize 1, so
        // the first real wall stacks on a one-block base.
        this.ParametersOfPreviousWall = GenerateBasicConstructionParameters(_wallSide);
        newWallConstructionParameters = new ConstructionParameters();
        newWallConstructionParameters.WallSide = _wallSide;

        RandomizeYSize();
        RandomizeXCornerPosition();
        ChoosePrefab();

        CalculateTransformModifications();

        return newWallConstructionParameters;
    }

    /// <summary>
    /// A side that is neither RightWall nor LeftWall leaves every field at its default.
    /// </summary>
    private ConstructionParameters GenerateBasicConstructionParameters(WallSide _wallSide) {
        ConstructionParameters constructionParameters=new ConstructionParameters();

        if(_wallSide==WallSide.RightWall) {
            constructionParameters.WallSide = WallSide.RightWall;
            constructionParameters.CornerPositionX = 10;
            constructionParameters.XPosition = 15;
            constructionParameters.YPosition = -2;
            constructionParameters.XRotationTransformationRepresentingAnglePolarization = 0;
            constructionParameters.YRotationTransformationRepresentingSide = 180;
            constructionParameters.YSize = 1;
        }

        if (_wallSide == WallSide.LeftWall) {
            constructionParameters.WallSide = WallSide.LeftWall;
            constructionParameters.CornerPositionX = -10;
            constructionParameters.XPosition = -15;
            constructionParameters.YPosition = -2;
            constructionParameters.XRotationTransformationRepresentingAnglePolarization = 0;
            constructionParameters.YRotationTransformationRepresentingSide = 0;
            constructionParameters.YSize = 1;
        }

            return constructionParameters;
    }
                   
    public void RandomizeYSize() {

        // Random.Range with int arguments excludes the maximum, so YSize is 1 to 5.
        newWallConstructionParameters.YSize = Random.Range(1, 6);
    }

    /// <summary>
    /// randomize corener position of the new wall relative to the previous wall
    /// </summary>
    public void RandomizeXCornerPosition() {

        // For a left wall with the previous corner at -7, the distance to -5 is 2, so the step
        // ranges from -5 to 2 and the new corner stays between -12 and -5.
        int previousCornerPosition = ParametersOfPreviousWall.CornerPositionX;


        //left wall
        if (newWallConstructionParameters.WallSide == WallSide.LeftWall) {

            int xLMax;
            // Taking the smaller of the distance and maximumXStep on each side keeps the new left
            // corner between -25 and -5 whenever the previous one is.
            int distanceLeft = Mathf.Abs(previousCornerPosition - -1 * centerboundRange);

            if (distanceLeft < maximumXStep) {
                xLMax = distanceLeft;
            } else {
                xLMax = maximumXStep;
            }

            int xLMin;
            int distanceRight = Mathf.Abs(previousCornerPosition - -1 * sideXBound);

            if (distanceRight < maximumXStep) {
                xLMin = -1 * distanceRight;
            } else {
                xLMin = -1 * maximumXStep;
            }

    
            // Adding 1 makes the upper bound inclusive, since the int overload of Random.Range
            // excludes its maximum.
            int XLStepRanged =Random.Range(xLMin, xLMax + 1);

            newWallConstructionParameters.CornerPositionX = previousCornerPosition + XLStepRanged;

            XStepOffset = XLStepRanged;
            // On the left side a positive step moves the corner toward the center, so it is the In
            // type.
            if (XStepOffset == 0) {
                newWallConstructionParameters.WallType = WallType.LeftStraight;
            }else if(XStepOffset>0){
                newWallConstructionParameters.WallType = WallType.LeftIn;
            }else if (XStepOffset < 0) {
                newWallConstructionParameters.WallType = WallType.LeftOut;
            }

        }

        //right wall
        if (newWallConstructionParameters.WallSide == WallSide.RightWall) {

            int xRMin;
            // Mirrors the left side: starting from a corner of 10, the step ranges from -5 to 5
            // and the corner stays between 5 and 25.
            int distanceLeft = Mathf.Abs(previousCornerPosition - centerboundRange);

            if (distanceLeft < maximumXStep) {
                xRMin = -1 * distanceLeft;
            } else {
                xRMin = -1 * maximumXStep;
            }

            int xRMax;
            int distanceRight = Mathf.Abs(previousCornerPosition - sideXBound);

            if (distanceRight < maximumXStep) {
                xRMax = distanceRight;
            } else {
                xRMax = maximumXStep;
            }

            int XRStepRanged = Random.Range(xRMin, xRMax + 1);
            newWallConstructionParameters.CornerPositionX = previousCornerPosition + XRStepRanged;


            XStepOffset = XRStepRanged;
            if (XStepOffset == 0) {
                newWallConstructionParameters.WallType = WallType.RightStraight;
            } else if (XStepOffset > 0) {
                // On the right side a positive step moves the corner away from the center, so it
                // is the Out type.
                newWallConstructionParameters.WallType = WallType.RightOut;
            } else if (XStepOffset < 0) {
                newWallConstructionParameters.WallType = WallType.RightIn;
            }
        }
    }

    public void ChoosePrefab() {

        // Both step bounds are capped at maximumXStep, so the absolute step is always 0 to 5 and
        // the default branch is not reached by steps from RandomizeXCornerPosition.
        switch (Mathf.Abs(XStepOffset)) {
            case 0:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall00Prefab;
                
                break;

            case 1:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall01Prefab;             
                break;

            case 2:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall02Prefab;
                break;

            case 3:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall03Prefab;
                break;

            case 4:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall04Prefab;
                break;

            case 5:
                newWallConstructionParameters.prefabType = PrefabCollection.Wall05Prefab;
                break;

            default:
                Debug.Log("Didnt found right Wall Prefab for Parameter " + XStepOffset);
                break;
        }
    }

    public void CalculateTransformModifications() {

        //right wall
        if (newWallConstructionParameters.WallSide == WallSide.RightWall) {
            newWallConstructionParameters.YRotationTransformationRepresentingSide = 180;

            //in

            if (newWallConstructionParameters.CornerPositionX <ParametersOfPreviousWall.CornerPositionX) {
                // Right wall stepping in: the previous corner 10 with step -3 gives corner 7 and
                // XPosition 17, flipped by 180. In both branches XPosition is the smaller corner
                // plus 10, so the wall sits half a base length outward from whichever corner is
                // nearer the center.
                newWallConstructionParameters.XPosition = ParametersOfPreviousWall.CornerPositionX + XStepOffset + WallBaseLength / 2;
                newWallConstructionParameters.XRotationTransformationRepresentingAnglePolarization = 180;
            } else {
                // The step is 0 or more here, so the previous corner is the nearer one. For
                // example, a corner of 10 gives XPosition 20.
                newWallConstructionParameters.XPosition = ParametersOfPreviousWall.CornerPositionX + WallBaseLength / 2;
                newWallConstructionParameters.XRotationTransformationRepresentingAnglePolarization = 0;
            }
        }

        //left wall
        if (newWallConstructionParameters.WallSide==WallSide.LeftWall) {
            newWallConstructionParameters.YRotationTransformationRepresentingSide =0;

            // Mirrors the right side: XPosition is the larger corner minus 10. For example, a
            // previous corner of -10 with step 3 gives corner -7, XPosition -17 and an x rotation
            // of 180.
            if (newWallConstructionParameters.CornerPositionX > ParametersOfPreviousWall.CornerPositionX) {
                newWallConstructionParameters.XPosition = ParametersOfPreviousWall.CornerPositionX + XStepOffset - WallBaseLength / 2;
                newWallConstructionParameters.XRotationTransformationRepresentingAnglePolarization =  180;
            } else {
                newWallConstructionParameters.XPosition = ParametersOfPreviousWall.CornerPositionX - WallBaseLength / 2;
                newWallConstructionParameters.XRotationTransformationRepresentingAnglePolarization = 0;
            }
        }

        // Stacks the new wall directly on the previous one, taking YPosition as a center. For
        // example, a previous Y of -2 with YSize 1 and a new YSize of 3 gives -2 + 12/2 + 4/2 = 6.
        newWallConstructionParameters.YPosition = ParametersOfPreviousWall.YPosition + ((newWallConstructionParameters.YSize * WallBaseHeight)/2) + ((ParametersOfPreviousWall.YSize * WallBaseHeight)/2);

        // WallController compares this top value with the pointer plus UpperBuildRange to decide
        // whether the side needs another wall.
        newWallConstructionParameters.HighestPointY = newWallConstructionParameters.YPosition + ((newWallConstructionParameters.YSize) / 2) * WallBaseHeight;
    }
}
