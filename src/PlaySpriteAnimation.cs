/*
 * Plays a list of sprites on the object's SpriteRenderer, with each frame held for its own time
 * value. Playback repeats for LoopCounter passes, then sets Done.
 */
using UnityEngine;

[System.Serializable]
public class SpriteTimer
{
	public Sprite sprite;
	public float time = 1f;
}

public class PlaySpriteAnimation : MonoBehaviour {

	public SpriteTimer[] sprites;
	int m_SpriteNr;
	
	public int LoopCounter = 1;
	public bool PlayOnStart;

	
	public float FramesPerSecond = 7f;
	
	SpriteRenderer spriteRenderer; 
	
	bool Stop;
	int m_loopCounter;
	float m_time;
	
	public bool Done;

	// Use this for initialization
	void Awake () 
	{
		Stop = true;
		
			spriteRenderer = renderer as SpriteRenderer;

		if (PlayOnStart)
			StartAnimation();

	}
	
	public void Begin () 
	{
		Stop = true;
		
		spriteRenderer = renderer as SpriteRenderer;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Stop)
			return;

		// The frame time is counted in frames rather than seconds: at a time of 1 and 7
		// FramesPerSecond, a sprite stays about 1/7 second.
		m_time -= Time.deltaTime * FramesPerSecond;
		
		if (m_time <= 0)
		{
				spriteRenderer.sprite = sprites[m_SpriteNr].sprite ;
			m_time = sprites [m_SpriteNr].time;
			m_SpriteNr++;
			
			if(m_SpriteNr >= sprites.Length)
			{
				m_SpriteNr = 0;
				// With a LoopCounter of 0, the check here never passes, so the animation loops
				// until StopAnimation is called.
				if(m_loopCounter!=0)
				{
					m_loopCounter--;
					if(m_loopCounter <= 0)
					{
						Stop = true;
						Done=true;
					}

				}
			}
		}
	}
	
	public void StartAnimation()
	{
		m_loopCounter = LoopCounter;
		Stop = false;
        Done = false;
		// Zero time makes the next Update show frame 0 at once and load its duration.
		m_time = 0;
		m_SpriteNr = 0;
			spriteRenderer.sprite = sprites[0].sprite;
			spriteRenderer.enabled = true;
	}
	
	public void StopAnimation()
	{
		Stop = true;
		Done = true;
	}
	
}
