// Stand-in for TouchScript: the gestures that the touch fields listen to.
using UnityEngine;

namespace TouchScript.Gestures {
	public class Gesture : MonoBehaviour {
		public enum GestureState {
			Began,
			Changed,
			Ended
		}

		public event System.EventHandler<Events.GestureStateChangeEventArgs> StateChanged;

		internal void SetState(GestureState state) {
			if (StateChanged != null) {
				StateChanged(this, new Events.GestureStateChangeEventArgs(state));
			}
		}
	}

	// A press and a release are done at once, so they report Ended.
	public class PressGesture : Gesture {
	}

	public class ReleaseGesture : Gesture {
	}

	public class PanGesture : Gesture {
		public Vector3 WorldDeltaPosition { get; internal set; }
	}
}

namespace TouchScript.Events {
	public class GestureStateChangeEventArgs : System.EventArgs {
		public GestureStateChangeEventArgs(Gestures.Gesture.GestureState state) {
			State = state;
		}

		public Gestures.Gesture.GestureState State { get; private set; }
	}
}
