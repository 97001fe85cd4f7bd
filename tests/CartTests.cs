/*
 * Drives the scene through Program.Load and Engine.Run and checks the cart's timing, the tutorial
 * flag and the wing pose. Each Run (s) plays round (s / 0.02) frames, so every time in a test is a
 * frame count. Each test starts with Load, which empties the static scene left by the test before.
 */
using UnityEngine;
using Velvomex.Ohsheep.Game;
using Xunit;

// One class, as the scene is static.
public class CartTests {

	[Fact]
	public void CartWaitsForMinersThenDeliversAndComesBack () {
		GameController game = Program.Load (false);
		// The 150 frames here run with no miners working, and the cart must still be at the
		// origin.
		Engine.Run (3f);
		Assert.Equal (Vector3.zero, game.cartController.cart.position);
		// This makes the total utilisation 2.
		game.isoController.houseIsoController.minersWorking = [0, 2];
		Engine.Run (7.5f);
		Assert.False (game.cartController.diamonds.activeSelf);
		Engine.Run (4f);
		Assert.True (game.cartController.diamonds.activeSelf);
	}

	[Fact]
	public void TutorialTripLeavesAtOnceFasterAndEndsTheTutorial () {
		GameController game = Program.Load (true);
		game.cartController.StartCart ();
		// After 110 frames the tutorial is still on, and 10 frames later it must be over. This
		// brackets the trip's end between 2.2 s and 2.4 s.
		Engine.Run (2.2f);
		Assert.True (game.IsTutorialMode);
		Engine.Run (0.2f);
		Assert.False (game.IsTutorialMode);
		Assert.Equal (270f, game.cartController.cart.rotation.eulerAngles.y, 1f);
	}

	[Fact]
	public void FastForwardDoublesTheSpeed () {
		GameController game = Program.Load (true);
		game.cartController.StartCart ();
		game.cartController.FastForwardCart ();
		// With fast forward, the tutorial must have ended within 60 frames, well before the 110
		// frames the normal tutorial trip still runs.
		Engine.Run (1.2f);
		Assert.False (game.IsTutorialMode);
	}

	[Fact]
	public void ResetOnTheWayPutsTheCartBackAtRest () {
		CartController cart = Program.Load (true).cartController;
		cart.StartCart ();
		Engine.Run (1f);
		cart.Reset ();
		Assert.Equal (0f, cart.cart.rotation.eulerAngles.y);
		Engine.Run (1f);
		Assert.Equal (Vector3.zero, cart.cart.position);
		cart.StartCart ();
		Engine.Run (0.1f);
		// Just 5 frames after a restart, the cart must be near the start again, not where Reset
		// caught it.
		Assert.True (cart.cart.position.z < 0.5f);
	}

	[Fact]
	public void WingsFlapAndBodyBobs () {
		Program.Load (false);
		// The pose is checked at 35 frames and again at 70 frames.
		Engine.Run (0.7f);
		AssertPose (50f, 0.25f);
		Engine.Run (0.7f);
		AssertPose (0f, 0f);
	}

	static void AssertPose (float wing, float body) {
		Assert.Equal (wing, Program.wings.leftWing.localEulerAngles.z, 0.01f);
		Assert.Equal (-wing, Program.wings.rightWing.localEulerAngles.z, 0.01f);
		Assert.Equal (body, Program.wings.cart.localPosition.y, 0.01f);
	}
}
