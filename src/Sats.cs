/*
 * Spawns numObjects copies of prefab spaced evenly on a circle around this object, parents them,
 * scales them, and sets their initial visibility.
 */
using UnityEngine;

public class Sats : MonoBehaviour {
	public GameObject prefab;
	public int numObjects;
	public GameObject parent;
	public bool initVisible;
	
	public float pRadius = 4.0f;
	
	public Vector3 scaleVector = new Vector3(0.2f, 0.2f, 0.2f);

	void Start () {
		Vector3 center = transform.position;
		// With numObjects 0 the loop never runs, so PointOnCircle never divides by zero.
		for(int i = 0; i < numObjects; i++) {
			Vector3 pos = PointOnCircle(center, pRadius, i);
			Quaternion rot = Quaternion.identity;
			GameObject satellite = Instantiate(prefab, pos, rot) as GameObject;
			satellite.transform.parent = parent.transform;
			satellite.transform.localScale = scaleVector;
			satellite.renderer.enabled = initVisible;
		}
	}
	
	void Update () {

	}
	
	Vector3 PointOnCircle (Vector3 center, float radius, int objNumber ){
    	// Angle 0 is straight up and the angle grows clockwise: for 4 objects, object 1 sits at 90
    	// degrees, radius units to the right.
    	float ang = 360f * objNumber / numObjects;
		Vector3 pos;
    	pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
    	pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
    	pos.z = center.z;
    	return pos;
	}
}
