/*
 * Two wall sides, plus six wall shapes that each come in a right and a left form.
 */
using UnityEngine;

public enum WallSide
{
    RightWall,
    LeftWall
}

public enum WallType
{
    RightOut,
    LeftOut,
    RightIn,
    LeftIn,
    RightStraight,
    LeftStraight
}
