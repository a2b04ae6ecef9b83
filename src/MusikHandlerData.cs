/*
 * Drives one music channel over AudioSources made by Create. Play puts each new clip in the other
 * of two slots, toggling m_FreeSlot. Update then runs the chosen transition (fade in, crossfade,
 * fade out then in, or direct switch) once per frame until that transition sets m_Done. A volume
 * fade started by FeadToVolume runs on the playing slot alongside the transition, and both aim at
 * the same MaxVolume.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MusikHandlerData{

	public string Name;
	public int TotalSoundSourse;

	/// <summary>
	/// Stays false until the first Play, so Update runs no transition before a clip is set.
	/// </summary>
	bool m_Active;
	/// <summary>
	/// Picks the slot holding the newest clip: false means source 0, true means the other source.
	/// </summary>
	bool m_FreeSlot;
	bool m_Done;

	MusikSettings m_settings;
	List<AudioSource> m_Source;
	MusikPlayerState m_musikState;
	AudioSource m_tempSource;

	int m_tempCounter;

	bool m_feadVolume;
	float m_feadSpeed;

	public void Create(Transform parent){

		m_settings = new MusikSettings();

		m_Source = new List<AudioSource>();

		// Counts TotalSoundSourse down to zero, so the field no longer holds the configured count,
		// and a second Create adds no sources.
		while(0 < TotalSoundSourse){
			AddAudioSource(parent);
			TotalSoundSourse--;
		}
	}

	public void Sett(MusikSettings settings){
		// Copied into the handler's own settings, so a fade here leaves the standard settings alone.
		m_settings.MaxVolume = settings.MaxVolume;
		m_settings.FeedInTime = settings.FeedInTime;
		m_settings.FeedOutTime = settings.FeedOutTime;
	}

	public void FeadToVolume(float Value , float Speed ){
		// Also retargets any transition still running, since transitions read the same MaxVolume.
		m_settings.MaxVolume = Value;
		m_feadSpeed = Speed;
		m_feadVolume = true;
	}

	public void Update(){

		if(m_feadVolume){

			// The fade always acts on the currently playing slot; with one source both slots are
			// source 0, as in Play.
			if(!m_FreeSlot){
				m_tempSource = m_Source[0];
			}else{
				m_tempSource = m_Source[m_Source.Count - 1];
			}

			// Steps toward MaxVolume and stops once it passes it. For example, volume 0.5, speed 1
			// and deltaTime 0.02 give 0.52. A volume exactly on target matches neither branch, so
			// the flag stays set.
			if(m_tempSource.volume < m_settings.MaxVolume){
				m_tempSource.volume += Time.deltaTime * m_feadSpeed;
				if(m_tempSource.volume > m_settings.MaxVolume){
					m_feadVolume = false;
				}
			}
			else if(m_tempSource.volume > m_settings.MaxVolume){
				m_tempSource.volume -= Time.deltaTime * m_feadSpeed;
				if(m_tempSource.volume < m_settings.MaxVolume){
					m_feadVolume = false;
				}
			}
		}

		// Transitions run only after Play, and only until the current one sets m_Done.
		if(!m_Active)return;
		if(!m_Done){

			if(m_musikState == MusikPlayerState.FeadInNew){
				FeadInNew();
			}

			if(m_musikState == MusikPlayerState.CrossFeed){
				CrossFeed();
			}
			
			if(m_musikState == MusikPlayerState.StopAndGo){
				StopAndGo();
			}

			if(m_musikState == MusikPlayerState.DirectSwitch){
				DirectSwitch();
			}
		}
	}

	void FeadInNew(){
		if(!m_FreeSlot){
			m_tempSource = m_Source[0];
		}else{
			m_tempSource = m_Source[m_Source.Count - 1];
		}

		// Only the new slot is raised here, and the old slot keeps its volume.
		m_tempSource.volume += Time.deltaTime * m_settings.FeedInTime;

		if(m_tempSource.volume > m_settings.MaxVolume){
			m_Done = true;
		}
	}

	/// <summary>
	/// FeedInTime and FeedOutTime are rates per second, so FeedInTime 0.5 takes two seconds from 0
	/// to 1. The counter restarts each call, and both ends hold once reached, so Done comes in the
	/// first frame where both are met.
	/// </summary>
	void CrossFeed(){
		m_tempCounter = 0;

		if(!m_FreeSlot){
			m_tempSource = m_Source[0];
		}else{
			m_tempSource = m_Source[m_Source.Count - 1];
		}
		
		m_tempSource.volume = Mathf.MoveTowards(m_tempSource.volume, m_settings.MaxVolume, Time.deltaTime * m_settings.FeedInTime);

		if(m_tempSource.volume >= m_settings.MaxVolume){
			m_tempCounter++;
		}



		if(!m_FreeSlot){
			m_tempSource = m_Source[m_Source.Count - 1];
		}else{
			m_tempSource = m_Source[0];
		}
		
		m_tempSource.volume -= Time.deltaTime * m_settings.FeedOutTime;

		if(m_tempSource.volume <= 0){
			m_tempCounter++;
		}

		if(m_tempCounter == 2){
			m_Done = true;
		}

	}

	void StopAndGo(){

		m_tempCounter = 0;
		
		if(!m_FreeSlot){
			m_tempSource = m_Source[m_Source.Count - 1];
		}else{
			m_tempSource = m_Source[0];
		}
		
		m_tempSource.volume -= Time.deltaTime * m_settings.FeedOutTime;
		
		// Until the old slot reaches 0, the early return keeps the new slot from rising at all.
		if(m_tempSource.volume <= 0){
			m_tempCounter++;
		}else{
			return;
		}
		
		
		
		if(!m_FreeSlot){
			m_tempSource = m_Source[0];
		}else{
			m_tempSource = m_Source[m_Source.Count - 1];
		}
		
		m_tempSource.volume += Time.deltaTime * m_settings.FeedInTime;
		
		if(m_tempSource.volume >= m_settings.MaxVolume){
			m_tempCounter++;
		}

		if(m_tempCounter == 2){
			m_Done = true;
		}

	}

	/// <summary>
	/// Finishes in a single frame, with no gradual change.
	/// </summary>
	void DirectSwitch(){
		
		
		if(!m_FreeSlot){
			m_tempSource = m_Source[0];
		}else{
			m_tempSource = m_Source[m_Source.Count - 1];
		}
		
		m_tempSource.volume = m_settings.MaxVolume;
		
		if(!m_FreeSlot){
			m_tempSource = m_Source[m_Source.Count - 1];
		}else{
			m_tempSource = m_Source[0];
		}
		
		m_tempSource.volume = 0;

		m_Done = true;
	}

	public void ChangeVolume(float Volume){
		m_settings.MaxVolume = Volume;
		if(!m_FreeSlot){
			m_tempSource = m_Source[m_Source.Count - 1];
		}else{
			m_tempSource = m_Source[0];
		}
		
		m_tempSource.volume = Volume;

	}

	public void Play(AudioClip clip , MusikPlayerState State , bool Loop){
		// Toggling first sends the first Play after Create to the second source, then source 0,
		// and so on. With one source, every clip uses source 0.
		m_FreeSlot = !m_FreeSlot;
		

		if(!m_FreeSlot){
			m_Source[0].clip = clip;
			m_Source[0].Play();
			m_Source[0].loop = Loop;
		}else if(m_Source.Count > 1){
			m_Source[1].clip = clip;
			m_Source[1].Play();
			m_Source[1].loop = Loop;
		}else{
			m_Source[0].clip = clip;
			m_Source[0].Play();
			m_Source[0].loop = Loop;
		}

	
		m_musikState = State;
		m_Active = true;
		// Clearing m_Done restarts transitions on the next Update, even if the previous one was
		// unfinished.
		m_Done = false;
	}


	void AddAudioSource(Transform parent){

		m_Source.Add(new GameObject("AudioSourceMusik").AddComponent("AudioSource").GetComponent<AudioSource>());

		m_Source[m_Source.Count - 1].transform.parent = parent;

		// New sources start silent, so a clip is heard only once a transition raises its slot.
		m_Source[m_Source.Count - 1].volume = 0;
	}
}
