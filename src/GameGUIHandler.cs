/*
 * Handles the in-game menu and restart buttons. The menu button toggles MenuObj together with the
 * global pause flag and the music volume. The restart button calls StartLevel.Restart only when
 * the level allows it.
 */
using UnityEngine;

public class GameGUIHandler : MonoBehaviour
{
	private StartLevel level;

	public KButton Restart;

	public KButton MenueScreen;

	public GameObject MenuObj;

	private void Start()
	{
		level = GetComponent<StartLevel>();
	}

	private void Update()
	{
		// Because of the else-if, a menu press takes priority and a restart press in the same
		// frame is ignored.
		if (MenueScreen && MenueScreen.State == StateButton.Pressed)
		{
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
			if (MenuObj.activeInHierarchy)
			{
				MenuObj.SetActive(false);
				WorldHelper.GamePaused = false;
				MusikPlayer.MPlayer.FeadToVolume("Musik", 1f, 2f);
			}
			else
			{
				MenuObj.SetActive(true);
				WorldHelper.GamePaused = true;
				MusikPlayer.MPlayer.FeadToVolume("Musik", 0.4f, 2f);
			}
		}
		else if (Restart && level.CanRestart && Restart.State == StateButton.Pressed)
		{
			level.Restart();
			SoundEffectPlayer.EffectPlayer.PlayEffect("Button");
		}
	}
}
