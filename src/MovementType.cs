/*
 * Movement types, with off first and so the default value.
 */
using UnityEngine;

public enum MovementType
{
	off,
	glide,
	walldash

}
