/*
 * Plays named sound effects through a fixed ring of AudioSources built in Awake. Each Play takes
 * the next source in turn and restarts it even if it is still sounding. m_PrevCounter remembers
 * the source just used, so the overloads can change its volume or pitch afterwards. Effect names
 * map to indices in SoundEffects, and the first instance becomes the static EffectPlayer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundEffectPlayer : MonoBehaviour {

	public static SoundEffectPlayer EffectPlayer;
	public List<SoundEffect> SoundEffects;

	public int TotalAudioSourses;

	Dictionary<string, int> m_soundEffects;
	List<AudioSource> m_Source;

	float m_Volume = 1;
	float m_Pitch = 1;

	int i;

	bool m_Mute;

	int m_SourceCounter;

	int m_PrevCounter;

	void Awake(){
		if(EffectPlayer!=null){
			// Removes only this component, leaving a duplicate's GameObject in place.
			Destroy(this);
			return;
		}
		EffectPlayer = this;
		m_Source = new List<AudioSource>();

		i = 0;
		for(; i < TotalAudioSourses ; i++){
			AddAudioSource();
		}

		m_soundEffects = new Dictionary<string, int>();

		i = 0;

		for(;i < SoundEffects.Count ; i++){
			
			m_soundEffects.Add(SoundEffects[i].Name,i);

		}

	}

	void AddAudioSource(){
		
		m_Source.Add(new GameObject("AudioSourceEffect").AddComponent("AudioSource").GetComponent<AudioSource>());
		
		m_Source[m_Source.Count - 1].transform.parent = transform;

	}

	public void PlayEffect(string Type){
		Play(GetClip(SoundEffects[m_soundEffects[Type]].Clips));
		// This overrides the m_Volume set by Play. For example, m_Volume 1 and an effect Volume of
		// 0.4 play at 0.4.
		m_Source[m_PrevCounter].volume = m_Volume * SoundEffects[m_soundEffects[Type]].Volume;
	}

	public void PlayEffect(string Type , int ClipNr){
		Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
	}

	public void PlayEffect(string Type, float Volume){
		Play(GetClip(SoundEffects[m_soundEffects[Type]].Clips));
		m_Source[m_PrevCounter].volume = Volume;
	}

	public void PlayEffect(string Type , int ClipNr , float Volume){
		Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
		m_Source[m_PrevCounter].volume = Volume;
	}

	/// <summary>
	/// Pitch is given in hundredths, so 150 plays at 1.5.
	/// </summary>
	public void PlayEffect(string Type, int ClipNr, int Pitch){
		Debug.Log(Pitch * 0.01f);
		Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr], Pitch * 0.01f);
	}

	public void PlayEffect(string Type , int ClipNr , int Pitch, float Volume){
		Play(SoundEffects[m_soundEffects[Type]].Clips[ClipNr]);
		m_Source[m_PrevCounter].pitch = Pitch * 0.01f;
		m_Source[m_PrevCounter].volume = Volume;
	}

	void Play(AudioClip Clip){
		m_PrevCounter = m_SourceCounter;

		m_Source[m_SourceCounter].clip = Clip;
		m_Source[m_SourceCounter].volume = m_Volume;
		m_Source[m_SourceCounter].mute = m_Mute;
		// Each reuse resets pitch to m_Pitch, so a pitch set by an overload lasts only for that
		// one playback.
		m_Source[m_SourceCounter].pitch = m_Pitch;
		m_Source[m_SourceCounter].Play();

		m_SourceCounter++;

		// With 3 sources, successive calls use sources 0, 1, 2, 0, and so on.
		if(m_SourceCounter >= m_Source.Count){
			m_SourceCounter = 0;
		}
	}


	void Play(AudioClip Clip, float pitch){
		m_PrevCounter = m_SourceCounter;
		
		m_Source[m_SourceCounter].clip = Clip;
		m_Source[m_SourceCounter].volume = m_Volume;
		m_Source[m_SourceCounter].mute = m_Mute;
		m_Source[m_SourceCounter].pitch = pitch;
		m_Source[m_SourceCounter].Play();
		
		m_SourceCounter++;
		
		if(m_SourceCounter >= m_Source.Count){
			m_SourceCounter = 0;
		}
	}

	AudioClip GetClip(List<AudioClip> Clips){
		// The int Random.Range excludes its max, so any index from 0 to Count - 1 can be picked.
		// An empty list throws on indexing.
		return (Clips[Random.Range(0 , Clips.Count)]);
	}

	public void SettMute(bool Mute){
		// Stored as well, so later Play calls apply the same mute to reused sources.
		m_Mute = Mute;

		i = 0;

		for(;i < m_Source.Count ; i++){
			m_Source[i].mute = Mute;
		}
	}
}
