/*
 * Keeps one music player across scenes: the first instance survives scene loads, and later copies
 * destroy their own GameObject. Awake indexes clips and handlers by name and builds each handler's
 * sources. Update ticks every handler once per frame. PlaySong resets a handler to the standard
 * settings and starts a clip by name with the chosen transition.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusikPlayer : MonoBehaviour {
	
	public static MusikPlayer MPlayer;

	public List<MusikData> MusikList;
	public List<MusikHandlerData> MusikHandlersData;

	Dictionary<string,int> m_MusikDict;
	Dictionary<string,int> m_MusikDataDict;
	
	MusikPlayerState m_currentState;


	int i;

	public MusikSettings MusikStandardSettings;

	void Awake(){
		if(MPlayer!=null){
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad(gameObject);

		MPlayer = this;

		m_MusikDict = new Dictionary<string,int>();
		m_MusikDataDict = new Dictionary<string,int>();

		i = 0;

		for(;i < MusikList.Count ; i++){

			// Dictionary.Add throws on a repeated key, so every MusikData and handler Name must be
			// unique.
			m_MusikDict.Add(MusikList[i].Name,i);

		}
        i = 0;

		for(;i < MusikHandlersData.Count ; i++){
			m_MusikDataDict.Add(MusikHandlersData[i].Name,i);
			MusikHandlersData[i].Create(transform);

		}

	}

	void Update(){

		i = 0;

		for(; i < MusikHandlersData.Count ; i++){
			MusikHandlersData[i].Update();
		}

	}
	
	public void PlaySong(string Name, string MusikHolder, MusikPlayerState WhatState = MusikPlayerState.CrossFeed ,bool Loop = true){
		// An unknown song or holder name throws KeyNotFoundException here.
		MusikHandlersData[m_MusikDataDict[MusikHolder]].Sett(MusikStandardSettings);
		MusikHandlersData[m_MusikDataDict[MusikHolder]].Play(MusikList[m_MusikDict[Name]].Clips , WhatState , Loop);

	}

	public void FeadToVolume(string MusikHolder, float Volume, float Speed){
		
		MusikHandlersData[m_MusikDataDict[MusikHolder]].FeadToVolume(Volume , Speed);
	}
	

}

[System.Serializable]
public class MusikData{
	
	public string Name;
	public AudioClip Clips;
	
}
