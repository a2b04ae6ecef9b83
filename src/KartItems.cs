using UnityEngine;

/// <summary>
/// Holds the throw, particle and explosion effect references; no per-frame logic.
/// </summary>
public class KartItems : MonoBehaviour {

	public PlaySpriteAnimation throwAnimation;
	public ParticleEmitter kartParticle;
	public PlaySpriteAnimation explotionSprite;

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
}
