/*
 * Sets up the scene and shows the win screen. Awake creates the sound handler from
 * DebugSoundHandler if no MusikPlayer exists, starts the menu song, hides TapToStart and pauses
 * the game. Win fills winMenu with the level's time, coins and dynamite counts, the timer and two
 * items, and raises the stored CurrentLevel.
 */
using UnityEngine;

public class GameHandler : MonoBehaviour
{
	private GumblerMatch m_Match;

	public GameObject DebugSoundHandler;

	public WinMenu winMenu;

	public GameObject All;

	public KButton Play;

	public GameObject TapToStart;

	public KButton OpenGumbler;

	public GameObject NotGUMBLERgame;

	public GameObject GUMBLERgame;

	private void Awake()
	{
		// The next line dereferences MusikPlayer.MPlayer, so the instantiated prefab must set it
		// during its own Awake.
		if (MusikPlayer.MPlayer == null)
		{
			Instantiate(DebugSoundHandler);
		}
		MusikPlayer.MPlayer.PlaySong("Menu", "Musik");
		if (TapToStart != null)
		{
			TapToStart.SetActive(false);
		}
		WorldHelper.GamePaused = true;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Hide()
	{
		winMenu.gameObject.SetActive(false);
	}

	public void Win(int CurrentLevel, CreateLevelPiceHandler level, Timer timer)
	{
		winMenu.gameObject.SetActive(true);
		winMenu.SetData(CurrentLevel, level.LevelTime, level.LevelCoins, level.LevelDynamits, timer.GetTimer, WorldHelper.GetItem(0), WorldHelper.GetItem(1));
		// CurrentLevel only moves up: finishing level 3 stores 4 unless 4 or more is already
		// stored, so replaying older levels keeps unlock progress.
		if (PlayerPrefs.GetInt("CurrentLevel", 0) < CurrentLevel + 1)
		{
			PlayerPrefs.SetInt("CurrentLevel", CurrentLevel + 1);
		}
	}
}
