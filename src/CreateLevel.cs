/*
 * Instantiates level parts from LevelParts in list order, one on start and another on each N key
 * press, so at most two spawned parts exist at once: the current one and the previous one.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateLevel : MonoBehaviour {

	public List<GameObject> LevelParts;

	public int Current;

	public GameObject Prev;
	public GameObject CurrentObj;

	// Use this for initialization
	void Start () {
		CurrentObj = (GameObject)Instantiate(LevelParts[Current]);
		Current++;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.N)){
			
			if(Prev != null){
				Destroy(Prev);
			}

			Prev = CurrentObj;
			
			CurrentObj = (GameObject)Instantiate(LevelParts[Current]);
			Current++;
		}
	}
}
