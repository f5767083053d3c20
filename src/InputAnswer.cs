/*
 * Click result; Player treats ClickPosition as a world-space target for skill kicks.
 */
using UnityEngine;

public struct InputAnswer
{
    public Vector2 ClickPosition;
    public bool isClicked;
    public bool isDoubleClicked;
}
