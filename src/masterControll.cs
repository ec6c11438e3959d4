/*
 * Detects the player falling below yOut, marks the run as lost and offers the score to
 * ScoreHandler as a possible high score. It also draws the dead-zone line at that height around
 * the player. Its public methods pass score queries and writes to ScoreHandler and orientation
 * changes to initTouchfields.
 */
using UnityEngine;

public class masterControll : MonoBehaviour {

	public static bool lost = false;
	public static bool highscore = false;
	public GameObject player;
	public int yOut = -10;

	private GameObject deadZone;
	private LineRenderer line;
	private Vector3 start;
	private Vector3 end;

	private float screenWidth;
	private float screenHeight;
	public Camera mainCam;
	private float ortoHeight;
	private float ortoWidth;
	private float ortoSize;
	private int finalScore;

	private GameObject LevelBuilder;
	private ScoreHandler scoreHandler;

	// Use this for initialization
	void Start () {
		// Static flags survive scene loads, so each new run clears them here.
		lost = false;
		initDeadZone ();
		highscore = false;
		scoreHandler = new ScoreHandler(10);

		LevelBuilder = GameObject.Find("BStart"); 
	}
	// Update is called once per frame
	void Update () {
		updateDeadZone ();
		// This stays true every frame the player remains below yOut, so the loss and the
		// high-score check repeat each frame.
		if (player.transform.position.y < yOut) {
			lost = true;
			finalScore = RandomLevelBuilder.GINTSCORE;
			if(scoreHandler.newHighScore(finalScore)){
				highscore = true;
			}

		}
	
	}
	
	private void initDeadZone() {
		deadZone = Instantiate(Resources.Load("DeadZone")) as GameObject;
		
		line = deadZone.GetComponent<LineRenderer>();
		
		calcDimensions ();
	}
	
	/* update the dead zone in case camera position has changed*/
	private void updateDeadZone() {
		// The line reaches two view widths to each side of the player, so it stays wider than the
		// screen as the player moves.
		start = new Vector3 (player.transform.position.x - ortoWidth * 2.0f, yOut, 0);
		end = new Vector3 (player.transform.position.x + ortoWidth * 2.0f, yOut, 0);
		
		line.SetPosition (0, start);
		line.SetPosition (1, end);
	}
	
	
	private void calcDimensions() {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		ortoSize = mainCam.orthographicSize;
		
		ortoHeight = ortoSize * 2.0f;
		ortoWidth = ortoHeight * screenWidth / screenHeight;
	}

	public int[] gethScores() {
		return scoreHandler.hscores;
	}

	public string[] gethNames() {
		return scoreHandler.hnames;
	}

	public int getCurrentScore() {
		return RandomLevelBuilder.GINTSCORE;
	}

	public void writeScore(string newName, int newScore) {
		scoreHandler.addHighScore(newScore,newName);
	}

	public void orientationChanged(int newOrientation) {
		PlayerPrefs.SetInt("ControllerOrientation",newOrientation);
		// initTouchfields applies the new orientation in its next Update; it must sit on this same
		// object.
		gameObject.GetComponent<initTouchfields>().checkForSettings = true;
	}
}
