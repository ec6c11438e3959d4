/*
 * Turns horizontal pan drags into a lever angle and a torque on the player's 2D rigidbody, and
 * draws a drag hint while help is enabled. Pan events from OnStateChanged add up in dist; each
 * FixedUpdate turns dist into degrees, keeps the running angle within ±90, rotates Lever, applies
 * torque from that angle, and clears dist. When the gesture ends, the lever snaps back to its
 * start rotation and the angle returns to zero. The hint is shown in OnGUI until the static score
 * passes helperScoreLevel.
 */
using UnityEngine;

public class ControllAdvancedRoll : MonoBehaviour {
	public GameObject Lever;
	public GameObject Player;
	
	/// <summary>
	/// totalDegrees is kept between minX and maxX, so the lever never turns more than 90 degrees
	/// either way from startRotation.
	/// </summary>
	private float maxX = 90f;
	private float minX = -90f;
	
	/// <summary>
	/// Negative, so a drag toward +x turns the lever the negative way about z; each world unit of
	/// pan gives 10 degrees.
	/// </summary>
	private float rotMultiplier = -10.0f;
	private float dist;
	
	/// <summary>
	/// Saved in Start so the end of a gesture can put the lever back.
	/// </summary>
	private Quaternion startRotation;
	
	private float rotDegrees;
	private float totalDegrees;
	
	public GUISkin customGuiSkin;
	
	private bool fieldTouched;
	
	public float Acceleration = 1.3f;
	
	public float maxSpeed = 1500.0f;
	
	public Texture2D rollTex;
	
	public Texture2D aRollTexEmpty;
	public Texture2D aRollTexI;
	public Texture2D aRollTexII;
	public Texture2D aRollTexIII;
	public Texture2D aRollTexIV;
	public Texture2D[] aRollTexC;
	
	public GUIStyle BGStyle;
	public GUIStyle BorderStyle;
	
	public int helperScoreLevel = 4;
	
	/// <summary>
	/// Set true once the score exceeds helperScoreLevel and never cleared here, so OnGUI stops
	/// drawing the hint for good.
	/// </summary>
	public bool scoreGreaterThanX;
	
	private int framesPerSecond = 1;
	
	// Use this for initialization
	void Start () {
		startRotation = Lever.transform.localRotation;
		GetComponent<TouchScript.Gestures.PanGesture>().StateChanged += OnStateChanged;
		
		//load textures etc.
		if (inGameMenu.GBOOLHELPTOGGLE) {
			BGStyle.normal.background = Resources.Load("sprites/gui_rControll") as Texture2D;
			BorderStyle.normal.background = Resources.Load("sprites/GUIBorder") as Texture2D;
			BorderStyle.border = new RectOffset(6,6,6,6);
			
			aRollTexEmpty = Resources.Load("sprites/Tap_empty") as Texture2D;
			aRollTexI  = Resources.Load("sprites/Swipe_I") as Texture2D;
			aRollTexII  = Resources.Load("sprites/Swipe_II") as Texture2D;
			aRollTexIII = Resources.Load("sprites/Swipe_III") as Texture2D;
			aRollTexIV  = Resources.Load("sprites/Swipe_III") as Texture2D;
			// Five frames, picked by index 0 to 4 in FixedUpdate.
			aRollTexC = new Texture2D[5] {aRollTexEmpty, aRollTexI, aRollTexII, aRollTexIII, aRollTexIV};
			
			customGuiSkin = Resources.Load("RollerballSkin") as GUISkin;
		}
	}
	
	void FixedUpdate () {
		// Example: dist 0.5 gives -5 degrees; with totalDegrees at -88 the sum -93 is below -90,
		// so only -2 is applied.
		rotDegrees = dist * rotMultiplier;
		
		if (totalDegrees+rotDegrees > maxX) {
			rotDegrees = maxX - totalDegrees;
		}
		if (totalDegrees+rotDegrees < minX) {
			rotDegrees = minX - totalDegrees;
		}
		
		totalDegrees += rotDegrees;
		
		rotate(Lever, rotDegrees);
		
		// Torque comes from the clamped running angle, not from this step's change, so holding the
		// lever keeps pushing.
		changePlayerRotation();
		
		// The pan changes summed since the last step are applied once.
		dist = 0.0f;
		
		if (!scoreGreaterThanX && RandomLevelBuilder.GINTSCORE > helperScoreLevel) {
			// help obsolete beyond score.
			scoreGreaterThanX = true;
		}
		
		if (inGameMenu.GBOOLHELPTOGGLE && aRollTexC.Length > 0) {
			// With framesPerSecond 1, fixedTime 7.3 gives 7.3 % 5 = 2.3, which truncates to frame
			// 2.
			int index = (int) ((Time.fixedTime * framesPerSecond) % aRollTexC.Length);
			Debug.Log(index);
			rollTex = aRollTexC[index];
		}
	}
	
	void OnGUI(){
		if (!scoreGreaterThanX && inGameMenu.GBOOLHELPTOGGLE && (!inGameMenu.GBOOLPAUSE) && aRollTexC.Length > 0) {
			//show help box until the helper score is reached
			GUI.skin = customGuiSkin;
			
			if(fieldTouched) {
				// ball area selected
				if(initTouchfields.GBOOLLEFTJUMP) {
					// When GBOOLLEFTJUMP is set, the hint covers the right half of the screen;
					// otherwise it covers the left half.
					GUILayout.BeginArea(new Rect(Screen.width/2,0, Screen.width/2, Screen.height), BGStyle );	
				}else {
					GUILayout.BeginArea(new Rect(0,0, Screen.width/2, Screen.height), BGStyle );	
				}
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Button(rollTex, GUILayout.Height(Screen.height/4));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			
			} else {
				// user tells game they understand
				if(initTouchfields.GBOOLLEFTJUMP) {
					GUILayout.BeginArea(new Rect(Screen.width/2,0, Screen.width/2, Screen.height), BorderStyle );
				}else {
					GUILayout.BeginArea(new Rect(0,0, Screen.width/2, Screen.height), BorderStyle );
				}
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginVertical();
				GUILayout.Button(rollTex, GUILayout.Height(Screen.height/4));
				GUILayout.Box("Drag!");
				GUILayout.EndVertical();
				
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			
			}
		}
	}
	
	/// <summary>
	/// Began hides the "Drag!" label, Changed adds the pan's x movement for the next FixedUpdate,
	/// and Ended zeroes the angle, so later torque is zero.
	/// </summary>
	void OnStateChanged(object sender, TouchScript.Events.GestureStateChangeEventArgs e)
{
        switch (e.State)
        {
			case TouchScript.Gestures.Gesture.GestureState.Began:
			// make help disappear
			fieldTouched = true;
			break;
			
            case TouchScript.Gestures.Gesture.GestureState.Changed:
				TouchScript.Gestures.PanGesture g = sender as TouchScript.Gestures.PanGesture;
				dist += g.WorldDeltaPosition.x;
              break;
            case TouchScript.Gestures.Gesture.GestureState.Ended:
				dist = 0.0f;
				totalDegrees = 0.0f;
				Lever.transform.localRotation = startRotation;
				// user has left the zone. show help.
				fieldTouched = false;
              break;
        }
    }
	
	private void rotate(GameObject obj, float degrees) {
		obj.transform.Rotate(Vector3.forward * degrees);
	}
	
	private void changePlayerRotation() {
		// Clamping happens only while the lever pushes further the same way. Otherwise torque is
		// added, for example 90 degrees × 1.3 × 0.02 s × 20 = 46.8.
		if(Player.rigidbody2D.angularVelocity >= maxSpeed  && totalDegrees > 0) {
			//clamp
			Player.rigidbody2D.angularVelocity = maxSpeed;
		} else if(Player.rigidbody2D.angularVelocity <= -maxSpeed && totalDegrees <0) {
			//clamp
			Player.rigidbody2D.angularVelocity =-maxSpeed;
		} else {
			Player.rigidbody2D.AddTorque( totalDegrees * Acceleration * Time.deltaTime * 20);	
		}
	}
}
