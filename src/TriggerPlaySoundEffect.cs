/*
 * Plays SoundName when the sibling Trigger reports m_Inside, then ignores contact for CheckTimer
 * seconds; with CheckTimer 0 it plays on every frame the contact lasts.
 */
using UnityEngine;

public class TriggerPlaySoundEffect : MonoBehaviour 
{
    private Trigger m_trigger;
    public string SoundName;

    public float CheckTimer = 0;

    /// <summary>
    /// Starts below zero so the first contact plays at once.
    /// </summary>
    float m_checkTimer = -1;
    // Use this for initialization
    void Start()
    {
        m_trigger = GetComponent<Trigger>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_checkTimer > 0)
        {
            m_checkTimer -= Time.deltaTime;
            return;
        }

        if (m_trigger.m_Inside)
        {
            SoundEffectPlayer.EffectPlayer.PlayEffect(SoundName);
            m_checkTimer = CheckTimer;
        }
    }
}
