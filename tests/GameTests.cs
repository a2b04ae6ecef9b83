// The game, scene 3, through the example's builder and commands, then the rules it rests on.
// Level 0 drives through on its own; level 1 has a pit to jump and a box to blast.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays scene 3 through scripted input and checks the game's state after each step. Game sets the
/// picked level before loading the scene, waits a second and, unless told not to, taps at 600,300
/// to start the run. Most tests then alternate Run commands (wait, tap, press, move, release, key)
/// with asserts on the kart, level, camera, music, effects, saved prefs and the logged Output. The
/// static properties read WorldHelper and Camera.main on every call, so they follow whichever scene
/// is loaded at that moment. The later tests call game objects directly to pin down single rules.
/// </summary>
public class GameTests : Play
{
	static KartRunner Kart { get { return WorldHelper.player; } }
	static StartLevel Level { get { return WorldHelper.startLevel; } }
	/// <summary>
	/// Camera.main is searched again on each read: the first active object tagged MainCamera that
	/// has a Camera.
	/// </summary>
	static Vector3 Cam { get { return Camera.main.transform.position; } }

	/// <summary>Scene 3 loaded directly with the level picked and, after a second, the tap that starts the run.</summary>
	static void Game(int level, bool tap = true)
	{
		// Set before Load, so the scene that loads builds this level; a later Game call in the
		// same test picks again.
		WorldHelper.LevelPicked = level;
		Load(3);
		Run("wait 1");
		// x 600 is a starting tap; the first test shows that a tap at x 100 does not start the
		// run.
		if (tap)
			Run("tap 600 300");
	}

	static AudioSource Music(string clip)
	{
		// First throws when no music source holds this clip, so a missing song fails the test at
		// once.
		return MusikPlayer.MPlayer.GetComponentsInChildren<AudioSource>().First(s => s.name == "AudioSourceMusik" && s.clip != null && s.clip.name == clip);
	}

	static bool Effect(string clip)
	{
		// True only while such a source is still playing, so the check must come soon after the
		// sound is triggered.
		return SoundEffectPlayer.EffectPlayer.GetComponentsInChildren<AudioSource>().Any(s => s.clip != null && s.clip.name == clip && s.isPlaying);
	}

	/// <summary>
	/// Start position of the first checkpoint in the chunk that is current now, where a restart is
	/// expected to put the kart.
	/// </summary>
	static Vector3 CheckpointStart() { return Level.level.CurrentObj.Points[0].PlayerStartPos.transform.position; }

	static string Text(string name) { return Find<tk2dTextMesh>(name).text; }

	/// <summary>
	/// Regex.Escape makes the braces and '=' literal, so 'Game_Level_Dead {LevelNumber=1}' is
	/// counted as plain text.
	/// </summary>
	int Count(string line) { return Regex.Matches(Output, Regex.Escape(line)).Count; }

	[Fact]
	public void TapRightOfTheLeftFifthStartsTheRunTimerAndCamera()
	{
		Game(0, false);
		// The tap at x 100 is ignored: the kart stays off, and the prompt and the timer keep their
		// text.
		Run("tap 100 300", "wait 0.5");
		Assert.False(Kart.enabled);
		Assert.Equal("Tap to start", Text("TapToStart"));
		Assert.Equal("00:00", Text("Timer"));
		float camX = Cam.x;
		// A tap at x 600 starts the kart, removes the prompt, starts the timer and the follow; a
		// second later the timer reads 01: and the camera has moved more than one unit.
		Run("tap 600 300", "wait 1");
		Assert.True(Kart.enabled);
		Assert.Equal(0, WorldHelper.GetItem(1));	// nothing thrown without a touch
		Assert.Null(GameObject.Find("TapToStart"));
		Assert.StartsWith("01:", Text("Timer"));
		Assert.True(Level.follow.enabled);
		Assert.True(Cam.x > camX + 1);
	}

	[Fact]
	public void KartDrivesDownTheSlopeFallsOverTheGapLandsAndIsTheShopsKart()
	{
		// The saved kart 2 is the only body shown, and its explosion sprite is what the dynamite
		// plays.
		PlayerPrefs.SetInt("currentKart", 2);
		Game(0);
		Assert.True(Kart.Karts[2].gameObject.activeSelf);
		Assert.False(Kart.Karts[0].gameObject.activeSelf || Kart.Karts[1].gameObject.activeSelf);
		Assert.Same(Kart.Karts[2], Kart.CurrentKart);
		Assert.Same(Kart.Karts[2].explotionSprite, Kart.GetComponent<ThrowDynamit>().playExp);
		Run("wait 1.5");	// on the slope
		Assert.True(Kart.Grounded);
		Assert.InRange(Kart.transform.position.y, -1.5f, -0.2f);
		// 330 to 336 degrees means tilted 24 to 30 degrees nose down on the slope.
		Assert.InRange(Kart.transform.rotation.eulerAngles.z, 330, 336);
		Run("wait 1.3");	// off the edge, over the gap
		Assert.False(Kart.Grounded);
		Assert.InRange(Kart.transform.position.y, -5.9f, -3.05f);
		Run("wait 0.5");	// on the lower track
		Assert.True(Kart.Grounded);
		// Landed at y -6 and level again, to 3 decimals.
		Assert.Equal(-6, Kart.transform.position.y, 3);
		Assert.Equal(0, Kart.transform.rotation.eulerAngles.z, 3);
		Assert.False(Kart.Dead);
	}

	[Fact]
	public void TapBlastsTheKartOverThePitAndAHeldAimThrowsDynamiteThatBlowsUpTheBox()
	{
		Game(1);
		Run("wait 0.8");
		// Throws counted before this test's two throws.
		int thrown = WorldHelper.GetItem(1);
		Run("tap 600 300", "wait 0.4");	// a quick tap before the pit
		Assert.False(Kart.Grounded);
		// Level 1 lies at y 1000 (see the next-level test), so above 1000.5 means the blast lifted
		// the kart off the track.
		Assert.True(Kart.transform.position.y > 1000.5f);
		Run("wait 1.1", "press 600 300", "move 600 275", "wait 0.4");	// past the pit: hold, aiming a little down
		Assert.True(Kart.Grounded);
		// Holding the aim slows time and shows the aim image.
		Assert.True(Time.timeScale < 1);
		Assert.True(Kart.GetComponent<ThrowDynamit>().ThrowImg.activeSelf);
		Assert.NotNull(GameObject.Find("Box"));
		Run("release", "wait 0.7");
		Assert.Null(GameObject.Find("Box"));
		Assert.Contains(WorldHelper.LO.Expls, e => e.gameObject.activeSelf);
		// One throw for the quick tap and one for the held aim: two more.
		Assert.Equal(thrown + 2, WorldHelper.GetItem(1));
		Run("wait 1");
		Assert.False(Kart.Dead);
		Assert.True(Kart.transform.position.x > 23);
		// Time runs at full speed again after the release.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CoinsAreDrawnToTheKartCountedHeardAndGone()
	{
		PlayerPrefs.SetInt("TotalCoinsTaken", 4);
		PlayerPrefs.SetInt("Upgrade1", 5);
		Game(0);
		// Level 0 has three coins.
		Assert.Equal(3, EngineHost.Objects.Count(o => o.name == "LoadCoin(Clone)"));
		Run("wait 0.2");	// upgrade 1 at level 5 pulls from 3 units
		// After only 0.2 s the kart is still before x 3.5, yet one coin is already counted because
		// it was pulled in from a distance.
		Assert.True(Kart.transform.position.x < 3.5f);
		Assert.Equal(1, WorldHelper.GetItem(0));
		Run("wait 1");
		Assert.Equal(3, WorldHelper.GetItem(0));
		// 4 taken before plus the 3 of this run gives 7; every clone is gone and the coin effect
		// is playing.
		Assert.Equal(7, PlayerPrefs.GetInt("TotalCoinsTaken"));
		Assert.Equal(0, EngineHost.Objects.Count(o => o.name == "LoadCoin(Clone)"));
		Assert.True(Effect("Coin"));
	}

	[Fact]
	public void TriggersShowHelpBoostWarnLayTheBridgeSpeedUpAnimateAndBreak()
	{
		Game(0);
		Run("wait 0.3");
		// Find fails here if the help text is not up yet.
		Find("HelpText");
		Run("wait 1.5");	// past the help zone, in the boost on the slope
		Assert.Null(GameObject.Find("HelpText"));
		Assert.True(Effect("Boost"));
		float x = Kart.transform.position.x;
		Run("wait 0.5");
		// More than 3 units in 0.5 s beats the plain speed of about 5 units a second measured in
		// the last test.
		Assert.True(Kart.transform.position.x - x > 3);
		Run("wait 3.5");	// piece B: past the warning and the lever
		// The warning is made a child of the camera, so it is searched for among the camera's
		// children.
		Assert.Contains(Camera.main.transform.Cast<Transform>(), t => t.name == "Warning(Clone)");
		Assert.True(Find<EdgeCollider2D>("Bridge").enabled);
		Run("wait 2");	// over the bridge, through the speed zone, the animation zone and the planks
		Assert.False(Kart.Dead);
		// The speed zone leaves Speed at 6.
		Assert.Equal(6, Kart.Speed);
		Assert.True(Find<Animation>("Lamp").isPlaying);
		Assert.True(Find<Animator>("Wheel").enabled);
		Assert.Null(GameObject.Find("Planks"));
	}

	[Fact]
	public void DeathTheRestartButtonAndEscapeFadeAndPutTheKartBackAtTheLastCheckpoint()
	{
		Game(1);
		Run("wait 2");	// into the pit's kill zone
		Assert.True(Kart.Dead);
		// fead2.State is true while the death fade runs.
		Assert.True(WorldHelper.fead2.State);
		Assert.Contains("Game_Level_Dead {LevelNumber=1}", Output);
		Run("wait 0.6");
		Assert.False(Kart.Dead);
		Assert.False(Kart.enabled);
		// 0.6 s after the death the kart is back at the checkpoint, stopped, and the tap prompt
		// has returned.
		Assert.Equal(CheckpointStart(), Kart.transform.position);
		Assert.False(WorldHelper.fead2.State);
		Find("TapToStart");
		// The restart button during a run returns the kart to the same checkpoint and sets the
		// timer to 0.
		Run("tap 600 300", "wait 0.5", "tap RestartButton", "wait 0.6");
		Assert.Equal(CheckpointStart(), Kart.transform.position);
		Assert.Equal(0, Find<Timer>("Timer").GetTimer);
		// Escape does the same and leaves the kart stopped.
		Run("tap 600 300", "wait 0.5", "key Escape", "wait 0.6");
		Assert.Equal(CheckpointStart(), Kart.transform.position);
		Assert.False(Kart.enabled);
		// Three restarts: after the death, after the button and after Escape.
		Assert.Equal(3, Count("Game_Level_Restart {LevelNumber=1}"));
		Run("tap 600 300", "wait 0.8", "tap 600 300", "wait 3.5");	// over the pit, past the second checkpoint, into the box
		// The second death, at the box; the second checkpoint was passed, so the kart is put at
		// Points[1].
		Assert.Equal(2, Count("Game_Level_Dead {LevelNumber=1}"));
		Assert.Equal(Level.level.CurrentObj.Points[1].PlayerStartPos.transform.position, Kart.transform.position);
	}

	[Fact]
	public void TheGoalShowsTheWinScreenWithStarsAndSavesGoldStarsAndTheNextLevel()
	{
		// 10 gold before plus the 3 coins of level 0 should give 13.
		PlayerPrefs.SetInt("TotalC", 10);
		Game(0);
		// Two blasts on the lower track for the dynamite star, then the goal.
		Run("wait 4", "tap 600 300", "wait 1", "tap 600 300", "wait 4.5");
		Find("WinMenu");
		Assert.False(Kart.enabled);
		// The time text reads 0:20 while the timer itself stays under 20.
		Assert.Equal("0:20", Text("TimeText"));
		Assert.Equal("3", Text("CoinsText"));
		Assert.Equal("2", Text("DynamitText"));
		Assert.Equal(Color.yellow, Find<SpriteRenderer>("DynamitStar").color);
		Assert.True(Find<Timer>("Timer").GetTimer < 20);
		Assert.Equal(13, PlayerPrefs.GetInt("TotalC"));
		// Three stars saved for level 0, and CurrentLevel moves to 1.
		Assert.Equal(3, PlayerPrefs.GetInt("levelStars0"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Contains("Game_Level_Done {LevelNumber=0, stars=3}", Output);
		Run("wait 1");
		// A second later the coins star has grown past scale 1.
		Assert.True(Find("CoinsStar").transform.localScale.x > 1);
	}

	[Fact]
	public void WinScreenNextLevelPlaysLevel1AndLevelMenuGoesToScene2AfterTheAd()
	{
		Game(0);
		// Ten seconds reach the goal of level 0; the win test gets there in 4 + 1 + 4.5 = 9.5.
		Run("wait 10", "tap NextLevel", "wait 1");
		Assert.Equal(1, WorldHelper.LevelPicked);
		Assert.Equal("Level1", Level.level.name);
		// The kart starting at y 1000 shows that level 1 is built.
		Assert.Equal(1000, Kart.transform.position.y);
		Assert.Contains("Game_Level_Start {LevelNumber=1}", Output);
		// Scene 3 is loaded again to try the other win button.
		Game(0);
		Run("wait 10", "tap WinLevelMenu", "wait 0.6");
		// 0.6 s after the tap scene 3 is still loaded, but the ad has been asked for; scene 2
		// follows a second later.
		Assert.Equal(3, Application.loadedLevel);
		Assert.Contains("Ads: show interstitial", Output);
		Run("wait 1");
		Assert.Equal(2, Application.loadedLevel);
		// The last ad line comes before the last scene 2 load.
		Assert.True(Output.LastIndexOf("Ads: show interstitial") < Output.LastIndexOf("Loaded scene 2"));
	}

	[Fact]
	public void PauseMenuStopsTheGameContinuesAndLeavesForTheMainOrLevelMenu()
	{
		Game(0);
		Run("wait 1", "tap MenuButton", "wait 0.2");
		Find("PausedMenu");
		Assert.True(WorldHelper.GamePaused);
		Vector3 at = Kart.transform.position;
		string time = Text("Timer");
		Run("wait 1");
		// While paused, the kart and the timer stay unchanged for a whole second.
		Assert.Equal(at, Kart.transform.position);
		Assert.Equal(time, Text("Timer"));
		// The game song is turned down to 0.4 while paused.
		Assert.Equal(0.4f, Music("Game").volume, 1);
		Run("tap Continue", "wait 0.5");
		Assert.Null(GameObject.Find("PausedMenu"));
		Assert.False(WorldHelper.GamePaused);
		// After Continue the kart covers more than 2 units in 0.5 s.
		Assert.True(Kart.transform.position.x > at.x + 2);
		Run("tap MenuButton", "wait 0.6", "tap PauseMainMenu", "wait 0.2");
		Assert.Contains("Game_Level_Pause_MainMenu {LevelNumber=0}", Output);
		// Leaving for the main menu starts the fade; scene 1 comes after the ad.
		Assert.True(WorldHelper.fead2.State);
		Run("wait 1.5");
		Assert.Contains("Ads: show interstitial", Output);
		Assert.Equal(1, Application.loadedLevel);
		Game(0);
		// The level menu exit ends in scene 2.
		Run("wait 1", "tap MenuButton", "wait 0.6", "tap PauseLevelMenu", "wait 1.7");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void CameraFollowsAheadStopsOverTheStopLayerAndShakesOnExplosions()
	{
		Game(0);
		Run("wait 3");
		// Three seconds in, the camera is ahead of the kart.
		Assert.True(Cam.x > Kart.transform.position.x);
		Run("wait 4");	// over the stop zone of piece B
		// Over the stop zone the follow is flagged to stop, so the camera holds still.
		Assert.True(Level.follow.Stop);
		Vector3 still = Cam;
		float x = Kart.transform.position.x;
		Run("tap 600 300");
		bool shook = false;
		// Sampled every 0.02 s for 0.4 s, because a short shake could end between two longer
		// waits.
		for (int i = 0; i < 20; i++)
		{
			Run("wait 0.02");
			shook |= Cam != still;
		}
		Assert.True(shook);
		Assert.Equal(1, WorldHelper.skaka.SkakId);
		// When the shake is over, the camera is exactly back where it stood.
		Assert.Equal(still, Cam);
		// The blast still carried the kart on by more than 2 units.
		Assert.True(Kart.transform.position.x > x + 2);
	}

	[Fact]
	public void GameSongStartsByDirectSwitchFadesOnDeathAndEffectsPlayByName()
	{
		Game(1, false);
		AudioSource menu = Music("Menu");
		Assert.True(menu.isPlaying);
		// Without the start tap, the menu song is still fading in: between 0.3 and 0.7.
		Assert.InRange(menu.volume, 0.3f, 0.7f);
		Run("tap 600 300");
		// The tap switches at once: game song at full volume and menu song silent, with no wait.
		Assert.Equal(1, Music("Game").volume);
		Assert.Equal(0, menu.volume);
		Run("wait 2");
		Assert.True(Kart.Dead);
		Run("wait 0.3");
		// 0.3 s after the death the game song is down to about 0.5.
		Assert.Equal(0.5f, Music("Game").volume, 1);
		Run("wait 0.7", "tap RestartButton");
		Assert.True(Effect("Button"));
		Run("wait 1", "tap 600 300", "wait 0.5");
		Assert.Equal(1, Music("Game").volume);
		// Only one source holds the game song after the restart.
		Assert.Single(MusikPlayer.MPlayer.GetComponentsInChildren<AudioSource>(), s => s.clip != null && s.clip.name == "Game");
	}

	// The rules the game rests on.

	[Fact]
	public void InTheAirOnlyTwoThrowsCountAndAWeakThrowBlowsUpNearTheKart()
	{
		Game(0);
		Run("wait 0.3");
		// TotalThrows is the saved count of throws.
		int thrown = PlayerPrefs.GetInt("TotalThrows");
		Run("press 600 300", "wait 0.15", "release", "wait 0.8");	// the kart catches up with its weak throw
		Assert.Contains(WorldHelper.LO.Expls, e => e.gameObject.activeSelf);
		// The weak throw's blast has lifted the kart.
		Assert.False(Kart.Grounded);
		Run("tap 600 300", "wait 0.3", "tap 600 300", "wait 0.3");	// two blasts in the air
		// The weak throw plus the two taps in the air make 3.
		Assert.Equal(thrown + 3, PlayerPrefs.GetInt("TotalThrows"));
		Run("tap 600 300", "wait 0.3");
		Assert.False(Kart.Grounded);
		// A third throw in the air is not counted.
		Assert.Equal(thrown + 3, PlayerPrefs.GetInt("TotalThrows"));
		Run("wait 1.5", "tap 600 300", "wait 0.3");	// landed: the count is back
		Assert.Equal(thrown + 4, PlayerPrefs.GetInt("TotalThrows"));
	}

	[Fact]
	public void DyingWhileAimingBringsTheTimeBack()
	{
		Game(1);
		Run("wait 1", "press 600 300", "wait 0.5");
		// Time slows while the press is held.
		Assert.True(Time.timeScale < 1);
		Run("wait 0.7");	// still aiming when the kart falls into the pit
		Assert.True(Kart.Dead);
		// The death while still pressing puts time back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ARestartReturnsToTheLastCheckpointsChunkPlacedWhereTheTrackNowEnds()
	{
		Game(0);
		Run("wait 2.9");	// over the gap: piece B is out, its checkpoint not reached
		// Current is 1 because piece B is placed; ChunkNr stays 0 until its checkpoint is reached.
		Assert.Equal(1, Level.level.Current);
		Assert.Equal(0, Level.ChunkNr);
		Run("key Escape", "wait 0.6");
		Assert.Equal(0, Level.level.Current);
		Assert.Equal(new Vector3(62, -6, 0), Kart.transform.position);	// piece A again, from where piece B ends
		Assert.True(Level.level.Prev == null);
		Run("tap 600 300", "wait 6");	// past piece B's checkpoint
		Assert.Equal(1, Level.ChunkNr);
		Run("key Escape", "wait 0.6");
		Assert.Equal(1, Level.level.Current);
		Assert.Equal("PieceB(Clone)", Level.level.CurrentObj.name);
		// Now the restart puts the kart at piece B's own checkpoint.
		Assert.Equal(CheckpointStart(), Kart.transform.position);
	}

	[Fact]
	public void TimerShowsSecondsAndHundredths()
	{
		Game(0);
		Run("wait 3");
		Timer timer = Find<Timer>("Timer");
		Assert.Matches(@"^03:\d\d$", Text("Timer"));
		// Hundredths after the colon: a GetTimer of 3.047 gives (3.047 - 3) * 100 = 4.7, cut to 4,
		// shown as 03:04.
		Assert.Equal(((int)((timer.GetTimer - 3) * 100)).ToString("00"), Text("Timer").Substring(3));
	}

	[Fact]
	public void StarsCountTimeCoinsAndDynamiteAndTheBestIsKept()
	{
		Game(0, false);
		// The win menu is driven directly, without a run; each SetData call saves stars for the
		// given level.
		WinMenu win = Level.handler.winMenu;
		win.SetData(4, 30, 5, 2, 31.5f, 5, 1);	// too slow, every coin, too few throws
		// Only the coins star: 31.5 is over the shown 0:30, and 1 throw is below 2.
		Assert.Equal(1, PlayerPrefs.GetInt("levelStars4"));
		Assert.Equal(Color.gray, win.m_zones[0].star.color);
		Assert.Equal(Color.yellow, win.m_zones[1].star.color);
		Assert.Equal(Color.gray, win.m_zones[2].star.color);
		Assert.Equal("0:30", win.m_zones[0].Text1.text);
		// 12 is under 30, with all 5 coins and 2 throws: three stars.
		win.SetData(4, 30, 5, 2, 12, 5, 2);
		Assert.Equal(3, PlayerPrefs.GetInt("levelStars4"));
		win.SetData(4, 30, 5, 2, 40, 0, 0);
		// A worse run keeps the best of 3.
		Assert.Equal(3, PlayerPrefs.GetInt("levelStars4"));
		// Gold adds up over the calls: 5 + 5 + 0 = 10.
		Assert.Equal(10, PlayerPrefs.GetInt("TotalC"));
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.False(win.HelpInfo.activeSelf);
		win.SetData(0, 30, 5, 2, 40, 0, 0);
		// HelpInfo is hidden for level 4 and shown for level 0.
		Assert.True(win.HelpInfo.activeSelf);
	}

	[Fact]
	public void SongsChangeByStopAndGoOrFeadInNew()
	{
		Game(0, false);
		MusikPlayer music = MusikPlayer.MPlayer;
		Run("wait 1.2");	// GameHandler's CrossFeed to the menu song is done
		Assert.Equal(1, Music("Menu").volume);
		// StopAndGo: the old song fades out before the new one begins.
		music.PlaySong("Game", "Musik", MusikPlayerState.StopAndGo);
		Run("wait 1");
		// After 1 s the menu song is halfway down and the game song has not started.
		Assert.Equal(0.5f, Music("Menu").volume, 1);
		Assert.Equal(0, Music("Game").volume);
		Run("wait 1.5");
		Assert.Equal(0, Music("Menu").volume);
		// The game song rises only after the menu song is out.
		Assert.InRange(Music("Game").volume, 0.1f, 0.4f);
		float game = Music("Game").volume;
		// FeadInNew raises the new song while the old keeps its volume.
		music.PlaySong("Menu", "Musik", MusikPlayerState.FeadInNew);
		Run("wait 1");
		Assert.Equal(0.5f, Music("Menu").volume, 1);
		Assert.Equal(game, Music("Game").volume);
	}

	[Fact]
	public void AHolderWithOneSourceFadesItsSongIn()
	{
		GameObject go = Kit.Obj("Sound");
		// Kept inactive while its lists and settings are filled, then activated.
		go.SetActive(false);
		MusikPlayer music = go.AddComponent<MusikPlayer>();
		music.MusikList = new List<MusikData> { new MusikData { Name = "Menu", Clips = Kit.Clip("Menu") } };
		music.MusikHandlersData = new List<MusikHandlerData> { new MusikHandlerData { Name = "One", TotalSoundSourse = 1 } };
		music.MusikStandardSettings = new MusikSettings { MaxVolume = 1, FeedInTime = 0.5f };
		go.SetActive(true);
		music.PlaySong("Menu", "One", MusikPlayerState.FeadInNew);
		Run("wait 1");
		Assert.Equal(0.5f, Music("Menu").volume, 1);
		// A holder with only one source logs no error.
		Assert.DoesNotContain("Error", Output);
	}

	[Fact]
	public void KartRunnerBonusRunsFasterForItsTimeAndRestartClearsDeathSpeedAndBonus()
	{
		Game(0);
		Run("wait 0.2");
		float x = Kart.transform.position.x;
		// A bonus of 3 for 0.3 s: 2.3 to 2.6 units, about (5 + 3) * 0.3 = 2.4.
		Kart.AddBonus(0, 3, 0.3f);
		Run("wait 0.3");
		Assert.InRange(Kart.transform.position.x - x, 2.3f, 2.6f);
		x = Kart.transform.position.x;
		Run("wait 0.3");
		// After the bonus: 1.45 to 1.65, about 5 * 0.3 = 1.5.
		Assert.InRange(Kart.transform.position.x - x, 1.45f, 1.65f);
		Kart.Speed = 9;
		Kart.AddBonus(0, 3, 5);
		// Killed with Speed 9 and a long bonus, the kart does not move at all.
		Kart.Kill();
		x = Kart.transform.position.x;
		Run("wait 0.3");
		Assert.Equal(x, Kart.transform.position.x);
		Kart.Restart(new Vector3(2, 0, 0));
		Assert.False(Kart.Dead);
		Kart.AddBonus(1, 3, 1);
		Run("wait 0.3");
		// Back to the plain speed, so Restart dropped Speed 9 and the earlier bonus, and a kind 1
		// bonus adds no speed here.
		Assert.InRange(Kart.transform.position.x - 2, 1.45f, 1.65f);
	}
}
