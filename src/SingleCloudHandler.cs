/*
 * Gives this cloud a random sprite from shapes when it starts.
 */
using UnityEngine;

public class SingleCloudHandler : MonoBehaviour {
	
	public Sprite[] shapes;
	
	private int shapeCount;
	
	public float maxlifeDuration = 10.0f;
	
	void Start () {
		shapeCount = shapes.Length;
		// The integer overload excludes the upper bound, so pick ranges from 0 to shapes.Length -
		// 1.
		int pick = Random.Range(0,shapeCount);
		SpriteRenderer mySpRend = gameObject.GetComponent<SpriteRenderer>();
		mySpRend.sprite = shapes[pick];
	}
}
