using UnityEngine;
using System.Collections.Generic;

public class RandomLevelBuilder : MonoBehaviour {

	public int nOfElements; // number of different random level elements
	
	private string elementpath  = "BElements/"; //the path to find the prefabs
	private List<float> elementHeight;
	public float spaceBetween; //space between level elements
	
	public float pMinY; //lower boarder of screen
	public float pMaxY; //upper boarder of screen
	
	public GameObject startElement; //inital level element
	public GameObject player; //the ball
	
	private float lastElementBorder; //the x-axes border, where the last element ends ( used for calculation )
	
	private float currentBallX; //x-Axes position of ball ( used to recognize overstepping of levelBorder )
	private float lastBallX; //to calculate points earned by pushing ball forward
	private float ballstartX;
	
	private float updateFrontierX; // x-axes position of level border
	
	private float initialBorder;
	
	public List<string> components; //the level element names
	
	
	private List<GameObject> activeElements; // the active elements being manipulated
	
	private int maxActiveElements; // max nuber of items in active Elements
	
	private float rndHeight;
	private string rndName;
	
	public int  maxLevelLength; // the length of the lvl in lvlelements
	
	public static int GINTSCORE; //points earned for pushing footing ball
	
	public bool infinity; // level can go on forever??

	public string scoreString;
	
	private int elementCount;
	
	public int progressCount;
	void Start() {
		startElement = gameObject;
		
		maxActiveElements = 6;
		
		pMinY = -5.0f;
		pMaxY = 6.0f;
		
		spaceBetween = 4.7f;
		
		maxLevelLength = 20;
		GINTSCORE = 0;
		
		elementCount = 0;
		
		// Right edge of the start element plus 0.75 spacing; e.g. x 0, width 10, spacing 4.7 gives
		// 8.525.
		lastElementBorder = startElement.collider2D.transform.position.x + calcColliderWidth(startElement)/2.0f + spaceBetween * 0.75f;
		initialBorder = lastElementBorder;	
		
		currentBallX = player.collider2D.transform.position.x;
		ballstartX = currentBallX;
		lastBallX = currentBallX;
		
		components = new List<string>();
		components.Add("BFPlatform"); 
		components.Add("BPlatform");
		components.Add("BWPlatform");
		components.Add("BIPlatform");
		components.Add("BBouncer");
		
		nOfElements = components.Count;
		
		activeElements = new List<GameObject>();
		elementHeight = new List<float>();
		
		for (int i = 0; i < maxActiveElements; i++) {
			rndName = getRndElement();
			// Initial heights stop at 0.75 of the top bound (4.5); later elements use the full
			// range.
			rndHeight = Random.Range(pMinY, pMaxY*0.75f);
			elementHeight.Add(rndHeight);
			addElement(rndName, rndHeight);
		}
		
		// Must follow the loop: it reads the widths of active elements 1 to 3.
		firstTimeFrontier();
	}
	
	void Update() {
		currentBallX = player.collider2D.transform.position.x;
		updateScore();
		if(currentBallX > updateFrontierX) {
			// progressCount also counts the six initial elements.
			if(progressCount <= maxLevelLength || infinity){
				rndName = getRndElement();
				rndHeight = Random.Range(pMinY, pMaxY);
				elementHeight.Add(rndHeight);
				addElement(rndName, rndHeight);
				// The new element goes first so the frontier can use its width, then the oldest
				// goes, keeping six active.
				incrementFrontier();
				removeLastElement();
			}else{
				addElement("BWin",rndHeight); 
				incrementFrontier();
			}
			
		}
	}
	
	private string getRndElement() {
		string retString;
		
		if (elementCount < 3) {
			//First elements, add flat.
			retString = components[0];
		}
		
		else if (elementCount < 6) {
			// start easy.
			retString = components[Random.Range(0, 1)];
		}
		
		else if (elementCount < 9) {
			// Integer Random.Range excludes its max, so this picks index 0 or 1.
			retString = components[Random.Range(0, 2)];
		}
		
		else if (elementCount < 12) {
			retString = components[Random.Range(0, 3)];
		}
		
		else {
			retString = components[Random.Range(0, nOfElements)];
		}
		
		elementCount++;
		
		return retString;
	}
	
	
	private void addElement(string elementName, float newY) {
		//instantiate Element from prefab
		GameObject newObject = Instantiate(Resources.Load(elementpath+elementName)) as GameObject;
		
		//where is this goin to live?
		float newX;
		float colliderWidth = calcColliderWidth(newObject);
		// Centers the element one gap after the last border; e.g. border 8.525, spacing 4.7, width
		// 6 gives x 16.225 and a new border of 19.225.
		newX = lastElementBorder + spaceBetween + colliderWidth / 2.0f;
		
		//convert to vector 3 and set new position!
		Vector3 newLoc = new Vector3(newX, newY, 0);
		newObject.transform.position = newLoc;
		
		//add Element to collection
		activeElements.Add(newObject);
		
		progressCount++;
		
		lastElementBorder += spaceBetween + colliderWidth;
	}
	
	private float calcColliderWidth(GameObject gObject) {
		// The prefab root needs a BoxCollider2D; only its unscaled size.x counts.
		BoxCollider2D cBoxCollider2d = gObject.GetComponent<BoxCollider2D>();
		return cBoxCollider2d.size.x;
	}
	
	private void removeLastElement() {
			GameObject theElement = activeElements[0];
			
			//destroy children
			foreach(Transform child in theElement.transform) {
				Destroy(child.gameObject);
			}
			
			//destroy original element
			Destroy(theElement);
			
			//remove entries from collections
			elementHeight.RemoveAt(0);
			activeElements.RemoveAt(0);
	}
	
	private void firstTimeFrontier() {
		updateFrontierX = initialBorder;
		// Rounds 6/2 to 3, so elements 1 to 3 are summed and element 0 is skipped.
		int halfElement = Mathf.RoundToInt(maxActiveElements/2.0f);
		for (int i = 1; i <= halfElement; i++) {
			float colliderWidth = calcColliderWidth(activeElements[i]);
			updateFrontierX += spaceBetween + colliderWidth;
		}
	}
	
	private void incrementFrontier() {
		int last = activeElements.Count;
		float colliderWidth = calcColliderWidth(activeElements[last-1]);
		updateFrontierX += spaceBetween + colliderWidth;
	}
	
	private void updateScore() {
		
		// Only a new forward maximum updates the score, so rolling back never lowers it.
		if(currentBallX > lastBallX) {
			// The cast applies before dividing, so this is integer division: 37.9 units past the
			// start scores 3.
			GINTSCORE = (int) (currentBallX-ballstartX)/10;
			lastBallX = currentBallX;
		}
		// Shows 42 as "-0042-".
		scoreString = GINTSCORE.ToString("-0000-");
	}
	
}
