// A plain stand-in for Unity: what src/ calls, and Engine, the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new ();
	public static Vector3 up => new (0, 1, 0);
	public static Vector3 forward => new (0, 0, 1);
	public static Vector3 back => new (0, 0, -1);
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
	public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion {
	public Vector3 eulerAngles;
	public static Quaternion Euler (Vector3 angles) => new () { eulerAngles = angles };
	/// <summary>
	/// This gives only the yaw about Y, whereas Unity's rotation also carries pitch.
	/// </summary>
	public static Quaternion LookRotation (Vector3 forward) => Euler (Vector3.up * MathF.Atan2 (forward.x, forward.z) * (180 / MathF.PI));
}

public class Transform {
	public Vector3 position, localPosition, localEulerAngles;
	public Quaternion rotation;
}

public class GameObject {
	public bool activeSelf = true;
	public void SetActive (bool value) { activeSelf = value; }
}

public class HeaderAttribute : Attribute {
	public HeaderAttribute (string header) { }
}

public static class Time {
	/// <summary>
	/// This is fixed at 0.02, whereas in Unity it is the measured length of the last frame.
	/// </summary>
	public static float deltaTime => 0.02f;
}

public static class Random {
	public static float Range (float min, float max) => min + System.Random.Shared.NextSingle () * (max - min);
}

public class WaitForSeconds (float seconds) {
	internal float seconds = seconds;
}

public class MonoBehaviour {
	List<IEnumerator> routines = new ();

	/// <summary>
	/// Unity forbids new on a MonoBehaviour, but here each one joins the scene as it is built.
	/// </summary>
	public MonoBehaviour () { Engine.scene.Add (this); }

	public void StartCoroutine (IEnumerator routine) { if (routine.MoveNext ()) routines.Add (routine); }

	public void StopAllCoroutines () { routines.Clear (); }

	internal void Send (string message) => GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);

	internal void Frame () {
		Send ("Update");
		foreach (IEnumerator routine in routines.ToArray ())
			// The margin keeps float steps from adding a frame to a wait.
			if (!(routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0.001f) && !routine.MoveNext ())
				routines.Remove (routine);
	}
}

// Not Unity's: the player.
public static class Engine {
	internal static List<MonoBehaviour> scene = new ();

	public static void Load (Action build) {
		scene.Clear ();
		build ();
		foreach (MonoBehaviour script in scene.ToArray ()) {
			script.Send ("Awake");
			script.Send ("OnEnable");
		}
	}

	public static void Run (float seconds) {
		for (int frame = (int)MathF.Round (seconds / Time.deltaTime); frame > 0; frame--)
			foreach (MonoBehaviour script in scene.ToArray ())
				script.Frame ();
	}
}
