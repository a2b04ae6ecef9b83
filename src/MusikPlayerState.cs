/*
 * An enum of four MusikPlayerState values; this file never reads them.
 */
using UnityEngine;

public enum MusikPlayerState
{
	StopAndGo,
	CrossFeed,
	FeadInNew,
	DirectSwitch
}
