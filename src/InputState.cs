/*
 * Input states: idle, or checkingDoubleclick, with idle as the default.
 */
using UnityEngine;

public enum InputState
{
    idle,
    checkingDoubleclick
}
