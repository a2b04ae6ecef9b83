/*
 * Plays a list of sprite frames on a SpriteRenderer, each shown for its own `Time`, either once or
 * in a loop. `Done` is a one-frame signal raised when a non-looping run ends. `RandomStart`
 * offsets the first frame's duration so copies fall out of step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class KAnimationData
{
    public Sprite image;
    public float Time = 0.125f;

}

/// <summary>
/// `animationsData` needs at least one entry, because `change` indexes it directly.
/// </summary>
public class KsimpleAnimation : MonoBehaviour {

    public List<KAnimationData> animationsData;
    public float m_changeTime;
    int CurrentAnimation;
    public SpriteRenderer sprite;
    KAnimationData temp;
    public bool Loop;
    public bool Running;
    public bool Done;
    public float RandomStart;
    // Use this for initialization
	void Start () 
    {
        CurrentAnimation = 0;
        if(Running)
        {
         AnimationStart();
        }
        // This runs after `AnimationStart`, so the random value replaces the first frame's
        // duration.
        if(RandomStart != 0)
        {
        m_changeTime = UnityEngine.Random.Range(0, RandomStart);
        }
	}


    public void AnimationStart()
    {
        Running = true;
        CurrentAnimation = 0;
        change();
        Done = false;
    }

    public void AnimationStop()
    {
        Done = false;
        Running = false;

    }


    // Update is called once per frame
	void Update () 
    {
        // Clearing at the top of Update makes `Done` readable for exactly one frame after the run
        // ends.
        if(Done)
        {
            Done = false;
        }

        if(!Running)
        {
            return;
        }

        // A frame whose `Time` is 0 or less leaves the timer at 0 or below, so the animation stays
        // on that frame.
        if(m_changeTime > 0)
        {
            m_changeTime -= Time.deltaTime;
            
            if (m_changeTime > 0)
                return;
            
                
            CurrentAnimation++;
            if (CurrentAnimation >= animationsData.Count)
            {
                CurrentAnimation = 0;
                // A non-looping run ends with the last frame still displayed, although the index
                // is back at 0.
                if (!Loop)
                {
                    Done = true;
                    Running = false;
                    return;
                }
            }

            change();
        }
	}

    void change()
    {

        temp = animationsData[CurrentAnimation];
        sprite.sprite = temp.image;
        m_changeTime = temp.Time;
    }

    /// <summary>
    /// Setting the index does not change the sprite; the next advance shows the frame after it:
    /// setting 2 shows frame 3 when the current frame expires.
    /// </summary>
    public int AnimationNR
    {
        set { 

            CurrentAnimation = value;
        }
        get 
        {

            return CurrentAnimation;
        }
    }
}
