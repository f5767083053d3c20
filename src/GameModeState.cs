/*
 * Game mode values, with none first and so the default value.
 */
using UnityEngine;

public enum GameModeState
{
	none,
	menumode,
	playmode
}
