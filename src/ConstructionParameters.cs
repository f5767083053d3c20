/*
 * Plain data record for placing one wall piece: its prefab, side, type, grid position, vertical
 * size and rotations. WallBaseHeight times YSize gives the wall height.
 */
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
    public int YRotationTransformationRepresentingSide;
    public int XRotationTransformationRepresentingAnglePolarization;
    public int WallBaseHeight = 4;
}
