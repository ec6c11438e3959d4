using UnityEngine;

public class collidingState : MonoBehaviour {
	
	public bool isColliding;
	
	private GameObject recipient;	
	
	// Use this for initialization
	public void Start () {	
	}
	
	void OnCollisionEnter2D(Collision2D o) {
		//send information when colliding has begun
		recipient.SendMessage("addEnergy");	
	}

	public void register(GameObject controll) {
			recipient = controll;
	}
}
