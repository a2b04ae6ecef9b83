/*
 * Enlarges this object by `ScaleButton` while its KButton reports `Inside`, and restores the base
 * scale 0.2 s after `Inside` ends. The base scale is either the starting local scale or
 * `scaleToUse`.
 */
using UnityEngine;

public class KHoldScale : MonoBehaviour {

    KButton button;
    public float ScaleButton = 1.2f;
    Vector3 StartScale;
    bool Scaled;

    public bool UseScale;
    public Vector3 scaleToUse;

	// Use this for initialization
	void Start ()
    {
        button = GetComponent<KButton>();
        StartScale = button.transform.localScale;
        if (UseScale)
        {
            StartScale = scaleToUse;
        }

	}

    float m_timer = 0.2f;
    // Update is called once per frame
	void Update ()
    {
        if (button.Inside && Scaled == false)
        {
            m_timer = 0.2f;
            // Scales from the stored base, not the current scale, so repeated presses never
            // compound.
            transform.localScale = StartScale * ScaleButton;
            Scaled = true;
        }
        else if (button.Inside == false && Scaled == true)
        {
            // The restore is delayed, so a one-frame `Inside` still shows a visible pulse of at
            // least 0.2 s.
            if (m_timer > 0)
            {
                m_timer -= Time.deltaTime;
                return;
            }
            transform.localScale = StartScale;
            Scaled = false;
        }
	}
}
