/*
 * Moves the camera smoothly toward the target each frame, following only x unless fixy is set.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour {

	public Transform target;
	public float dampTime = 0.15f;
	public bool fixy;
	
	private Vector3 velocity = Vector3.zero;
	
	private Vector3 point;
	private Vector3 delta;
	private Vector3 destination;	
	
	// Update is called once per frame
	void Update () {
		if (target)
		{

			
			point = camera.WorldToViewportPoint(target.position);
			// The offset from the world point at the viewport centre, taken at the target's depth,
			// to the target.
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, point.z));
	 
			if(!fixy){
				delta.y = 0f;	
			}
			
			destination = transform.position + delta;
			// velocity is kept between frames by ref, which SmoothDamp needs for smooth motion.
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);			
		}
	}
}
