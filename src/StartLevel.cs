/*
 * Runs one level attempt and its restarts. Awake loads the level chosen in WorldHelper.LevelPicked
 * and registers this object as WorldHelper.startLevel, which trigger scripts call into. Update is
 * a state machine checked in priority order: a pending win countdown, a restart waiting for the
 * WorldHelper.fead2 fade, a next-level load waiting for the same fade, waiting for a tap, and
 * otherwise play, where checkpoints are tested. Reached checkpoints set ChunkNr and CheckPointNr,
 * which RestartComponents uses to respawn the runner there.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartLevel : MonoBehaviour 
{
    public KartRunner runner;
    public CreateLevelPiceHandler level;
	public int CurrentLevel = 0;
    public float m_timer = 0;    
    public KFollow follow;
    public int ChunkNr = 0;    
    public int CheckPointNr = 0;    
    public bool Begin = false;
    public bool CanRestart = false;
    bool m_nextLevel = false;
    public bool DebugMode = false;
    public GameObject TapToStart;
    private bool m_firstTime = false;
	public Timer timer = null;
	public GameHandler handler = null;

    
	public LevelList levels = null;
    private void Awake()
    {
        // In DebugMode the level assigned in the inspector is kept.
        if(levels != null && !DebugMode)
            level = levels.GetLevel(WorldHelper.LevelPicked); 
        
		CurrentLevel = WorldHelper.LevelPicked;
        
        follow.gameObject.SetActive(true);

		WorldHelper.startLevel = this;

        WorldHelper.GamePaused = false;

        m_firstTime = true;

		// The level timer stays paused until the first tap.
		if( timer != null )
		    timer.Pause( true );
        
        CanRestart = true;

		handler = GetComponent<GameHandler>();

        Application.targetFrameRate = 45;

        if (ChartboostExample.obj != null)
            ChartboostExample.obj.LoadAdd();

        WorldHelper.items.Clear();
    }

    void Start()
    {
        //Restart
        RestartComponents();

        // log event with parameters
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("LevelNumber", WorldHelper.LevelPicked.ToString());
        FlurryAgent.Instance.logEvent("Game_Level_Start", parameters);
    }

    /// <summary>
    /// Only increments and fades here; Update later writes CurrentLevel to LevelPicked and reloads
    /// scene 3, whose Awake then loads the next level.
    /// </summary>
    public void NextLevel()
    {
        WorldHelper.fead2.Play( true );

        CurrentLevel++;

        m_nextLevel = true;
    }

    int face = 0;
    void RunNextLevelScene()
    {
	    // face counts the steps reached here; nothing reads it.
	    face = 0;

		WorldHelper.player.enabled = false;

		face++;
			
		m_win = true;

		face++;
		
		handler.Win(CurrentLevel, level, timer);

		face++;
    }

    float m_endTimer = 0;
	bool m_win = false;
	bool m_Restarting = false;
    void Update()
    {
        // Set by a goal checkpoint; this delays the win screen by 1.2 s.
        if (m_endTimer > 0)
        {
            m_endTimer -= Time.deltaTime;
            if (m_endTimer <= 0)
            {
                face = -1;
                RunNextLevelScene();
            }
        }
        else if (m_Restarting)
        {
            // The respawn happens only once the fade reports Done, and CanRestart stays false
            // until then.
            if (WorldHelper.fead2.Done)
            {
                RestartComponents();
                m_Restarting = false;
                CanRestart = true;

                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add("LevelNumber", WorldHelper.LevelPicked.ToString());
                FlurryAgent.Instance.logEvent("Game_Level_Restart", parameters);
            }
        }
        else if (m_nextLevel)
        { 
            if (WorldHelper.fead2.Done)
            {
                WorldHelper.LevelPicked = CurrentLevel;
                Application.LoadLevel(3);
            }
        }
        else if (!WorldHelper.GamePaused && Begin )
        {
            // A tap starts the run, but taps in the left 20% of the screen are ignored, e.g. x
            // below 200 on a 1000-pixel-wide screen.
            if (Input.GetMouseButtonUp(0))
            {
                if (Input.mousePosition.x < Screen.width * 0.2f)
                {
                    return;
                }
                Begin = false;

                runner.enabled = true;
                if (timer != null)
                    timer.Pause(false);

                if (TapToStart != null)
                    TapToStart.SetActive(false);

                // The game song starts only on the first tap in this scene; later restarts just
                // raise its volume.
                if (m_firstTime)
                {
                    MusikPlayer.MPlayer.PlaySong("Game", "Musik", MusikPlayerState.DirectSwitch, true);
                    m_firstTime = false;
                }

                MusikPlayer.MPlayer.FeadToVolume("Musik", 1, 2);

            }
        }
        else
        {

            // This branch runs while paused or after the start tap. The camera countdown runs only
            // after the tap, while checkpoints are tested in either case.
            if (!Begin)
            {
                if (m_timer > 0)
                {
                    m_timer -= Time.deltaTime;
                    if (m_timer <= 0)
                        follow.enabled = true;
                }

            }
            if (level != null)
            {
                for (int i = 0; i < level.CurrentObj.Points.Count; i++)
                {
                    CheckPoints(level.CurrentObj.Points[i], i);
                }
            }
        }
    }

    void CheckPoints(CheckPoint points, int i)
    {
        // Each checkpoint fires once, when the player comes within its Size distance.
        if (!points.Triggerd && Vector2.Distance( WorldHelper.PlayerPos,  points.CheckpointPos.transform.position) < points.Size)
        {
            points.Triggerd = true;

            if (points.Goal)
            {
                m_endTimer = 1.2f;
                follow.enabled = false;

                MusikPlayer.MPlayer.FeadToVolume("Musik", 0.5f, 2f);
                SoundEffectPlayer.EffectPlayer.PlayEffect("Win");

                if( timer != null )
                    timer.Pause(true);
            }
            else
            {
                // Saved for respawn, pairing the current chunk with this point's index in that
                // chunk's list.
                ChunkNr = level.Current;
                CheckPointNr = i;
            }
        }
    }

	/// <summary>
	/// Starts the fade unless it's already in its played state, and hands the respawn to Update
	/// through m_Restarting.
	/// </summary>
	public void Restart()
	{
		timer.Pause( true );
		
		if (!WorldHelper.fead2.State)
            WorldHelper.fead2.Play( true );
        
		m_Restarting = true;
        CanRestart = false;

		timer.Restart();

        WorldHelper.items.Clear();
        WorldHelper.GamePaused = false;

        MusikPlayer.MPlayer.FeadToVolume("Musik", 0.5f, 2f);

	    if (HelpCameraScreen.obj != null )
	    	HelpCameraScreen.obj.Restart();
	}

    /// <summary>
    /// Resets the flags, shows the tap prompt and sets Begin so Update waits for a tap. Then
    /// restarts the level at ChunkNr and places the runner and camera at checkpoint CheckPointNr.
    /// </summary>
    void RestartComponents()
    {
        m_nextLevel = false;
        m_win = false;

		handler.Hide();

        if (TapToStart != null)
            TapToStart.SetActive(true);
        
        Begin = true;

        if (level != null)
        {
            level.Restart(ChunkNr);
            if (level.CurrentObj.Points.Count > 0)
            {
                runner.Restart(level.CurrentObj.Points[CheckPointNr].PlayerStartPos.transform.position);
                runner.enabled = false;
                follow.transform.position = level.CurrentObj.Points[CheckPointNr].CameraStartPos.transform.position;
                m_timer = level.TimeBeforCamFollow;
            }
            else
            {
                // Without checkpoints, the runner restarts at its own default and the 0.001 s
                // timer enables follow almost at once after the tap.
                runner.Restart();
                runner.enabled = false;
                follow.transform.position = runner.transform.position;
                m_timer = 0.001f;
            }
            WorldHelper.fead2.Play(true);
        }
        else
        {
            runner.Restart();
            follow.transform.position = runner.transform.position;
            m_timer = 0.001f;
            WorldHelper.fead2.Play(true);
        }
        follow.Restart();

        // follow stays off until Update's m_timer countdown ends.
        follow.enabled = false;
    }

    /// <summary>
    /// Called by Box and TriggerKillPlayer through WorldHelper.startLevel.
    /// </summary>
    public void KillPlayer()
    {        
		timer.Pause( true );
		runner.Kill();
		Restart();

        // log event with parameters
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        parameters.Add("LevelNumber", WorldHelper.LevelPicked.ToString());
        FlurryAgent.Instance.logEvent("Game_Level_Dead", parameters);
    }
}
