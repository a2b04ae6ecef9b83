/*
 * Shows one random tip prefab under Parent, choosing the index range from a saved day number and a
 * saved flag; setting New reruns the pick next frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinerTip : MonoBehaviour {

	public static MinerTip Instance;
	
	public tk2dTextMesh UpperText;
	public tk2dTextMesh InfoText;
	
	public List<GameObject> texts;
	
	GameObject Current;
	public bool New;
	public GameObject Parent;
	
	void Awake(){
		if (Instance == null)
		    Instance = this;
		else{
			return;
		}

	}
	
	// Use this for initialization
	void Start () {
		if(Current)
			Destroy(Current);
		
		int ranInt =0;
		// A negative lower bound weights the draw toward tip 0: with 10 texts the range is -12 to
		// 9, and every negative becomes 0, so tip 0 comes up 13 times in 22.
		if(PlayerPrefs.GetInt("today",-1)!=System.DateTime.Now.Subtract(System.DateTime.MinValue).Days)
			ranInt = Random.Range(-(int)(texts.Count*1.2f), texts.Count);
		else{
			ranInt= Random.Range(2, texts.Count);
			if(PlayerPrefs.GetInt("No",0)==0){
				ranInt = Random.Range(-(int)(texts.Count*0.6f), texts.Count);
				if(ranInt<1)
					ranInt=1;
			}
		}
		
		if(ranInt<0)
			ranInt =0;
		Current = (GameObject)Instantiate(texts[ranInt]);
		Current.transform.parent = Parent.transform;
		Current.transform.localPosition = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		if(New){
			Start();
			New = false;
		}
		
	}
}
