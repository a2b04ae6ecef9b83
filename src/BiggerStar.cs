/*
 * Grows this object from zero scale up to about 1.2 after a delay set by Run, then plays a coin
 * sound whose last argument rises with the index.
 */
using UnityEngine;

public class BiggerStar : MonoBehaviour {
	
	bool Go ;
	KTimer timer;
	float m_time;
	float speed = 4;
	int Index;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Go){
			if(!timer.Check())
				return;
			
			transform.localScale = Vector3.one*m_time;
			
			m_time+= Time.deltaTime*speed;
			
			if(m_time>1.2){
				Go = false;
				SoundEffectPlayer.EffectPlayer.PlayEffect("Coin", 0, 100+(Index*Index*2));
			}
		}
	}
	
	public void Run(int index){
		transform.localScale = Vector3.zero;
		Go = true;
		timer = new KTimer();
		// Each index adds 0.2 s of delay, so index 3 waits 0.6 s.
		timer.Start(index*0.2f);
		Index = index;
	}
}
