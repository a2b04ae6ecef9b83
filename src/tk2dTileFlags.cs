/*
 * The flags sit in bits 24 to 26, so FlipX | Rot90 equals 0x05000000.
 */
using UnityEngine;

[System.FlagsAttribute]
public enum tk2dTileFlags {
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26
}
