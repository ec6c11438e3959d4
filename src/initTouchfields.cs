/*
 * Builds the jump and roll touch fields from prefabs, hands them the player and lever, and keeps
 * their colliders laid over the two halves of the camera view. Start wires the controls, then
 * checkForSettingsUpdate decides which collider is left or right. Only then does
 * adjustTwoColliders place them, because it needs both references. Update repeats the layout every
 * frame and rereads the orientation whenever checkForSettings is raised, which masterControll does
 * when the setting changes. GBOOLLEFTJUMP is static and shared with NGJump, which uses it to
 * position its help hint.
 */
using UnityEngine;
using TouchScript.Layers;
using TouchScript.Gestures;

public class initTouchfields : MonoBehaviour {

	private GameObject jumpControl;
	private GameObject rollControl;
	private BoxCollider jumpCollider;
	private BoxCollider rollCollider;
	private BoxCollider leftCollider;
	private BoxCollider rightCollider;
	public Camera mainCam;
	private float ortoHeight;
	private float ortoWidth;
	private float ortoSize;
	private float camX = 0.0f;
	private float camY = 0.0f;
	private Vector3 center;
	private float colliderWidth;
	private Vector3 centerSideMove;
	private GameObject player;

	private float screenWidth;
	private float screenHeight;

	public bool controllerModeDouble = true;

	public bool checkForSettings = true;

	public enum TargetType {Background,Foreground};
	public TargetType Type = TargetType.Background;

	// WoW GLOBAL VARIABLE
	public static bool GBOOLLEFTJUMP = true;
	// Use this for initialization
	void Start () {
		// Update size information
		calcDimensions ();
		 
		// find Blueball
		player = GameObject.Find("Blueball");

		jumpControl = Instantiate(Resources.Load("lControll")) as GameObject;
		jumpControl.transform.parent = mainCam.transform;

		rollControl = Instantiate(Resources.Load("rControll")) as GameObject;
		rollControl.transform.parent = mainCam.transform;
		
		rollControl.name = "rollControl";
		jumpControl.name = "jumpControl";
		
		jumpCollider = jumpControl.GetComponent("BoxCollider") as BoxCollider;
		rollCollider = rollControl.GetComponent("BoxCollider") as BoxCollider;

		// Scripts need to know the Player
		jumpControl.GetComponent<NGJump>().Player = player;
		jumpControl.GetComponent<NGJump>().Lever = GameObject.Find("Lever");
		
		rollControl.GetComponent<ControllAdvancedRoll>().Player = player;
		rollControl.GetComponent<ControllAdvancedRoll>().Lever = GameObject.Find("Lever");
		rollControl.transform.parent = mainCam.transform;
		jumpControl.transform.parent = mainCam.transform;

		checkForSettingsUpdate();
		
		/* adjust positions, they are set to camera position for
		 * layer handling.*/
		
		adjustTwoColliders();
		
	}

	// Update is called once per frame
	void Update () {
		if(checkForSettings){
			checkForSettingsUpdate();
		}
		adjustTwoColliders();
	}
	
	/* places the colliders on the two halves of the screen */
	private void adjustTwoColliders() {

		Vector3 camPos = mainCam.transform.position;

		camPos.z = center.z;

		leftCollider.transform.position = camPos;
		rightCollider.transform.position = camPos;
		
		// Each collider spans half the view width and the full view height.
		Vector3 changeScale = new Vector3(ortoWidth / 2.0f,ortoHeight,0.1f);
		
		leftCollider.transform.localScale = changeScale;
		rightCollider.transform.localScale = changeScale;

		// The jump collider has just been scaled to half the view, so this ratio is 0.5. As a
		// local offset on that scaled collider, it moves each center a quarter of the view width,
		// to the middle of its half; with a 17.78-wide view, that is ±4.44.
		colliderWidth = jumpCollider.transform.localScale.x / ortoWidth;

		centerSideMove = new Vector3 (colliderWidth, 0.0f, 0.0f);

		leftCollider.center = center - centerSideMove;
		rightCollider.center = center + centerSideMove;
	}

	/* check for changes in settings */
	private void checkForSettingsUpdate() {
		// 1, also the default when the key is unset, puts jump on the left; any other value on the
		// right.
		int newOrientation = PlayerPrefs.GetInt("ControllerOrientation", 1);
		if(newOrientation == 1) {
			GBOOLLEFTJUMP = true;
		}
		else {
			GBOOLLEFTJUMP = false;
		}
		
		if(GBOOLLEFTJUMP){
			leftCollider = jumpCollider;
			rightCollider = rollCollider;
		}
		else {
			leftCollider = rollCollider;
			rightCollider = jumpCollider;
		}
		
		// Clearing the flag stops Update from rereading PlayerPrefs every frame.
		checkForSettings = false;
	}

	private void calcDimensions() {
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		ortoSize = mainCam.orthographicSize;

		ortoHeight = ortoSize * 2.0f;
		ortoWidth = ortoHeight * screenWidth / screenHeight;
		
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
