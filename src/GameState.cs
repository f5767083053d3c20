/*
 * States MainStateMachine switches between; Loading is first and so the default.
 */
using UnityEngine;

public enum GameState
{
	Loading,
	MainMenu,
	GameMenu,
	Playmode
}
