/*
 * Chains level chunks end to end. On N, or when the player comes within DistCheck of the current
 * joining point, it spawns the next chunk and moves it so its Left marker sits on that point. Its
 * Right marker then becomes the next joining point. Only the current and previous spawned chunks
 * are kept. Restart respawns a chosen chunk at the current joining point, and Clear destroys both
 * spawned chunks.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreateLevelPiceHandler : MonoBehaviour {

	public List<LevelInfo> parts;
	public int Current;

	public bool LoopSame;

	public LevelInfo Prev;
	public LevelInfo CurrentObj;

	public Vector3 StartPunkt = Vector3.zero;

	// Use this for initialization
	void Start () {
	
	}
	public float DistCheck = 15;
	public float TimeBeforCamFollow = 0.5f;
	public int LevelTime = 30;
	public int LevelCoins = 5;
	public int LevelDynamits = 5;

	// Update is called once per frame
	void Update () {

		// Stops advancing once the last list entry is current, so Current + 1 stays a valid index.
		if(Current >= parts.Count - 1) return;

		if(Input.GetKeyDown(KeyCode.N) || (Vector2.Distance(WorldHelper.PlayerPos,StartPunkt) < DistCheck)){

				Current++;
				if(Prev != null){
					Destroy(Prev.gameObject);
				}
				
				Prev = CurrentObj;
				
				CurrentObj = ((GameObject)Instantiate(parts[Current].gameObject)).GetComponent<LevelInfo>();

				SetPart(StartPunkt , CurrentObj);
		}
	}

	void SetPart(Vector3 StartP , LevelInfo next){
		
		// The whole chunk shifts by this gap. For example, StartP (10,0,0) with Left at (2,1,0)
		// gives diff (8,-1,0).
		Vector3 diff = StartP - next.Left.transform.position;
		
		next.gameObject.SetActive(true);
		
		next.transform.position += diff;
		
		StartPunkt = next.Right.transform.position;
	}

	public void Restart(int ChunkNr){
		parts[Current].gameObject.SetActive(false);
		Current = ChunkNr;
		if(Prev != null){
			Destroy(Prev.gameObject);
		}
		if(CurrentObj!=null){
			Destroy(CurrentObj.gameObject);
		}
		CurrentObj = ((GameObject)Instantiate(parts[Current].gameObject)).GetComponent<LevelInfo>();

		SetPart(StartPunkt , CurrentObj);
	}

	public void Clear(){
		if(Prev != null){
			Destroy(Prev.gameObject);
		}
		if(CurrentObj!=null){
			Destroy(CurrentObj.gameObject);
		}
	}
}
