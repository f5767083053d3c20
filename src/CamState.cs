/*
 * Two camera modes; playmode is first and so the default value.
 */
using UnityEngine;

public enum CamState
{
	playmode,
	menumode
}
