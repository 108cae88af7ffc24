/*
 * Steering behaviors as byte-backed bit flags that combine with |; None is 0, and a byte leaves
 * room for eight flags.
 */
using System;

[Flags]
public enum FishSteeringBehavior : byte
{
	None = 0,
	Seek = 1,
	Flee = 2,
	Wander = 4,
	Avoid = 8,
	AvoidSurface = 16,
	Orbit = 32
}
