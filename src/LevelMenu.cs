/*
 * Level select screen showing levels in pages of five. nr is the first-level offset of the page,
 * and the page index is saved as "CurrentLevelSide". Each MenuLevelData is recalculated from nr
 * whenever nr changes. Update slides the camera toward the shop while a shop panel is open;
 * otherwise it handles the shop, page, menu and level buttons. Picking a level or the menu starts
 * trans, and the scene loads only after trans reports Done.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour
{
    public MenuLevelData[] levels;
    
    public int TotalLevels = 20;
    public LevelNodeInfo[] levelButtons;

    public EMTransition trans;
    bool m_runLevel = false;
    int m_currentLevel = 0;

    public KButton MenuButton;
    bool m_toMenu = false;

    public KButton ShopMenuButton;
    public GameObject ShopObject;
    public GameObject ShopObject2;

    public Vector3 TargetPos;
    public Vector3 firstPos;
    public GameObject m_Camera;

    public KButton next;
    public KButton prev;
    public int nr = 0;

    void Awake()
    {
        firstPos = m_Camera.transform.position;

        m_runLevel = false;
        // Read here but not used.
        m_currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);

		// Collects level buttons from children at runtime, replacing whatever was assigned in the
		// inspector.
		levelButtons = GetComponentsInChildren<LevelNodeInfo>();

        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].Calc(nr, TotalLevels);
        }

        // Restores the saved page, e.g. page 3 gives nr 15; with TotalLevels 20, 15 >= 15 hides
        // next because this is the last page.
        int value = PlayerPrefs.GetInt("CurrentLevelSide", 0);

        if ( value > 0 )
        {
            prev.gameObject.SetActive(true);
            nr += value * 5;
            if (nr >= TotalLevels - 5)
                next.gameObject.SetActive(false);

            Calc();
        }

    }
    void Update()
    {
        // Pressing C wipes every PlayerPrefs key, including the saved page.
        if (Input.GetKeyDown(KeyCode.C))
            PlayerPrefs.DeleteAll();

        if (ShopObject.activeInHierarchy || ShopObject2.activeInHierarchy)
        {
            // Lerp eases, and MoveTowards adds at least 5 units per second so the camera actually
            // arrives rather than approaching forever.
            m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, TargetPos,  Time.deltaTime);
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position, TargetPos, Time.deltaTime * 5);
        }
        else
        {
            if (ShopMenuButton.State == StateButton.Pressed )
            {
                ShopObject.SetActive(true);                
                FlurryAgent.Instance.logEvent("Menu_Shop");
            }

            m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, firstPos, Time.deltaTime);
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position, firstPos, Time.deltaTime * 5);

            // Page buttons and pending scene loads wait for the transition to finish; a menu
            // request is checked before a picked level.
            if (trans.Done == true)
            {
                if (m_toMenu)               
                {
                    Application.LoadLevel(1);
                    return;
                }
                else
                    if( m_runLevel )
                    {
                        Application.LoadLevel(3);
                        return;
                    }
                    else
                        if (next.State == StateButton.Pressed)
                        {
                            prev.gameObject.SetActive(true);
                            
						    // Keeps the saved page in step with nr, so coming back to this screen
						    // reopens the same page.
						    PlayerPrefs.SetInt("CurrentLevelSide",  PlayerPrefs.GetInt("CurrentLevelSide", 0) + 1 );

                            nr += 5;

                            if (nr >= TotalLevels - 5)
                                next.gameObject.SetActive(false);

                            Calc();
                            return;
                        }
                        else
                            if (prev.State == StateButton.Pressed)
                            {
                                next.gameObject.SetActive(true);
                                
								PlayerPrefs.SetInt("CurrentLevelSide",  PlayerPrefs.GetInt("CurrentLevelSide", 0) - 1 );
								
								nr -= 5;
                                // Clamps at the first page and hides prev there.
                                if(nr <= 0)
                                {
                                    prev.gameObject.SetActive(false);
                                    nr = 0;
                                }
                            
                                Calc();
                                return;
                            }
            }

            // Menu and level buttons are polled even while the transition is still running.
            if (MenuButton.State == StateButton.Pressed)
            {
                trans.Play(true);
			    m_toMenu = true;
                return;
            }

            // Once a level is picked, further level presses are ignored until the scene loads.
            if (!m_runLevel)
            {
			    for( int i=0; i < levelButtons.Length;i++)			    
                    CheckButton(levelButtons[i]);
            }
        }
    }

    void Calc()
    {
        for (int i = 0; i < levels.Length; i++)
        { 
            levels[i].Calc(nr, TotalLevels);
        }
    }

    /// <summary>
    /// Hands the chosen level to WorldHelper.LevelPicked, which StartLevel reads on load, then
    /// starts the transition and lowers the music.
    /// </summary>
    void CheckButton(LevelNodeInfo info)
    {
        if (info.button.State == StateButton.Pressed)
        {
            Debug.Log(info.nr );
            WorldHelper.LevelPicked = info.nr;
            trans.Play(true);
            m_runLevel = true;
			MusikPlayer.MPlayer.FeadToVolume( "Musik", 0.4f, 0.5f);
		    SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
        }    
    }
}
