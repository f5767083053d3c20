using UnityEngine;
    public class ConstructionParameters : BaseNonMonoBehaviourObject {
    public Transform prefabType;
    public WallSide WallSide;
    public WallType WallType;
    public Vector2 GeneralPosition;
    public int XPosition;
    public int YPosition;
    public int YSize;
    public int HighestPointY;
    public int CornerPositionX;
    public int YRotatonTransformationRepresentingSide;
    public int XRotatonTransformationRepresentngAnglePolarization;
    public int WallBaseHeight = 4;
}
