// Stand-in for the screen-fade transition component (plugin not available here): keeps the covered state and the fade time; no drawing.
using UnityEngine;

public class EMTransition : MonoBehaviour
{
	public float duration = 0.5f;

	// True while the screen is covered or being covered.
	public bool State;

	// Runs Play(true) each time the object becomes active.
	public bool playOnEnable;

	float timeLeft;

	// True when no fade is running.
	public bool Done
	{
		get { return timeLeft <= 0f; }
	}

	void OnEnable()
	{
		if (playOnEnable)
			Play(true);
	}

	// Turns the direction over and runs the fade for duration seconds.
	// The argument is accepted as the scripts pass it; the stand-in does not use it.
	public void Play(bool play)
	{
		State = !State;
		timeLeft = duration;
	}

	void Update()
	{
		if (timeLeft > 0f)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft < 0f)
				timeLeft = 0f;
		}
	}
}
