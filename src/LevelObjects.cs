/*
 * Pools dynamite and explosion objects. Awake registers this as WorldHelper.LO and clones two of
 * each template, parented here. ThrowDynamite and SetExpl hand out pool entries round-robin,
 * activating, placing and starting them. A third call reuses the first object even if it is still
 * active.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelObjects : MonoBehaviour {

	public GameObject Coin;
	public PlaySpriteAnimation ExplAnimation;
	public Dynimit Dynamit;



	public List<Dynimit> Dynamites;
	public List<PlaySpriteAnimation> Expls;


	int ExplCounter;
	int DynamitesCounter;
	void Awake(){
		WorldHelper.LO = this;
		CreateItems();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CreateItems(){

		// Clones copy the template's inactive state, so each pooled dynamite stays hidden until it
		// is thrown.
		Dynamit.gameObject.SetActive(false);

		Dynamites = new List<Dynimit>();
		Expls = new List<PlaySpriteAnimation>();
		int i = 0;
		for(;i < 2; i++){
			Dynimit b = ((GameObject)Instantiate(Dynamit.gameObject)).GetComponent<Dynimit>();
			b.transform.parent = transform;

			Dynamites.Add(b);

			PlaySpriteAnimation a = ((GameObject)Instantiate(ExplAnimation.gameObject)).GetComponent<PlaySpriteAnimation>();
			a.transform.parent = transform;
			a.gameObject.SetActive(false);
			Expls.Add(a);
		}


	}

	public void ThrowDynamite(Vector3 pos , Vector3 force){
		// From here on, Dynamit refers to a pool entry, not the inspector template.
		Dynamit = Dynamites[DynamitesCounter];

		Dynamit.gameObject.SetActive(true);
		
		Dynamit.set();

		Dynamit.transform.position = pos;
		
		Dynamit.rigidbody2D.velocity = force;

		DynamitesCounter++;

		if(Dynamites.Count <= DynamitesCounter){
			DynamitesCounter = 0;
		}
	}

	public void SetExpl(Vector3 pos){

		ExplAnimation = Expls[ExplCounter];

		ExplAnimation.gameObject.SetActive(true);

		ExplAnimation.transform.position = pos;

		ExplAnimation.StartAnimation();


		SoundEffectPlayer.EffectPlayer.PlayEffect("Dynamit");

		ExplCounter++;

		if(Expls.Count <= ExplCounter){
			ExplCounter = 0;
		}
	}
}
