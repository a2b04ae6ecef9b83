/*
 * Drives the end-of-level screen. `SetData` receives the results, scores up to three stars, stores
 * progress and the best star count in PlayerPrefs, and logs an analytics event. Update polls the
 * two buttons. Next level hands control to `WorldHelper.startLevel`. Level menu starts a fade and
 * menu music, then waits for the fade to finish before optionally showing an ad and loading scene
 * 2 one second later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WinMenu : MonoBehaviour
{

    public KButton NextLevel;
    public KButton LevelMenu;
    bool m_toMenu = false;

    public List<scoreZone> m_zones;

    public Color WinColor;
    public Color LoseColor;

    public GameObject HelpInfo;
    // Use this for initialization
    void Start()
    {
    }

    float m_Timer;
    int stars;
    // Update is called once per frame
    void Update()
    {
        if (m_toMenu)
        {
            if (WorldHelper.fead2.Done)
            {
                // `m_Timer` is exactly 1 only on the first frame after the fade, so the ad is
                // requested at most once.
                if (m_Timer == 1)
                {
              
                    Debug.Log(ChartboostExample.obj);
                    if (ChartboostExample.obj != null)
                    {
                        ChartboostExample.obj.ShowAdd();
                    }
                }
                m_Timer -= Time.deltaTime;
                if (m_Timer <= 0)
                {
                    Application.LoadLevel(2);
                }
            }
        }
        else
        {
            if (NextLevel)
            {
                if (NextLevel.State == StateButton.Pressed)
                {
                    WorldHelper.startLevel.NextLevel();
                    SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
                }
            }
            if (LevelMenu)
            {
                if (LevelMenu.State == StateButton.Pressed)
                {
                    WorldHelper.fead2.Play(true);
                    m_toMenu = true;
                    m_Timer = 1;
                    MusikPlayer.MPlayer.PlaySong("Menu", "Musik", MusikPlayerState.CrossFeed, true);
                    SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
                }
            }

           

        }


    }


    /// <summary>
    /// `m_zones` must hold at least three entries: time, coins and dynamite.
    /// </summary>
    public void SetData(int level, int time, int coins, int dynamits, float complitedTime, int takencoins, int throweddynamits)
    {

        WorldHelper.ChangeCoin(takencoins);
       
        Debug.Log("What LEVEL" + level);
        // A level of 0 or below shows the help panel.
        if (level <= 0)
        {
            HelpInfo.SetActive(true);
            
        }
        // The stored level is only raised or rewritten with the same value, never lowered.
        if (PlayerPrefs.GetInt("CurrentLevel") <= level)
        {
            Debug.Log(level);
            PlayerPrefs.SetInt("CurrentLevel", level);
            Debug.Log("Extra");
        }
        int number = 0;
        stars = 0;
        Debug.Log("hi");
        // Each goal met adds to `number`, and the star animation gets its position among the goals
        // met: if time and dynamite pass but coins fail, they get 1 and 2.
        if(time >= complitedTime)
        {
            Debug.Log(number);
            number++;
            m_zones[0].star.gameObject.GetComponent<BiggerStar>().Run(number);
        }

        // `stars` is counted inside `GetColor`, so a zone without `Text1` never adds to it even
        // when its goal is met.
        if (m_zones[0].Text1)
            m_zones[0].Set(GetClock(time) + string.Empty, GetColor(time >= complitedTime));
        
        
        if(coins <= takencoins)
        {
            number++;
            Debug.Log(number);
            m_zones[1].star.gameObject.GetComponent<BiggerStar>().Run(number);
        }
        
        if (m_zones[1].Text1)
            m_zones[1].Set(coins + string.Empty, GetColor(coins <= takencoins));

       
        if(dynamits <= throweddynamits)
        {

            number++;
            Debug.Log(number);
            m_zones[2].star.gameObject.GetComponent<BiggerStar>().Run(number);
        }
    
        if (m_zones[2].Text1)
            m_zones[2].Set(dynamits + string.Empty, GetColor(dynamits <= throweddynamits));

        Debug.Log("CHECKSTUFF");
        // Only a better result is saved, so replaying a level cannot lower its star record.
        if (PlayerPrefs.GetInt("levelStars" +level, 0) < stars)
        {
            PlayerPrefs.SetInt("levelStars" + level, stars);
            Debug.Log("sss"+number);
        }
        Debug.Log(stars);
        
       Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("LevelNumber", level.ToString());
        parameters.Add("stars", stars.ToString());
        FlurryAgent.Instance.logEvent("Game_Level_Done", parameters);
        
    }
    /// <summary>
    /// Formats seconds as m:ss, so 125 gives "2:05" and 70 gives "1:10".
    /// </summary>
    string GetClock(float time)
    {
        int minutes = (int)(time / 60);
        int seconds = (int)(time - minutes *60);
        if (seconds > 9)
        {
            return minutes + ":" + seconds;
        }
        else
            return minutes + ":0"  + seconds;
    }
    /// <summary>
    /// Has a side effect: each winning call adds one to `stars`.
    /// </summary>
    Color GetColor(bool won)
    {
        if (won)
        {
            stars++;
            return WinColor;
        }
        else
            return LoseColor;
    }

}
[Serializable]
public class scoreZone
{
    public tk2dTextMesh Text1;
    public tk2dTextMesh Text2;
    public SpriteRenderer star;
    /// <summary>
    /// Tints the star only when one is assigned, but always writes both texts, so `Text2` must be
    /// set.
    /// </summary>
    public void Set(string text, Color C)
    {
        if(star)
        {
         star.color = C;
        }
        Text1.text = text;
        Text2.text = text;
    }
}
