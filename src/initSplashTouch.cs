/*
 * Covers the whole camera view with one box collider that carries a PressGesture and
 * touchForNextLvl, so a press anywhere on this screen starts loading the next scene. Start calls
 * calcDimensions first, because adjustColliders uses the view size and depth it computes.
 */
using UnityEngine;
using TouchScript.Layers;
using TouchScript.Gestures;

public class initSplashTouch : MonoBehaviour {

	private GameObject cControll;
	private BoxCollider cCollider;
	public Camera mainCam;
	private float ortoHeight;
	private float ortoWidth;
	private float ortoSize;
	private float camX = 0.0f;
	private float camY = 0.0f;
	private Vector3 center;
	private float colliderWidth;
	private Vector3 centerSideMove;

	private float screenWidth;

	private float screenHeight;
	public enum TargetType {Background,Foreground};
	public TargetType Type = TargetType.Background;
	// Use this for initialization
	void Start () {
		calcDimensions ();

		cControll = new GameObject();
		cControll.name = "cControll";

		cCollider = cControll.AddComponent("BoxCollider") as BoxCollider;

		adjustColliders();
		
		// touchForNextLvl looks up the PressGesture in its own Start. Unity defers Start until
		// after this method, so adding the gesture afterwards still works.
		cControll.AddComponent<touchForNextLvl>();
		
		// Adding Mouse Gesture
		cControll.AddComponent<PressGesture>();
		
		// Sets cControll as child of Camera for layer reasons
		cControll.transform.parent = mainCam.transform;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/* places the collider over the whole camera view */
	private void adjustColliders() {
		
		Vector3 camPos = mainCam.transform.position;
		
		camPos.z = center.z;
		
		cCollider.transform.position = camPos;
		
		Vector3 changeScale = new Vector3(ortoWidth ,ortoHeight,0.1f);
		
		cCollider.transform.localScale = changeScale;
		
		cCollider.center = center;
	}


	/// <summary>
	/// With orthographic size 5 on an 800x480 screen, ortoHeight is 10 and ortoWidth is 10 × 800 /
	/// 480 ≈ 16.67.
	/// </summary>
	private void calcDimensions() {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		ortoSize = mainCam.orthographicSize;
		
		ortoHeight = ortoSize * 2.0f;
		ortoWidth = ortoHeight * screenWidth / screenHeight;
		
		// Foreground puts the collider just beyond the near clip plane, and Background puts it at
		// the far plane.
		if (Type == TargetType.Foreground) {
			center = new Vector3(camX/ortoWidth,
			                     camY/ortoHeight,
			                     mainCam.nearClipPlane + 0.0051f);
		}
		else if (Type == TargetType.Background) {
			center = new Vector3(camX/ortoWidth,
			                     camY/ortoHeight,
			                     mainCam.farClipPlane);
		}
	}
}
