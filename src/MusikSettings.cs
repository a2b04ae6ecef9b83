/*
 * Target volume plus per-second fade-in and fade-out rates for one music handler.
 */
using UnityEngine;

[System.Serializable]
public class MusikSettings{

	public float MaxVolume;
	public float FeedInTime;
	public float FeedOutTime;

}
