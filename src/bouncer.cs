/*
 * Restores the velocity from this object's first collision on later hits, until one of the two
 * named balls touches it, and destroys the object below yOut.
 */
using UnityEngine;

public class bouncer : MonoBehaviour {
	
	bool firstTimeVelocitySave;
	bool alreadybeentouched;

	
	public Vector3 speed;
	public float yOut = -10.0f;	
	
	void OnCollisionEnter2D(Collision2D collision) {
		string currentObject = collision.gameObject.name;
		
		// The velocity at the first collision is saved once, even if that collision is with a
		// ball.
		if (!firstTimeVelocitySave) {
			speed = gameObject.rigidbody2D.velocity;
			firstTimeVelocitySave = true;
		}
		
		// After a named ball has touched it, other hits no longer reset its speed.
		if (currentObject != "Blueball" && currentObject != "secondBall" && !alreadybeentouched) {
			gameObject.rigidbody2D.velocity = speed;
		} else if (currentObject == "Blueball" || currentObject == "secondBall") {
			alreadybeentouched = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (checkIfOut()) {
			Destroy(this.gameObject);
		}
	}
	
	private bool checkIfOut() {
		bool retBool = false;
		// Once y drops below yOut, Update destroys the object that frame.
		if(gameObject.transform.position.y < yOut) {retBool = true;}
		return retBool;
	}
}
