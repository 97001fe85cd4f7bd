/*
 * Ends tutorial mode through GameController.SharedInstance, so a GameController must have woken
 * first.
 */
using UnityEngine;

namespace Velvomex.Ohsheep.Game;

public class TutorialController : MonoBehaviour {

	public void OnCartComplete () {
		GameController.SharedInstance.IsTutorialMode = false;
	}
}
