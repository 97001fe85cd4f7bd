/*
 * Holds the scene's controllers and the tutorial flag. On Awake it publishes itself as
 * SharedInstance, which TutorialController uses to clear the flag.
 */
using UnityEngine;
using Velvomex.Ohsheep.Iso;

namespace Velvomex.Ohsheep.Game;

public class GameController : MonoBehaviour {

	public static GameController SharedInstance;

	public IsoController isoController;
	public TutorialController tutorialController;
	public CartController cartController;

	public bool IsTutorialMode { get; set; }

	private void Awake () {
		// Any later GameController that wakes replaces this one.
		SharedInstance = this;
		// Nothing else starts the cart.
		cartController.Initialize ();
	}
}
