// A small working replacement for DOTween, run by the Engine stand-in.
using System;
using UnityEngine;

namespace DG.Tweening;

public enum LoopType { Yoyo }

public enum Ease { InOutSine }

public class Tween (Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) : MonoBehaviour {
	Vector3 from;
	float elapsed;
	int loops = 1;
	bool inOutSine;
	public Transform target;

	/// <summary>
	/// This ignores loopType, so odd loops always run backwards as a yoyo. A negative count never
	/// ends.
	/// </summary>
	public Tween SetLoops (int loops, LoopType loopType) { this.loops = loops; return this; }

	/// <summary>
	/// If unset, the ease stays linear, unlike DOTween's default of OutQuad.
	/// </summary>
	public Tween SetEase (Ease ease) { inOutSine = ease == Ease.InOutSine; return this; }

	private void Update () {
		// Read on the first frame, so a tween made before it has already moved the value.
		if (elapsed == 0)
			from = get ();
		elapsed += Time.deltaTime;
		float loop = MathF.Floor (elapsed / duration), t = elapsed / duration - loop;
		if (loops >= 0 && loop >= loops) {
			(loop, t) = (loops - 1, 1);
			Engine.scene.Remove (this);
		}
		if (loop % 2 == 1)
			t = 1 - t;
		if (inOutSine)
			t = (1 - MathF.Cos (MathF.PI * t)) / 2;
		set (from + (to - from) * t);
	}
}

public static class Shortcuts {
	public static Tween DOLocalRotate (this Transform target, Vector3 to, float duration) => new (() => target.localEulerAngles, value => target.localEulerAngles = value, to, duration) { target = target };

	public static Tween DOLocalMove (this Transform target, Vector3 to, float duration) => new (() => target.localPosition, value => target.localPosition = value, to, duration) { target = target };

	public static void DOKill (this Transform target) => Engine.scene.RemoveAll (script => (script as Tween)?.target == target);
}
