/*
 * Treats the levels of each list in levelLists as one flat sequence. GetLevel returns the entry at
 * index there, or else the first level of the last list walked.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelList : MonoBehaviour {

	public List<CreateLevelPiceHandler> levels;
	public List<LevelList> levelLists;

	public CreateLevelPiceHandler GetLevel(int index){

		for(int i= 0 ;i < levelLists.Count  ; i ++){
			levels = levelLists[i].levels;
			for(int e= 0 ;e < levels.Count ; e++){
				Debug.Log(index);
				if(index <= 0){
					
					Debug.Log(e);
					return levels[e];
				}else{
					index--;
				}
			}
		}

		return levels[0];
	}


}
