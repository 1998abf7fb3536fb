/*
 * Checks the scene's helper scripts one at a time on the objects Player.scena holds by name:
 * animation optimisation, spinning pickups, magnet particles, effect cleanup, forced garbage
 * collection, and IRClass placement. Hide, show and place commands change what is on screen, and a
 * few frames let each script react.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneScriptTests : GameTest
{
	/// <summary>
	/// Records the effect's end message: it is added to the ball, which receives it when the effect
	/// ends.
	/// </summary>
	private class Receiver : MonoBehaviour
	{
		public string received;

		private void EffectDone()
		{
			received = "EffectDone";
		}
	}

	private static GameObject Get(string name)
	{
		return Player.scena[name];
	}

	[Fact]
	public void OptimizerPlaysAnimationsOnlyWhileOnScreen()
	{
		Player.CreateScene();
		Run("frames 1");
		Assert.True(Get("animated1").animation.isPlaying && Get("animated2").animation.isPlaying && Get("solo").animation.isPlaying);
		// Hiding only animated1 keeps it playing while animated2, in the same optimizer group,
		// stays on screen.
		Run("hide animated1", "frames 1");
		Assert.True(Get("animated1").animation.isPlaying);
		Run("hide animated2", "hide solo", "frames 1");
		// Once all are hidden, every animation stops.
		Assert.False(Get("animated1").animation.isPlaying || Get("animated2").animation.isPlaying || Get("solo").animation.isPlaying);
		Run("show animated2", "show solo", "frames 1");
		// Showing animated2 restarts animated1 as well, because the group plays again as soon as
		// any member is on screen.
		Assert.True(Get("animated1").animation.isPlaying && Get("solo").animation.isPlaying);
	}

	[Fact]
	public void ForcedStopBlocksRestartsOnly()
	{
		Player.CreateScene();
		// Forced stop does not halt animations that are already playing.
		Run("frames 1", "forcestop optimizer on", "forcestop solo on", "frames 1");
		Assert.True(Get("animated1").animation.isPlaying && Get("solo").animation.isPlaying);
		Run("hide animated1", "hide animated2", "hide solo", "frames 1", "show animated1", "show solo", "frames 1");
		// After a hide and show, forced stop keeps them from restarting.
		Assert.False(Get("animated1").animation.isPlaying || Get("solo").animation.isPlaying);
		Run("forcestop optimizer off", "forcestop solo off", "frames 1");
		Assert.True(Get("animated1").animation.isPlaying && Get("solo").animation.isPlaying);
	}

	[Fact]
	public void CoinAndBonusTurnOnlyWhileOnScreen()
	{
		Player.CreateScene();
		Run("frames 30");
		// After 30 frames each has turned 100 degrees, the coin about z and the bonus about y.
		Assert.Equal(100, Get("coin").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(100, Get("bonus").transform.rotation.eulerAngles.y, 2);
		Run("hide coin", "hide bonus", "frames 30");
		// While hidden, neither turns any further.
		Assert.Equal(100, Get("coin").transform.rotation.eulerAngles.z, 2);
		Assert.Equal(100, Get("bonus").transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void ParticlesFollowTheMagnet()
	{
		Player.CreateScene();
		// Magnet at (1, 2, 3) turned 90 degrees about z; the particles end up at (6, 1.7, 3).
		Run("place magnet 1 2 3 0 0 90", "frames 1");
		Vector3 p = Get("particles").transform.position;
		Assert.Equal(new[] { 6f, 1.7f, 3f }, new[] { p.x, p.y, p.z }, (a, b) => Math.Abs(a - b) < 1e-4);
		// Without a magnet, the particles keep the position they are placed at.
		Get("particles").GetComponent<AnimazioneParticellareMagnete>().magnete = null;
		Run("place particles 7 8 9", "frames 1");
		Assert.Equal(8, Get("particles").transform.position.y);
	}

	[Fact]
	public void EffectEndsWhenItsParticlesAndChildrenDie()
	{
		Player.CreateScene();
		Receiver receiver = Get("ball").AddComponent<Receiver>();
		GameObject child = new GameObject("child");
		child.AddComponent<ParticleSystem>();
		child.transform.parent = Get("effect").transform;
		// Stopping the effect hides the ball at once, but the effect lives on while a child system
		// is still playing.
		Run("stop effect", "frames 2");
		Assert.True(Get("effect") != null);
		Assert.False(Get("ball").activeSelf);
		child.GetComponent<ParticleSystem>().Stop();
		Run("frames 1");
		// Once the child stops too, the effect is destroyed, the ball comes back and it gets
		// EffectDone.
		Assert.True(Get("effect") == null);
		Assert.True(Get("ball").activeSelf);
		Assert.Equal("EffectDone", receiver.received);
	}

	[Fact]
	public void GarbageIsCollectedEveryFrameFreqFrames()
	{
		Player.CreateScene();
		// With frameFreq 1, each of the 20 frames should add at least one gen-2 collection.
		Get("gc").GetComponent<GarbageCollectManager>().frameFreq = 1;
		int before = GC.CollectionCount(2);
		Run("frames 20");
		Assert.True(GC.CollectionCount(2) - before >= 20);
	}

	[Fact]
	public void IRClassPlacesCropAndFitAtEachAnchorWithPercentOffsets()
	{
		// At 1280x768, Crop scales 100x40 to 125x50 and Fit keeps 100x40; the offsets scale too,
		// to 128, 192 for Crop and 102.4, 153.6 for Fit.
		Resolution(1280, 768);
		PointClass offset = new PointClass(10, 20);
		SizeClass size = new SizeClass(100, 40);
		Texture2D texture = new Texture2D(100, 40);
		// Centre Crop: x = 640 - 62.5 + 128 = 705.5 and y = 384 - 25 + 192 = 551; from the right,
		// 1280 - 125 - 128 = 1027.
		AssertRect(IRClass.positionCenter(size, IRClass.ShowMethod.Crop, offset), 705.5f, 551, 125, 50);
		AssertRect(IRClass.positionCenter(size, IRClass.ShowMethod.Fit, offset), 692.4f, 517.6f, 100, 40);
		AssertRect(IRClass.positionTopLeft(size, IRClass.ShowMethod.Crop, offset), 128, 192, 125, 50);
		AssertRect(IRClass.positionTopLeft(size, IRClass.ShowMethod.Fit, offset), 102.4f, 153.6f, 100, 40);
		AssertRect(texture.positionTopRight(IRClass.ShowMethod.Crop, offset), 1027, 192, 125, 50);
		AssertRect(texture.positionTopRight(IRClass.ShowMethod.Fit, offset), 1077.6f, 153.6f, 100, 40);
		AssertRect(IRClass.positionBottomLeft(size, IRClass.ShowMethod.Crop, offset), 128, 526, 125, 50);
		AssertRect(IRClass.positionBottomLeft(size, IRClass.ShowMethod.Fit, offset), 102.4f, 574.4f, 100, 40);
		AssertRect(IRClass.positionBottomRight(size, IRClass.ShowMethod.Crop, offset), 1027, 526, 125, 50);
		AssertRect(IRClass.positionBottomRight(size, IRClass.ShowMethod.Fit, offset), 1077.6f, 574.4f, 100, 40);
		Assert.False(IRSetup.IS_HD);
		// The new resolution resets IRInited, so init sizes itself again and switches to HD at
		// 2048x1536.
		Resolution(2048, 1536);
		IRClass.init();
		Assert.True(IRSetup.IS_HD);
		Assert.Equal("HD/", IRSetup.RESOURCES_FOLDER);
	}

	private static void AssertRect(Rect r, float x, float y, float width, float height)
	{
		// Compares within 1e-3 so float rounding in the products does not fail the test.
		Assert.Equal(new[] { x, y, width, height }, new[] { r.x, r.y, r.width, r.height }, (a, b) => Math.Abs(a - b) < 1e-3);
	}
}
