// The start: plays the Unity player for the cart's scene.
using System;
using UnityEngine;
using Velvomex.Ohsheep.Game;

public static class Program {

	/// <summary>
	/// This is static so the tests can read the wing pose after Load returns.
	/// </summary>
	public static CartWingsAnimation wings;

	public static GameController Load (bool tutorial) {
		GameController game = null;
		// Load empties the scene, runs this builder, then sends Awake and OnEnable to each script.
		// So GameController.Awake sees cartController already set, and game is assigned before
		// Load returns.
		Engine.Load (() => {
			// One Transform is shared by the wings and the cart controller, so the wing animation
			// moves the same cart the controller drives.
			Transform cart = new ();
			wings = new () { leftWing = new (), rightWing = new (), cart = cart };
			// The spline leaves the origin heading along +z, since GetDirection (0) is (0, 0, 3),
			// and reaches (6, 0, 4) heading along +x.
			game = new () { IsTutorialMode = tutorial, isoController = new () { houseIsoController = new () }, tutorialController = new (),
				cartController = new () { cart = cart, startPoint = new (), diamonds = new (), spline = new () { points = [Vector3.zero, new (0, 0, 3), new (3, 0, 4), new (6, 0, 4)] } } };
		});
		return game;
	}

	public static void Main (string[] args) {
		// Only a single argument of exactly "tutorial" turns tutorial mode on.
		GameController game = Load (args is ["tutorial"]);
		CartController cartController = game.cartController;
		Transform cart = cartController.cart;
		// The loop reads commands until input ends, and the state line is printed after every
		// line, even one that is not recognised.
		for (string line; (line = Console.ReadLine ()) != null;) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// "wait 1.5" runs round (1.5 / 0.02) = 75 frames.
			if (word is ["wait", _] && float.TryParse (word[1], out float seconds))
				Engine.Run (seconds);
			else if (word is ["miners", _] && int.TryParse (word[1], out int count))
				game.isoController.houseIsoController.minersWorking = [count];
			else if (word is ["StartCart" or "FastForwardCart" or "Reset"])
				// By name, as a UI button's OnClick calls it.
				typeof (CartController).GetMethod (word[0]).Invoke (cartController, null);
			Console.WriteLine ($"{cart.position} yaw {cart.rotation.eulerAngles.y:F0} diamonds {cartController.diamonds.activeSelf} tutorial {game.IsTutorialMode} wing {wings.leftWing.localEulerAngles.z:F1} body {cart.localPosition.y:F2}");
		}
	}
}
