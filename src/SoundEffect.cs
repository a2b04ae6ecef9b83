/*
 * A named set of clips played at random or by index, with a volume factor.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SoundEffect{

	public string Name;
	public List<AudioClip> Clips;
	public float Volume = 1;

}
