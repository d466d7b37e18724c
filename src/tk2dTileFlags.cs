/*
 * Combinable tile flags FlipX, FlipY and Rot90, occupying bits 24, 25 and 26.
 */
using System;

using UnityEngine;
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26,
}
