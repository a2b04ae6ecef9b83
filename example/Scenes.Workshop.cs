using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene 4, the workshop: the editor tools and what no game scene uses, each in its own
	/// area: the tap-jump kart and its targets on screen, the level pieces at x 100, the old kart at x -100.</summary>
	static void BuildWorkshop()
	{
		Camera cam = Kit.Cam("Main Camera", 0, 0);
		KSkaka skaka = cam.gameObject.AddComponent<KSkaka>();
		skaka.TotalSkak = 5;
		skaka.SkakBetweenTime = 0.03f;
		skaka.RandomSkakNr = new Vector3(0.2f, 0.2f, 0);
		if (MusikPlayer.MPlayer == null) Kit.Keeper();
		GameObject prefabs = Kit.Prefabs();

		// Tap-jump kart: a tap jumps, a tap on a target throws the dynamite at it.
		GameObject track = Kit.Obj("Track", null, 0, -3);
		track.layer = 8;
		track.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-8, 0), new Vector2(400, 0) };
		GameObject runnerGo = Kit.Obj("Runner", null, -6, -3);
		KartRunner runner = runnerGo.AddComponent<KartRunner>();
		runner.Speed = 1;
		runner.GroundLayer = 1 << 8;
		// One body for each kart of the shop; the one chosen there shows.
		for (int i = 0; i < 3; i++)
		{
			GameObject body = Kit.Obj("RunnerKart" + i, runnerGo, 0, 0.5f);
			Kit.Sprite(body, 1.5f, 1);
			runner.Karts.Add(body.AddComponent<KartItems>());
		}
		KartJump jump = runnerGo.AddComponent<KartJump>();
		jump.animation = Kit.Animation(Kit.Obj("JumpAnim", runnerGo, 0, 0.5f), 3);
		jump.playExp = Kit.Animation(Kit.Obj("JumpExp", runnerGo, 0, -0.3f), 3);
		ThrowTarget thrower = runnerGo.AddComponent<ThrowTarget>();
		thrower.ThrowPoint = Kit.Obj("ThrowPoint", runnerGo, 0.5f, 1);
		thrower.animation = Kit.Animation(Kit.Obj("ThrowAnim", runnerGo, 0.3f, 1), 3);
		thrower.Dynamit = Kit.Obj("Dynamit");
		Kit.Sprite(thrower.Dynamit, 0.3f, 0.6f);
		thrower.Dynamit.SetActive(false);
		foreach (Vector2 p in new[] { new Vector2(3, 2), new Vector2(6, 3) })
			Kit.Button("Target" + p.x, null, p.x, p.y, 1, 1).gameObject.AddComponent<PressItem>();

		// Level builder: N adds the next piece.
		CreateLevel level = Kit.Obj("LevelBuilder", null, 100, 0).AddComponent<CreateLevel>();
		level.LevelParts = new List<GameObject>();
		for (int i = 0; i < 4; i++)
		{
			GameObject piece = Kit.Obj("Piece" + i, prefabs, 100 + i * 10, 0);
			Kit.Sprite(piece, 10, 1);
			level.LevelParts.Add(piece);
		}

		// Line tool: the handler joins its three points at start; clicks add points under the creater.
		LineHandler lines = Kit.Obj("Lines").AddComponent<LineHandler>();
		lines.line = Kit.Obj("Line", prefabs);
		Kit.Sprite(lines.line, 0.1f, 0.1f);
		lines.obj = new List<GameObject> { Kit.Obj("Point0", null, -4, 3), Kit.Obj("Point1", null, -2, 3), Kit.Obj("Point2", null, -2, 1) };
		LineCreater creater = Kit.Obj("LineTool").AddComponent<LineCreater>();
		creater.line = lines;
		creater.boll = Kit.Obj("Boll");
		Kit.Sprite(creater.boll, 0.3f, 0.3f);

		// The old kart hovers over its ground, falls past its end; R puts it back. Its ray goes
		// along -forward, so forward points up.
		GameObject ground = Kit.Obj("KartGround", null, -100, 0);
		Kit.Sprite(ground, 10, 1);
		ground.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
		GameObject oldKart = Kit.Obj("OldKart", null, -103, 1.5f);
		oldKart.transform.rotation = Quaternion.LookRotation(Vector3.up, Vector3.forward);
		Kart kart = oldKart.AddComponent<Kart>();
		kart.Speed = 3;
		kart.H = 1.5f;
		kart.GravSpeed = 0.05f;
		kart.ImgSpeed = 10;
		kart.PlayerImg = Kit.Obj("OldKartImg", null, -103, 1.5f);
		Kit.Sprite(kart.PlayerImg, 1.5f, 1);
		kart.kfollow = Kit.Cam("KartCam", -103, 0, false).gameObject.AddComponent<KFollow>();
		kart.kfollow.target = oldKart.transform;
		kart.kfollow.FollowXSpeed = 2;
		kart.kfollow.FollowYSpeed = 2;

		// The tk2d demo controllers, driven by messages (send NAME METHOD).
		Kit.Sprite(Kit.Obj("DemoSpinner", null, -5, 4)).gameObject.AddComponent<tk2dDemoButtonController>();
		Kit.Obj("DemoReload", null, 5, 4).AddComponent<tk2dDemoReloadController>();

		// Components.
		SpriteRenderer fead = Kit.Sprite(Kit.Obj("Fead", null, 0, 4));
		fead.gameObject.AddComponent<Kfead>().render2 = fead;
		KsimpleAnimation simple = Kit.Obj("SimpleAnim", null, -6, 0).AddComponent<KsimpleAnimation>();
		simple.sprite = Kit.Sprite(simple.gameObject);
		simple.animationsData = new List<KAnimationData>();
		for (int i = 0; i < 3; i++)
			simple.animationsData.Add(new KAnimationData { image = Kit.Blank("Frame" + i), Time = 0.2f });
		simple.Running = true;
		simple.Loop = true;
		Kit.Obj("Wheel", null, -4, 0).AddComponent<Rotate>().RotationSpeed = 90;
		Kit.Obj("Smoke", null, -2, 0).AddComponent<DestroyInSec>().sec = 2;
		PlaySpriteAnimation explosion = Kit.Animation(Kit.Obj("Explosion"), 3);
		explosion.PlayOnStart = true;
		explosion.gameObject.AddComponent<KillOnDoneAnimation>();
		KsimplePartikleHandler sparks = Kit.Obj("Sparks", null, 2, 0).AddComponent<KsimplePartikleHandler>();
		sparks.PartikleCount = 5;
		GameObject spark = Kit.Obj("Spark", prefabs);
		Kit.Sprite(spark, 0.2f, 0.2f);
		spark.AddComponent<KsimplePartikle>();
		sparks.partikel = new List<GameObject> { spark };
		sparks.ForcePower = new Vector2(1, 2);
		sparks.RotationDir = Vector3.up;
		sparks.RotationPower = 2;
		sparks.ASpeed = 1;
	}
}
