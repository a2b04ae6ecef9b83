// Scene 3: the game. The Game object (GameHandler first, so its Awake makes the music player when
// the scene is loaded directly), the camera with its screens (timer, buttons, tap to start, help,
// win and pause menus, fade), the dynamite pool, the kart and two levels of two pieces each.
// Level 0 can be driven through without a tap; level 1 has a pit to jump and a box to blast.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// Layers: the track, where the camera stops, the dynamite, and the zones dynamite must not set off.
	public const int GameGround = 8, GameStop = 9, GameDynamit = 10, GameZones = 11;

	static void BuildGame()
	{
		Physics2D.IgnoreLayerCollision(GameDynamit, GameZones);
		GameObject prefabs = Kit.Prefabs();

		GameObject game = Kit.Obj("Game");
		GameHandler handler = game.AddComponent<GameHandler>();
		handler.DebugSoundHandler = Kit.Keeper(prefabs);
		StartLevel start = game.AddComponent<StartLevel>();
		RestartGame restart = game.AddComponent<RestartGame>();
		GameGUIHandler gui = game.AddComponent<GameGUIHandler>();

		// The camera and what it shows.
		GameObject cam = Kit.Cam("Main Camera", 3, 2).gameObject;
		KFollow follow = cam.AddComponent<KFollow>();
		follow.ForwardDist = 3;
		follow.FollowXSpeed = 4;
		follow.FollowYSpeed = 3;
		follow.m_offcet = new Vector3(0, -2, 0);
		follow.layerMask = 1 << GameStop;
		KSkaka skaka = cam.AddComponent<KSkaka>();
		skaka.TotalSkak = 6;
		skaka.SkakBetweenTime = 0.03f;
		skaka.RandomSkakNr = new Vector3(0.3f, 0.3f, 0);
		skaka.LerpBack = true;
		GameObject warning = Kit.Obj("Warning", prefabs);
		Kit.Sprite(warning, 2, 2);
		warning.AddComponent<DestroyInSec>().sec = 2;
		cam.AddComponent<ShowCameraSign>().warnings = new List<GameObject> { warning };
		GameObject helpText = Kit.Text("HelpText", cam, 0, 2.5f, "Hold to aim, release to throw").gameObject;
		helpText.SetActive(false);
		cam.AddComponent<HelpCameraScreen>().texts = new List<GameObject> { helpText };
		start.follow = follow;
		start.timer = Kit.Text("Timer", cam, 0, 4.3f, "00:00").gameObject.AddComponent<Timer>();
		start.TapToStart = handler.TapToStart = Kit.Text("TapToStart", cam, 0, 1, "Tap to start").gameObject;
		restart.fead = Kit.Fade("Fade", cam, true);
		// In the left fifth of the screen, where taps neither start the run nor throw.
		gui.MenueScreen = Kit.Button("MenuButton", cam, -6.5f, 4.2f, 1, 1);
		gui.Restart = Kit.Button("RestartButton", cam, -6.5f, 3, 1, 1);

		GameObject pausedObj = Kit.Obj("PausedMenu", cam);
		PausedMenu paused = pausedObj.AddComponent<PausedMenu>();
		paused.Continue = Kit.Button("Continue", pausedObj, 0, 1.5f);
		paused.MainMenu = Kit.Button("PauseMainMenu", pausedObj, 0, 0);
		paused.LevelMenu = Kit.Button("PauseLevelMenu", pausedObj, 0, -1.5f);
		pausedObj.SetActive(false);
		gui.MenuObj = pausedObj;

		GameObject winObj = Kit.Obj("WinMenu", cam);
		WinMenu win = winObj.AddComponent<WinMenu>();
		win.WinColor = Color.yellow;
		win.LoseColor = Color.gray;
		win.m_zones = new List<scoreZone>();
		foreach (string zone in new[] { "Time", "Coins", "Dynamit" })
		{
			float y = 2 - 1.2f * win.m_zones.Count;
			GameObject star = Kit.Obj(zone + "Star", winObj, -2, y);
			star.AddComponent<BiggerStar>();
			win.m_zones.Add(new scoreZone { Text1 = Kit.Text(zone + "Text", winObj, 1, y), Text2 = Kit.Text(zone + "Shadow", winObj, 1.05f, y - 0.05f), star = Kit.Sprite(star) });
		}
		win.NextLevel = Kit.Button("NextLevel", winObj, 2, -2.5f);
		win.LevelMenu = Kit.Button("WinLevelMenu", winObj, -2, -2.5f);
		win.HelpInfo = Kit.Text("HelpInfo", winObj, 0, -3.8f, "Take every coin and throw dynamite for all stars").gameObject;
		win.HelpInfo.SetActive(false);
		winObj.SetActive(false);
		handler.winMenu = win;

		// The dynamite pool: a template LevelObjects copies, and the explosion and coin prefabs.
		GameObject objects = Kit.Obj("LevelObjects");
		LevelObjects lo = objects.AddComponent<LevelObjects>();
		GameObject dynamit = Kit.Obj("Dynamit", objects);
		dynamit.layer = GameDynamit;
		Kit.Sprite(dynamit, 0.3f, 0.3f);
		lo.Dynamit = dynamit.AddComponent<Dynimit>();
		lo.Dynamit.render = dynamit.AddComponent<TrailRenderer>();
		dynamit.AddComponent<Rigidbody2D>();
		dynamit.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		dynamit.GetComponent<BoxCollider2D>().isTrigger = true;
		GameObject expl = Kit.Obj("Explosion", prefabs);
		lo.ExplAnimation = Kit.Animation(expl, 3);
		expl.AddComponent<KillOnDoneAnimation>();
		lo.Coin = Kit.Obj("Coin", prefabs);
		lo.Coin.AddComponent<Coin>().LoadCoin = GameLoadCoin(prefabs);

		// The kart: one KartItems for each kart of the shop, the throw, the dust.
		GameObject kart = Kit.Obj("Kart", null, 2, 0);
		kart.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 1);
		kart.GetComponent<BoxCollider2D>().offset = new Vector2(0, 0.5f);
		kart.AddComponent<Rigidbody2D>().isKinematic = true;
		KartRunner runner = kart.AddComponent<KartRunner>();
		runner.GroundLayer = 1 << GameGround;
		runner.kfollow = follow;
		for (int i = 0; i < 3; i++)
		{
			GameObject body = Kit.Obj("Kart" + i, kart, 0, 0.5f);
			Kit.Sprite(body, 1.4f, 1);
			KartItems items = body.AddComponent<KartItems>();
			items.kartParticle = body.AddComponent<ParticleEmitter>();
			items.throwAnimation = Kit.Animation(Kit.Obj("Throw", body, 0.3f, 0.5f), 2);
			items.explotionSprite = Kit.Animation(Kit.Obj("Blast", body, 0, -0.3f), 3);
			runner.Karts.Add(items);
		}
		ThrowDynamit thrower = kart.AddComponent<ThrowDynamit>();
		thrower.ThrowPoint = Kit.Obj("ThrowPoint", kart, 0.5f, 1.3f);
		thrower.ThrowPoint.transform.localRotation = Quaternion.Euler(0, 0, 30);
		thrower.ThrowImg = Kit.Obj("ThrowImg", thrower.ThrowPoint, 0.5f, 0);
		Kit.Sprite(thrower.ThrowImg, 1, 0.2f);
		thrower.ThrowImg.SetActive(false);
		GameObject dust = Kit.Obj("DustPartikle", prefabs);
		Kit.Sprite(dust, 0.3f, 0.3f);
		dust.AddComponent<KsimplePartikle>();
		KsimplePartikleHandler dusts = Kit.Obj("Dust", kart, -0.7f, 0.1f).AddComponent<KsimplePartikleHandler>();
		dusts.PartikleCount = 10;
		dusts.partikel = new List<GameObject> { dust };
		dusts.Parent = Kit.Obj("DustHolder").transform;
		dusts.RotationDir = new Vector3(-1, 1, 0);
		dusts.ForcePower = new Vector2(1, 1);
		dusts.ASpeed = 2;
		dusts.addScale = new Vector3(0.5f, 0.5f, 0);
		start.runner = follow.runner = runner;
		follow.target = kart.transform;

		// The levels; a level not picked lies 1000 units up, too far to spawn its pieces.
		GameObject levelsObj = Kit.Obj("Levels");
		LevelList list = levelsObj.AddComponent<LevelList>();
		list.levelLists = new List<LevelList> { list };
		list.levels = new List<CreateLevelPiceHandler> {
			GameLevel(levelsObj, 0, 20, 3, 2, GamePieceA(prefabs), GamePieceB(prefabs)),
			GameLevel(levelsObj, 1, 30, 0, 2, GamePieceC(prefabs), GamePieceD(prefabs)) };
		start.levels = list;
	}

	static CreateLevelPiceHandler GameLevel(GameObject parent, int nr, int time, int coins, int dynamits, params LevelInfo[] parts)
	{
		CreateLevelPiceHandler level = Kit.Obj("Level" + nr, parent).AddComponent<CreateLevelPiceHandler>();
		level.parts = new List<LevelInfo>(parts);
		level.StartPunkt = new Vector3(0, 1000 * nr, 0);
		level.LevelTime = time;
		level.LevelCoins = coins;
		level.LevelDynamits = dynamits;
		return level;
	}

	// Flat start, coins, help text, a boost down the slope, then off the edge onto lower track.
	static LevelInfo GamePieceA(GameObject prefabs)
	{
		LevelInfo piece = GamePiece("PieceA", prefabs, -6);
		GameTrack(piece, "Track", 0, 0, 8, 0, 14, -3, 17, -3);
		GameTrack(piece, "Landing", 18.5f, -6, 30, -6);
		GameCheck(piece, "Start", 3, 0, false);
		for (int i = 0; i < 3; i++)
			Kit.Obj("LevelCoins", piece.gameObject, 5 + i, 0.5f).AddComponent<LevelCoins>();
		GameZone(piece, "HelpZone", 5, 1, 4, 3).gameObject.AddComponent<TriggerShowHelp>();
		Trigger boost = GameZone(piece, "Boost", 11, -1.5f, 2, 2);
		boost.gameObject.AddComponent<TriggerBonus>().value = 3;
		boost.gameObject.AddComponent<TriggerPlaySoundEffect>().SoundName = "Boost";
		boost.GetComponent<TriggerPlaySoundEffect>().CheckTimer = 1;
		GameZone(piece, "KillZone", 17.75f, -9, 3, 1).gameObject.AddComponent<TriggerKillPlayer>();
		return piece;
	}

	// A warning, a lever that lays the bridge over a deadly pit, a speed zone, the camera's stop
	// zone, animations, planks, a slope down and the goal.
	static LevelInfo GamePieceB(GameObject prefabs)
	{
		LevelInfo piece = GamePiece("PieceB", prefabs, 0);
		GameTrack(piece, "Track", 0, 0, 10, 0);
		EdgeCollider2D bridge = GameTrack(piece, "Bridge", 10, 0, 13, 0);
		bridge.enabled = false;
		GameTrack(piece, "Track2", 13, 0, 22, 0, 25, -1, 40, -1);
		GameCheck(piece, "Check", 2, 0, false);
		GameZone(piece, "WarningZone", 5, 0.5f, 1, 2).gameObject.AddComponent<TriggerShowWarning>();
		GameZone(piece, "Lever", 7, 0.5f, 1, 2).gameObject.AddComponent<TriggerRemoveCollider>().colliders = new List<EdgeCollider2D> { bridge };
		GameZone(piece, "PitKillZone", 11.5f, -4, 3, 1).gameObject.AddComponent<TriggerKillPlayer>();
		TriggerChangeSpeedOfPlayer speed = GameZone(piece, "SpeedZone", 15, 0.5f, 2, 2).gameObject.AddComponent<TriggerChangeSpeedOfPlayer>();
		speed.ChangeValue = 1;
		speed.OneChange = true;
		Trigger anim = GameZone(piece, "AnimationZone", 17, 0.5f, 1, 2);
		GameObject lamp = Kit.Obj("Lamp", piece.gameObject, 18, 3);
		anim.gameObject.AddComponent<TiggerPlayAnimation>().animatons = new List<Animation> { lamp.AddComponent<Animation>() };
		Animator wheel = Kit.Obj("Wheel", piece.gameObject, 18, 2).AddComponent<Animator>();
		wheel.enabled = false;
		anim.gameObject.AddComponent<TiggerPlayAnimatior>().animators = new List<Animator> { wheel };
		GameZone(piece, "Planks", 19, 0.5f, 0.5f, 1.5f, 0).gameObject.AddComponent<TriggerDestroy>();
		GameObject stop = Kit.Obj("CameraStop", piece.gameObject, 16, 2);
		stop.layer = GameStop;
		stop.AddComponent<BoxCollider2D>().size = new Vector2(1, 8);
		GameCheck(piece, "Goal", 26, -1, true);
		return piece;
	}

	// A pit to jump, a checkpoint past it, a box to blast, a slope down.
	static LevelInfo GamePieceC(GameObject prefabs)
	{
		LevelInfo piece = GamePiece("PieceC", prefabs, -2);
		GameTrack(piece, "Track", 0, 0, 8, 0);
		GameTrack(piece, "Track2", 11, 0, 25, 0, 30, -2);
		GameCheck(piece, "Start", 3, 0, false);
		GameCheck(piece, "Check", 16, 0, false);
		GameZone(piece, "PitKillZone", 9.5f, -4, 4, 1).gameObject.AddComponent<TriggerKillPlayer>();
		GameObject box = Kit.Obj("Box", piece.gameObject, 22, 0.6f);
		Kit.Sprite(box, 1, 1.2f);
		box.AddComponent<BoxCollider2D>().size = new Vector2(1, 1.2f);
		box.GetComponent<BoxCollider2D>().isTrigger = true;
		box.AddComponent<Box>();
		return piece;
	}

	// A slope down off an edge onto lower track, and the goal.
	static LevelInfo GamePieceD(GameObject prefabs)
	{
		LevelInfo piece = GamePiece("PieceD", prefabs, -4);
		GameTrack(piece, "Track", 0, 0, 10, 0, 14, -2);
		GameTrack(piece, "Landing", 15.5f, -4, 40, -4);
		GameCheck(piece, "Check", 2, 0, false);
		GameCheck(piece, "Goal", 22, -4, true);
		return piece;
	}

	static LevelInfo GamePiece(string name, GameObject prefabs, float endY)
	{
		GameObject go = Kit.Obj(name, prefabs);
		LevelInfo piece = go.AddComponent<LevelInfo>();
		piece.Left = Kit.Obj("Left", go, 0, 0);
		piece.Right = Kit.Obj("Right", go, 30, endY);
		piece.Points = new List<CheckPoint>();
		return piece;
	}

	/// <summary>Ground: a line through the points x0 y0 x1 y1 ... in the piece.</summary>
	static EdgeCollider2D GameTrack(LevelInfo piece, string name, params float[] xy)
	{
		GameObject go = Kit.Obj(name, piece.gameObject);
		go.layer = GameGround;
		EdgeCollider2D edge = go.AddComponent<EdgeCollider2D>();
		edge.points = new Vector2[xy.Length / 2];
		for (int i = 0; i < edge.points.Length; i++)
			edge.points[i] = new Vector2(xy[2 * i], xy[2 * i + 1]);
		return edge;
	}

	/// <summary>A checkpoint at x on the track: the kart restarts 1 unit before it, the camera 2 up and 3 ahead.</summary>
	static void GameCheck(LevelInfo piece, string name, float x, float y, bool goal)
	{
		GameObject go = Kit.Obj(name, piece.gameObject, x, y);
		CheckPoint point = go.AddComponent<CheckPoint>();
		point.Goal = goal;
		point.CheckpointPos = Kit.Obj("CheckpointPos", go);
		point.PlayerStartPos = Kit.Obj("PlayerStartPos", go, -1, 0);
		point.CameraStartPos = Kit.Obj("CameraStartPos", go, 2, 2);
		piece.Points.Add(point);
	}

	/// <summary>A Trigger whose child KTriggerCheck has a w x h trigger collider.</summary>
	static Trigger GameZone(LevelInfo piece, string name, float x, float y, float w, float h, int layer = GameZones)
	{
		GameObject go = Kit.Obj(name, piece.gameObject, x, y);
		go.layer = layer;
		Trigger trigger = go.AddComponent<Trigger>();
		GameObject check = Kit.Obj("Check", go);
		check.layer = layer;
		check.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		check.GetComponent<BoxCollider2D>().isTrigger = true;
		check.AddComponent<KTriggerCheck>();
		return trigger;
	}

	/// <summary>The coin Coin swaps itself for: pulled to the kart, counted, heard, gone.</summary>
	static GameObject GameLoadCoin(GameObject prefabs)
	{
		GameObject go = Kit.Obj("LoadCoin", prefabs);
		go.layer = GameZones;
		Kit.Sprite(go, 0.6f, 0.6f);
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		KTriggerCheck check = go.AddComponent<KTriggerCheck>();
		go.AddComponent<Trigger>().CheckDynamit = false;
		go.AddComponent<TriggerAddItem>().type = 0;
		go.AddComponent<TriggerPlaySoundEffect>().SoundName = "Coin";
		go.GetComponent<TriggerPlaySoundEffect>().CheckTimer = 1;
		go.AddComponent<DragToPlayer>().trigger = check;
		go.AddComponent<TriggerDestroy>();
		return go;
	}
}
