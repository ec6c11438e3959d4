/*
 * Keeps a rolling band of clouds ahead of the player. Start measures the visible world width from
 * the orthographic camera, spaces clouds at that width divided by 1.7, and places five clouds
 * starting a quarter-screen behind the player. Each time the player passes cloudThreshold, the
 * oldest cloud is destroyed, one is spawned at nextcloudX, and both the spawn point and the
 * threshold move on one spacing, keeping the count steady.
 */
using UnityEngine;
using System.Collections.Generic;

public class cloudSpawn : MonoBehaviour {
	

	public GameObject Player;
	
	public GameObject spawn;
	
	private float currentPlayerX;
	
	private int screenWidth;
	private int screenHeight;
	private float ortoSize;
	private float ortoHeight;
	private float ortoWidth;
	
	public Camera mainCam;
	
	private List<GameObject> cloudContainer;
	
	private float clouddistance;
	
	private float nextcloudX;
	
	private float pMinY = -3.0f;
	private float pMaxY = 8.0f;
	
	private int maxclouds = 6;
	
	public float cloudThreshold;
	
	void Start() {
		cloudContainer = new List<GameObject>();
		
		calcScreenWidth();
		clouddistance = ortoWidth/1.7f;
		
		currentPlayerX = Player.collider2D.transform.position.x;
		
		// Threshold starts three spacings ahead of the player.
		cloudThreshold = currentPlayerX + (maxclouds / 2.0f)*clouddistance;

		nextcloudX = currentPlayerX-ortoWidth/4.0f; //render in area behind player at the beginning
		
		// Starting at 1 with maxclouds 6 spawns five clouds.
		for(int i = 1; i < maxclouds; i++) {
			spawnObject(nextcloudX);
			nextcloudX += clouddistance;
		}
	}
	
	void Update() {	
		
		currentPlayerX = Player.collider2D.transform.position.x;
		
		// At most one cloud is recycled per frame, even if the player jumped several spacings.
		if(currentPlayerX > cloudThreshold) {
			//Remove last object
			deleteLastObject();
			
			spawnObject(nextcloudX);
			
			nextcloudX += clouddistance;
			cloudThreshold += clouddistance;
		}
	}
	
	private void calcScreenWidth() {
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		ortoSize = mainCam.orthographicSize;
		
		ortoHeight = ortoSize * 2.0f;
		// Example: orthographic size 5 on 1920×1080 gives height 10 and width about 17.78, so
		// clouds are about 10.46 apart.
		ortoWidth = ortoHeight * screenWidth / screenHeight;
	}
	
	private void spawnObject(float xpos) {
		GameObject genericCloud = Instantiate(Resources.Load("genericCloud")) as GameObject;
		
		// Float overload, so height is anywhere from -3 to 8.
		float newY = Random.Range(pMinY, pMaxY);
		
		//create vector positon object
		Vector3 newLoc = new Vector3(xpos, newY, 0);
		genericCloud.transform.position = newLoc;

		//add new cloud to container obj
		cloudContainer.Add(genericCloud);
	}
	
	private void deleteLastObject() {
		// Index 0 always holds the oldest, leftmost cloud because clouds are appended in x order.
		GameObject theElement = cloudContainer[0];
		Destroy(theElement);
		cloudContainer.RemoveAt(0);
	}
}
