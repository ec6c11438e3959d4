/*
 * Loads the infinity scene a short delay after the first press on this object's PressGesture.
 */
using UnityEngine;
using System.Collections;
using TouchScript.Layers;
using TouchScript.Gestures;


public class touchForNextLvl : MonoBehaviour {
	
	public bool levelSwitchStarted = false;
	public float duration = 0.3f;
	public bool once = true;
	
	void Start () {
		if (GetComponent<PressGesture>() != null)
		{
			// register on the PressGesture
			GetComponent<PressGesture>().StateChanged += onPress;
		}
	}
	
	private void onPress (object sender, TouchScript.Events.GestureStateChangeEventArgs e) {
		// Clearing once blocks later presses from starting another load.
		if(!levelSwitchStarted && once) {
			StartCoroutine(switcher());
			once = false;
		}
	}
	
	private IEnumerator switcher() {
		yield return new WaitForSeconds(duration);
		Application.LoadLevel("infinity");
	}
}
