/*
 * Drives the pause menu. Continue closes the menu and resumes play. Main Menu and Level Menu start
 * a fade, cross-fade to the menu song and log an analytics event, then set m_toMenu so later
 * frames only wait for the fade. Once the fade is done, an ad is requested on the first such
 * frame. After m_Timer counts down one second, scene 1 or 2 is loaded depending on main.
 */
using System.Collections.Generic;
using UnityEngine;

public class PausedMenu : MonoBehaviour
{
	public KButton Continue;

	public KButton MainMenu;

	public KButton LevelMenu;

	private bool m_toMenu;

	private float m_Timer;

	private bool main;

	private void Start()
	{
	}

	private void LateUpdate()
	{
		if (m_toMenu)
		{
			if (WorldHelper.fead2.Done)
			{
				// m_Timer is exactly 1 only on the first frame after the fade ends, since a press
				// sets it to 1 and it is decreased only after this check, so the ad is requested
				// once.
				if (m_Timer == 1f)
				{
					Debug.Log(ChartboostExample.obj);
					if (ChartboostExample.obj != null)
					{
						ChartboostExample.obj.ShowAdd();
					}
				}
				m_Timer -= Time.deltaTime;
				if (m_Timer <= 0f)
				{
					if (main)
					{
						Application.LoadLevel(1);
					}
					else
					{
						Application.LoadLevel(2);
					}
				}
			}
			// While leaving, this return stops button presses from being handled again.
			return;
		}
		if (MainMenu && MainMenu.State == StateButton.Pressed)
		{
			WorldHelper.fead2.Play(true);
			m_toMenu = true;
			m_Timer = 1f;
			MusikPlayer.MPlayer.PlaySong("Menu", "Musik", MusikPlayerState.CrossFeed);
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
			main = true;
			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ "LevelNumber", WorldHelper.LevelPicked.ToString() }
			};
			FlurryAgent.Instance.logEvent("Game_Level_Pause_MainMenu", parameters);
		}
		// If both menu buttons are pressed in one frame, this later block wins and leaves main
		// false, so scene 2 is loaded.
		if (LevelMenu && LevelMenu.State == StateButton.Pressed)
		{
			WorldHelper.fead2.Play(true);
			m_toMenu = true;
			m_Timer = 1f;
			MusikPlayer.MPlayer.PlaySong("Menu", "Musik", MusikPlayerState.CrossFeed);
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
			main = false;
			Dictionary<string, string> parameters = new Dictionary<string, string>
			{
				{ "LevelNumber", WorldHelper.LevelPicked.ToString() }
			};
			FlurryAgent.Instance.logEvent("Game_Level_Pause_LevelMenu", parameters);
		}
		if (Continue && Continue.State == StateButton.Pressed)
		{
			gameObject.SetActive(false);
			Continue.State = StateButton.Nothing;
			WorldHelper.GamePaused = false;
			MusikPlayer.MPlayer.FeadToVolume("Musik", 1f, 2f);
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
		}
	}
}
