// The workshop, scene 4: its tools and components, and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Exercises the workshop scene by loading scene 4 and driving it through the shared base class
/// with waits, taps, keys and messages. The tests then check objects found by name, component
/// fields, PlayerPrefs and WorldHelper. Each test starts from the state the base constructor
/// resets, so no test relies on another having run. Destroyed objects are detected by keeping a
/// reference and comparing it to null, since Unity's overloaded == treats a destroyed object as
/// null.
/// </summary>
public class WorkshopTests : Play
{
	[Fact]
	public void TapJumpsTheKartAndATapOnATargetThrowsTheDynamiteAtIt()
	{
		Load(4);
		Run("wait 1");
		Transform kart = Find("Runner").transform;
		Run("tap 100 600", "wait 0.1");
		// Grounded, the runner sits at y -3 (see the last test), so a y above -2.5 shows the tap
		// made it jump.
		Assert.True(kart.position.y > -2.5f);
		// The same tap counts one throw in two places: PlayerPrefs and item slot 1.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalThrows"));
		Assert.Equal(1, WorldHelper.GetItem(1));
		Run("wait 1");
		GameObject target = Find("Target3");
		GameObject dynamit = Find<ThrowTarget>("Runner").Dynamit;
		Run("tap Target3");
		Assert.True(dynamit.activeSelf);
		Run("wait 1");
		// The reference is still held, so this passes only once the target has been destroyed.
		Assert.True(target == null);
		Assert.False(dynamit.activeSelf);
	}

	[Fact]
	public void KeyNAddsTheNextLevelPiece()
	{
		Load(4);
		Run("wait 0.1");
		Find("Piece0(Clone)");
		Run("key N");
		// Consecutive pieces are expected 110 units apart on x, so Piece1 sits at x 110.
		Assert.Equal(new Vector3(110, 0, 0), Find("Piece1(Clone)").transform.position);
	}

	[Fact]
	public void LinesJoinTheListedPointsAndClicksPlacePoints()
	{
		Load(4);
		Transform[] lines = EngineHost.Objects.Where(o => o.name == "Line(Clone)").Select(o => o.transform).ToArray();
		Assert.Equal(2, lines.Length);
		Assert.Equal(new Vector3(-4, 3, 0), lines[0].position);
		Assert.Equal(2f, lines[0].localScale.z, 3);
		// With forward along -x and a z scale of 2, the line is stretched two units along x.
		Assert.Equal(new Vector3(-1, 0, 0), lines[0].forward);
		// Screen (480,320) is expected to map to the world origin and screen (960,640) to
		// (5,3.5,0), so a step of 480 by 320 pixels moves 5 by 3.5 units.
		Run("wait 0.1", "tap 480 320", "tap 960 640");
		LineCreater creater = Find<LineCreater>("LineTool");
		Assert.Equal(2, creater.line.obj.Count);
		Assert.Equal(new Vector3(0, 0, 0), creater.line.obj[0].transform.position);
		Assert.Equal(new Vector3(5, 3.5f, 0), creater.line.obj[1].transform.position);
		Assert.Equal(creater.transform, creater.line.obj[1].transform.parent);
	}

	[Fact]
	public void OldKartHoversFallsPastTheGroundAndRPutsItBack()
	{
		Load(4);
		Run("wait 1");
		Transform kart = Find("OldKart").transform;
		KFollow follow = Find<KFollow>("KartCam");
		Assert.Equal(2f, kart.position.y, 1);
		Assert.True(follow.FollowY);
		// After three more seconds the kart has passed x -95 and dropped below y 0, and the camera
		// no longer follows y.
		Run("wait 3");
		Assert.True(kart.position.x > -95 && kart.position.y < 0);
		Assert.False(follow.FollowY);
		Assert.Equal(kart.position, Find("OldKartImg").transform.position);
		Run("key R");
		Assert.InRange(kart.position.x, -103f, -102.8f);
		Assert.InRange(kart.position.y, 1.5f, 2f);
	}

	[Fact]
	public void DemoControllersSpinByMessageAndReloadTheScene()
	{
		Load(4);
		GameObject spinner = Find("DemoSpinner");
		Run("send DemoSpinner SpinLeft", "wait 1");
		// One second left gives about 4 degrees, stopping holds it, and one second right returns
		// to 0, so both directions turn at the same rate.
		Assert.Equal(4f, Quaternion.Angle(Quaternion.identity, spinner.transform.rotation), 1);
		Run("send DemoSpinner StopSpinning", "wait 1");
		Assert.Equal(4f, Quaternion.Angle(Quaternion.identity, spinner.transform.rotation), 1);
		Run("send DemoSpinner SpinRight", "wait 1");
		Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, spinner.transform.rotation), 1);
		Run("send DemoReload Reload", "wait 0.1");
		Assert.True(spinner == null);
		// The reload brings back a fresh spinner under the same name.
		Find("DemoSpinner");
	}

	[Fact]
	public void SceneComponentsAnimateRotateSpawnAndVanish()
	{
		Load(4);
		GameObject explosion = Find("Explosion"), smoke = Find("Smoke");
		SpriteRenderer frames = Find<SpriteRenderer>("SimpleAnim");
		HashSet<string> seen = new HashSet<string>();
		// Ten waits of 0.1 s run 50 frames (1.11 s): the wheel turns 100 degrees.
		for (int i = 0; i < 10; i++)
		{
			Run("wait 0.1");
			// Collecting names over about a second shows the animation cycles through all three
			// frames.
			seen.Add(frames.sprite.name);
		}
		Assert.Equal(new[] { "Frame0", "Frame1", "Frame2" }, seen.OrderBy(s => s));
		Assert.False(explosion.activeSelf);
		// The explosion ends hidden on its last frame.
		Assert.Equal("Explosion2", explosion.GetComponent<SpriteRenderer>().sprite.name);
		Assert.InRange(Find("Wheel").transform.rotation.eulerAngles.z, 95f, 105f);
		KsimplePartikle[] sparks = Find<KsimplePartikleHandler>("Sparks").partikels;
		Assert.Contains(sparks, p => p.gameObject.activeSelf && p.transform.position.y > 0.5f && p.C.a < 1);
		Assert.True(smoke != null);
		Run("wait 1.1");
		// The smoke outlived the first 1.11 s but is gone by about 2.2 s.
		Assert.True(smoke == null);
	}

	[Fact]
	public void KfeadFadesInToItsTargetAndHidesWhenFadedOut()
	{
		Load(4);
		Kfead fead = Find<Kfead>("Fead");
		Run("wait 0.1");
		fead.BeginFead(1, 1, 0);
		Run("wait 0.5");
		// Half way through the fade the alpha should be near 0.5.
		Assert.Equal(0.5f, fead.render2.color.a, 1);
		Run("wait 0.6");
		Assert.False(fead.Runing);
		Assert.Equal(1, fead.State);
		Assert.True(fead.render2.color.a >= 1);
		fead.BeginFead(2, 0, 1);
		Run("wait 0.6");
		Assert.Equal(0, fead.State);
		Assert.False(fead.renderer.enabled);
	}

	[Fact]
	public void CreateLevelKeepsOnlyTheLastTwoPieces()
	{
		Load(4);
		Run("wait 0.1", "key N");
		GameObject first = Find("Piece0(Clone)");
		Run("key N");
		// A third piece makes the oldest one get destroyed.
		Assert.True(first == null);
		Find("Piece1(Clone)");
		Find("Piece2(Clone)");
	}

	[Fact]
	public void ATapOnATargetLocksTheJump()
	{
		Load(4);
		Run("wait 1", "tap Target6", "wait 0.5");
		Assert.False(PlayerPrefs.HasKey("TotalThrows"));
		Assert.True(Find<KartRunner>("Runner").Grounded);
		// Tapping Target6 leaves the runner grounded at y -3 and writes no TotalThrows key.
		Assert.Equal(-3f, Find("Runner").transform.position.y, 3);
	}
}
