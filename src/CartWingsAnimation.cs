/*
 * Flaps two wings and bobs a cart in endless DOTween yoyo loops while the object is enabled. Awake
 * stores the rest poses. OnEnable snaps each wing to rest, then swings it 50 degrees about z, in
 * opposite directions for the two wings, over 0.7 seconds each way, while the cart rises 0.25
 * units. OnDisable kills these tweens, so enabling the object again does not stack them.
 */
using UnityEngine;
using DG.Tweening;

public class CartWingsAnimation : MonoBehaviour {

	private Vector3 initialRightWingAngle;
	private Vector3 initialLeftWingAngle;
	private Vector3 initialCartPosition;
	public Transform leftWing;
	public Transform rightWing;
	public Transform cart;

	private void Awake() {
		initialRightWingAngle = rightWing.localEulerAngles;
		initialLeftWingAngle = leftWing.localEulerAngles;
		initialCartPosition = cart.localPosition;
	}

	private void OnEnable() {
		Vector3 newAngle = initialLeftWingAngle + Vector3.forward * 50f;
		leftWing.DOLocalRotate(initialLeftWingAngle, 0.0001f);
		leftWing.DOLocalRotate(newAngle, 0.7f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

		newAngle = initialRightWingAngle + Vector3.back * 50f;
		rightWing.DOLocalRotate(initialRightWingAngle, 0.0001f);
		rightWing.DOLocalRotate(newAngle, 0.7f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);

		Vector3 newPosition = initialCartPosition + Vector3.up * 0.25f;
		cart.DOLocalMove(newPosition, 0.7f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutSine);
	}

	private void OnDisable() {
		leftWing.DOKill();
		rightWing.DOKill();
		cart.DOKill();
	}
}
