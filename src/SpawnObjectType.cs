/*
 * Spawnable object kinds, with none first and so the default value.
 */
using UnityEngine;

public enum SpawnObjectType
{
	none,
	diamondBlock,
	point

}
