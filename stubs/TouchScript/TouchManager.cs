// Stand-in for TouchScript: fingers from the host, hit-tested through the camera layer to the gestures.
using System.Collections.Generic;
using TouchScript.Gestures;
using TouchScript.Layers;
using UnityEngine;

namespace TouchScript {
	/// <summary>
	/// Takes the host's fingers by id, in screen pixels with the origin bottom left. The object a
	/// finger lands on keeps that finger until its release.
	/// </summary>
	public static class TouchManager {
		private class Finger {
			public GameObject target;
			public Camera cam;
			public Vector3 screen;
		}

		private static readonly Dictionary<int, Finger> fingers = new Dictionary<int, Finger>();

		public static void Press(int id, float x, float y) {
			Finger finger = new Finger();
			finger.screen = new Vector3(x, y, 0);
			foreach (CameraLayer layer in Object.FindObjectsOfType(typeof(CameraLayer))) {
				if (finger.target == null) {
					finger.target = layer.Hit(finger.screen);
					finger.cam = layer.camera;
				}
			}
			fingers[id] = finger;
			Send<PressGesture>(finger, Gesture.GestureState.Ended);
			Send<PanGesture>(finger, Gesture.GestureState.Began);
		}

		public static void Move(int id, float x, float y) {
			Finger finger;
			if (!fingers.TryGetValue(id, out finger)) {
				return;
			}
			Vector3 screen = new Vector3(x, y, 0);
			PanGesture pan = finger.target == null ? null : finger.target.GetComponent<PanGesture>();
			if (pan != null) {
				pan.WorldDeltaPosition = finger.cam.ScreenToWorldPoint(screen) - finger.cam.ScreenToWorldPoint(finger.screen);
			}
			finger.screen = screen;
			Send<PanGesture>(finger, Gesture.GestureState.Changed);
		}

		public static void Release(int id) {
			Finger finger;
			if (!fingers.TryGetValue(id, out finger)) {
				return;
			}
			fingers.Remove(id);
			Send<ReleaseGesture>(finger, Gesture.GestureState.Ended);
			Send<PanGesture>(finger, Gesture.GestureState.Ended);
		}

		private static void Send<T>(Finger finger, Gesture.GestureState state) where T : Gesture {
			T gesture = finger.target == null ? null : finger.target.GetComponent<T>();
			if (gesture != null) {
				gesture.SetState(state);
			}
		}
	}
}

namespace TouchScript.Layers {
	/// <summary>
	/// Sits on the camera; a finger hits the nearest enabled BoxCollider in front of the camera whose
	/// world box (position, center and size scaled by the lossy scale) holds it.
	/// </summary>
	public class CameraLayer : MonoBehaviour {
		internal GameObject Hit(Vector3 screen) {
			Vector3 p = camera.ScreenToWorldPoint(screen);
			GameObject hit = null;
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				Vector3 scale = box.transform.lossyScale;
				Vector3 c = box.transform.position + Vector3.Scale(box.center, scale);
				Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
				float near = c.z - Mathf.Abs(half.z);
				if (box.enabled && Mathf.Abs(p.x - c.x) <= Mathf.Abs(half.x) && Mathf.Abs(p.y - c.y) <= Mathf.Abs(half.y)
					&& c.z + Mathf.Abs(half.z) >= p.z && near < nearest) {
					hit = box.gameObject;
					nearest = near;
				}
			}
			return hit;
		}
	}
}
