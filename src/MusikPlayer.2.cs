using UnityEngine;

public enum MusikPlayerState
{
	StopAndGo,
	CrossFeed,
	FeadInNew,
	DirectSwitch
}

/// <summary>
/// Explicit values fix each state's integer, so reordering keeps casts stable.
/// </summary>
public enum StateButton
{
	Pressed=0,
	Hold=1,
	PressedRealesed=2,
	CrossRealesed=3,
	CrossOver=4,
	CrossOut=5,
	Nothing=6
}
