/*
 * Turns a left mouse click into a jump: the click is latched at the end of one LateUpdate and
 * acted on in the next one. The jump plays both animations, calls the runner, sounds an effect,
 * shakes the view, adds an item and increments the stored throw count.
 */
using UnityEngine;

public class KartJump : MonoBehaviour {

	public PlaySpriteAnimation animation;
	public PlaySpriteAnimation playExp;
	public static KartJump instace;
	private KartRunner runner;
	public bool Locked = false;
	private bool m_jump = false;
	private float m_timer = 0;
	// Use this for initialization
	void Start () {
		runner = GetComponent<KartRunner> ();
		instace = this;
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{
		// After Lock, clicks are ignored and any latched jump is cleared until the 0.04 second
		// timer runs out.
		if (Locked) {
			m_jump = false;
			m_timer -= Time.deltaTime;
			if (m_timer <= 0)
				Locked = false;
			return;
		}
		
		if (m_jump) {
			animation.StartAnimation ();
			playExp.StartAnimation();
			runner.Jump ();
			SoundEffectPlayer.EffectPlayer.PlayEffect ("Dynamit");
			WorldHelper.skaka.Skaka = true;
			WorldHelper.AddItem (1, 1);
			PlayerPrefs.SetInt("TotalThrows",PlayerPrefs.GetInt("TotalThrows",0)+1);
			m_jump = false;
		}
		
		
		if (Input.GetMouseButtonDown (0))	{
			m_jump = true;
		}
	}
	
	public void Lock () {
		m_timer = 0.04f;
		Locked = true;
	}
	
}
