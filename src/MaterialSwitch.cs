/*
 * Each physics step, gives the player's collider the roll material while its vertical speed is at
 * most speedThreshold, and the jump material otherwise.
 */
using UnityEngine;

public class MaterialSwitch : MonoBehaviour {
	public GameObject Player;
	public PhysicsMaterial2D JumpMaterial;
	public PhysicsMaterial2D RollMaterial;
	public float speedThreshold;

	void Start() {
		speedThreshold = 1.8f;
	}

	void FixedUpdate() {
		float verticalSpeed = Mathf.Abs (Player.rigidbody2D.velocity.y);
		if (verticalSpeed <= speedThreshold) {
			Player.collider2D.sharedMaterial = RollMaterial;
			// The collider is switched off and on again after each assignment, on every step.
			Player.collider2D.enabled = false;
			Player.collider2D.enabled = true;
		} else {
			Player.collider2D.sharedMaterial =  JumpMaterial;
			Player.collider2D.enabled = false;
			Player.collider2D.enabled = true;
		}
	}
}
