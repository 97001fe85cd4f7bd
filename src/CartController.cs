/*
 * Moves a cart to and fro along a Bezier spline between the mine and a shipping depot, as a state
 * machine that Update steps each frame. Initialize must run first, because it stores the rest
 * rotation and the house controller. Outside tutorial mode it then polls once a second until the
 * house reports any utilization, and starts the loop. Each end of the spline calls a handler that
 * resets the speed and starts a wait coroutine, which sets the next moving state.
 */
using UnityEngine;
using System.Collections;
using Velvomex.Ohsheep.Game;
using Velvomex.Ohsheep.Iso.House;
using Velvomex.Ohsheep.Utils;

public class CartController : MonoBehaviour {

	public Transform cart;

	public GameObject diamonds;
	public Transform startPoint;

	public Transform endPoint;

	private int startAfterTime = 0;

	private float minTime = 1f;
	private float maxTime = 3f;

	private float cartWaitAtShippingDepot = 1f;

	private float speed;

	private float speedFactor = 1.0f;

	private ForkLifterState cartState = ForkLifterState.Resting;

	private HouseIsoController houseIsoController;

	private Vector3 initialAngles;

	[Header("Spline Movement")]
	private float progress;
	public BezierSpline spline;
	private float yAngleOffset = 0f;

	public float duration = 3f;

	private Vector3 angleOffset = Vector3.zero;

	/// <summary>
	/// Tutorial mode skips the polling, so StartCart has to be called from elsewhere.
	/// </summary>
	public void Initialize () {
		speed = speedFactor;
		cart.position = startPoint.position;
		initialAngles = cart.rotation.eulerAngles;
		houseIsoController = GameController.SharedInstance.isoController.houseIsoController;

		if(!GameController.SharedInstance.IsTutorialMode)
			StartCoroutine(CheckMinerInMines());
	}

	public void StartCart() {
		speed = speedFactor;
		diamonds.SetActive(true);

		// In tutorial mode the cart leaves at once at 1.3 times the base speed; otherwise it waits
		// at the mine first.
		if(GameController.SharedInstance.IsTutorialMode){
			speed *= 1.3f; 
			cartState = ForkLifterState.TowardsShipping;
		} else {
			CartReachedBackToMine();
		}
	}

	private IEnumerator CheckMinerInMines() {
		while(houseIsoController.GetTotalUtilization() == 0) {
			yield return new WaitForSeconds(1.0f);
		}

		StartCart();
	}

	// Update is called once per frame
	void Update () {
		if (cartState == ForkLifterState.TowardsShipping || cartState == ForkLifterState.BackToHouse)
			CartMovement ();
	}

	private void CartMovement() {
		if (cartState == ForkLifterState.TowardsShipping) {
			// Only the outward leg is scaled by speed, so FastForwardCart and the tutorial boost
			// change it alone. With speed 1 and duration 3 the leg takes 3 seconds.
			progress += Time.deltaTime * speed / duration;
			if (progress > 1f) {
				// The overshoot is reflected, so 1.04 becomes 0.96 and the frame's extra distance
				// counts on the way back. The 180 degree offset turns the cart to face against the
				// spline tangent.
				progress = 2f - progress;
				yAngleOffset = 180f;
				cartState = ForkLifterState.Waiting;
				CartReachedToShippingDepot ();
			}
		} else {
			progress -= Time.deltaTime / duration;
			if (progress < 0f) {
				progress = -progress;
				yAngleOffset = 0;
				cartState = ForkLifterState.Resting;
				CartReachedBackToMine ();
			}	
		}

		cart.position = spline.GetPoint(progress);
		angleOffset = initialAngles;
		// Yaw follows the spline tangent, while pitch and roll keep the rest rotation.
		angleOffset.y = Quaternion.LookRotation(spline.GetDirection(progress)).eulerAngles.y;
		angleOffset.y += yAngleOffset;
		cart.rotation = Quaternion.Euler(angleOffset);
	}

	private void CartReachedToShippingDepot () {
		speed = speedFactor;
		diamonds.SetActive(false);
		StartCoroutine(CartWaitAtShippingDepot(cartWaitAtShippingDepot));

		if(GameController.SharedInstance.IsTutorialMode) {
			GameController.SharedInstance.tutorialController.OnCartComplete();
		}
	}

	private IEnumerator CartWaitAtShippingDepot (float waitTime) {
		yield return new WaitForSeconds(waitTime);

		cart.rotation = Quaternion.Euler(initialAngles);

		cartState = ForkLifterState.BackToHouse;
	}

	private void CartReachedBackToMine () {
		speed = speedFactor;

		cart.rotation = Quaternion.Euler(initialAngles + Vector3.up * 180f);

		diamonds.SetActive(true);

		// The cart waits a random 1 to 3 seconds before leaving again.
		StartCoroutine(CartWaitAtMine(Random.Range(minTime, maxTime)));
	}

	private IEnumerator CartWaitAtMine (float waitTime) {
		yield return new WaitForSeconds(waitTime);
		cartState = ForkLifterState.TowardsShipping;
	}

	public void FastForwardCart () {
		speed *= 2f;
	}

	public void Reset () {
		// A trip cut short leaves its waits, progress and turn behind.
		StopAllCoroutines ();
		progress = 0f;
		yAngleOffset = 0f;
		cart.rotation = Quaternion.Euler(initialAngles);
		cartState = ForkLifterState.Resting;
		Initialize ();
	}
}
