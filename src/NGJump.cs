/*
 * Turns a held touch on the jump field into upward force on the player, limited by a jump-time
 * budget that is shown by tinting the lever sprite. It also draws an animated help hint over the
 * jump half of the screen until the score passes a threshold. Press and release gestures on this
 * object toggle fieldTouched, and FixedUpdate reads that flag each physics step to push the
 * player, drain the budget and recolor the lever. OnGUI reads the same flag, plus the side setting
 * from initTouchfields, to choose where and how to draw the hint.
 */
using UnityEngine;
using TouchScript.Gestures;
using TouchScript.Layers;
 
public class NGJump : MonoBehaviour {

	// define speed
	public float Acceleration = 150.0f;
	public float maxUpSpeed = 10.0f;
	public GameObject Player;
	public GameObject Lever;
	private SpriteRenderer leverRenderer;
	/// <summary>
	/// Lever tint for a full budget; updateJumpTimeBar fades from this toward emptyColor as
	/// jumpTimeLeft drops.
	/// </summary>
	private Color fullColor = new Color(0.0f,0.68235294117f,0.937254901960f);
	private Color emptyColor = new Color(1.0f,1.0f,1.0f);
	public bool fieldTouched = false;
	public Vector2 upspeed;
	/// <summary>
	/// Seconds of upward force per charge; Start and addEnergy refill jumpTimeLeft to this value.
	/// </summary>
	public float maxJumpTime = 2.5f;
	public float jumpTimeLeft;
	public GUISkin customGuiSkin;
	public GUIStyle BGStyle;
	public GUIStyle BorderStyle;
	public Texture2D jumpTex;
	/// <summary>
	/// Once RandomLevelBuilder.GINTSCORE exceeds this, the help hint stops being drawn.
	/// </summary>
	public int helperScoreLevel = 4;

	//Helper paintings
	public Texture2D aJumpTexI;
	public Texture2D aJumpTexII;
	public Texture2D aJumpTexIII;
	public Texture2D aJumpTexIV;
	public Texture2D aJumpTexEmpty;
	public Texture2D[] aJumpTexC;
	private bool scoreGreaterThanX = false;
	/// <summary>
	/// Help animation frames shown per second of physics time.
	/// </summary>
	private int framesPerSecond = 1;

	// Use this for initialization
	void Start () {
		leverRenderer = Lever.GetComponent<SpriteRenderer>();
		jumpTimeLeft = maxJumpTime;
		leverRenderer.color = fullColor;
		// Player must already carry a collidingState component, or GetComponent returns null and
		// the register call throws.
		registerWithCS();

		if (GetComponent<PressGesture>() != null) {
			GetComponent<PressGesture>().StateChanged += onPress;
		}
		
		if (GetComponent<ReleaseGesture>() != null) {
			GetComponent<ReleaseGesture>().StateChanged += onRelease;
		}

		// Help sprites and skin are loaded here only when help is on; otherwise the inspector
		// values stay in place.
		if (inGameMenu.GBOOLHELPTOGGLE) {
			BGStyle.normal.background = Resources.Load("sprites/gui_lControll") as Texture2D;
			BorderStyle.normal.background = Resources.Load("sprites/GUIBorder") as Texture2D;
			
			// set border
			BorderStyle.border = new RectOffset(6,6,6,6);

			aJumpTexEmpty = Resources.Load("sprites/Tap_empty") as Texture2D;
			aJumpTexI = Resources.Load("sprites/Tap_0") as Texture2D;
			aJumpTexII = Resources.Load("sprites/Tap_I") as Texture2D;
			aJumpTexIII = Resources.Load("sprites/Tap_II") as Texture2D;
			aJumpTexIV = Resources.Load("sprites/Tap_III") as Texture2D;

			// FixedUpdate cycles through this array by index, so this order is the animation
			// order, starting with the empty frame.
			aJumpTexC = new Texture2D[]{
				aJumpTexEmpty,
				aJumpTexI,
				aJumpTexII,
				aJumpTexIII,
				aJumpTexIV
			};

			customGuiSkin = Resources.Load("RollerballSkin") as GUISkin;
		}
		
	}
	// Physics time =)
	void FixedUpdate() {
		if (fieldTouched) {
			addYForce ();		
		}
		else {
			// Cleared when not touched so upspeed does not report a stale force.
			upspeed = new Vector2(0.0f,0.0f);
		}

		// The flag makes this block run once per run, and it also stores 0 under initialHelp.
		if (!scoreGreaterThanX && RandomLevelBuilder.GINTSCORE > helperScoreLevel) {
			scoreGreaterThanX = true;
			PlayerPrefs.SetInt("initialHelp",0);
		}

		if (inGameMenu.GBOOLHELPTOGGLE && aJumpTexC.Length > 0) {
			// Physics time times frames per second, modulo the array length, picks the frame. At
			// 7.3 s with 1 fps and 5 textures, 7.3 % 5 = 2.3, which truncates to 2 and shows
			// Tap_I.
			int index = (int)(Time.fixedTime * framesPerSecond % aJumpTexC.Length);
			Debug.Log(index);
			jumpTex = aJumpTexC[index];
		}
	}

	void OnGUI () {

		// Nothing is drawn once the score threshold has passed, while paused, or when there are no
		// help frames.
		if (!scoreGreaterThanX && inGameMenu.GBOOLHELPTOGGLE && !inGameMenu.GBOOLPAUSE && aJumpTexC.Length > 0) {
			GUI.skin =  customGuiSkin;
			// When touched, a filled background covers the jump half. When untouched, a bordered
			// area shows the picture with a Touch! prompt under it.
			if (fieldTouched) {
				
				if (initTouchfields.GBOOLLEFTJUMP ) {
					GUILayout.BeginArea(new Rect (0,0,Screen.width/2,Screen.height),BGStyle);
				}
				else {
					GUILayout.BeginArea(new Rect (Screen.width/2,0,Screen.width/2,Screen.height),BGStyle);
				}
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				// All The Buttons here.
				GUILayout.Button(jumpTex,GUILayout.Height(Screen.height/4));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			}
			else {
				
				if (initTouchfields.GBOOLLEFTJUMP ) {
					GUILayout.BeginArea(new Rect (0,0,Screen.width/2,Screen.height),BorderStyle);
				}
				else {
					GUILayout.BeginArea(new Rect (Screen.width/2,0,Screen.width/2,Screen.height),BorderStyle);
				}
				
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				// All The Buttons here.
				GUILayout.BeginVertical();
				GUILayout.Button(jumpTex,GUILayout.Height(Screen.height/4));
				GUILayout.Box("Touch!");
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndArea();
			}
		}
	}
	private void onPress (object sender, TouchScript.Events.GestureStateChangeEventArgs e) {
		fieldTouched = true;
		// Stops the player's spin the moment the jump field is pressed.
		Player.rigidbody2D.angularVelocity = 0.0f;
	}
	
	private void onRelease (object sender, TouchScript.Events.GestureStateChangeEventArgs e) {
		fieldTouched = false;
	}
	
	private void addYForce() {
		adjustJumpTimeLeft();
		// Force is added only while upward speed is below maxUpSpeed and some budget remains. The
		// budget still drains every touched step, even when no force is added.
		if(Player.rigidbody2D.velocity.y < maxUpSpeed && jumpTimeLeft > 0 ) {
			upspeed = Vector2.up * Acceleration;
			Player.rigidbody2D.AddForce(upspeed);
		}
	}
	
	private void adjustJumpTimeLeft() {
		// This runs from FixedUpdate, where Time.deltaTime equals the fixed step. The budget can
		// go below zero.
		jumpTimeLeft -= Time.deltaTime;
		updateJumpTimeBar();
	}
	
	private void updateJumpTimeBar() {
		// Color.Lerp clamps its factor, so a negative budget stays at emptyColor. For example,
		// 1.25 s left of 2.5 gives a factor of 0.5, halfway between the two colors.
		leverRenderer.color = Color.Lerp(fullColor,emptyColor,(1.0f - (jumpTimeLeft/maxJumpTime)));
	}
	
	private void addEnergy() {
		jumpTimeLeft = maxJumpTime;
		leverRenderer.color = fullColor;
	}
	
	private void registerWithCS() {
		collidingState cs = Player.GetComponent<collidingState> ();
		cs.register (this.gameObject);
	}
}
