using UnityEngine;

public class NoobCubeScript : MonoBehaviour {
	
	void Activate(){
		if (inGameMenu.GBOOLHELPTOGGLE) {
		} else {
			Destroy (this.gameObject);
		}
	}
	// Update is called once per frame
	void Update () {
		// Help objects last only while help is on; turning it off destroys them.
		if (inGameMenu.GBOOLHELPTOGGLE) {
		} else {
			Destroy (this.gameObject);
		}
	}
}
