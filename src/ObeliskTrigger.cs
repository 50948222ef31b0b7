using UnityEngine;

//trigger box around an obelisk to let the obelisk allow interaction
//there's a bit of extra room so the player has to "intend" to interact by lingering near the obelisk, i.e. not "accidentally" interacting
public class ObeliskTrigger : MonoBehaviour {
	public GameObject obelisk; // ref to the obelisk
	public void OnTriggerEnter(Collider other) { //upon entering
		// Only colliders tagged Player count. Any other collider passing through the box changes
		// nothing.
		if(other.CompareTag("Player")) { //if it's the player
			// The obelisk object must carry an ObeliskScript, which is looked up on every enter
			// and exit.
			obelisk.GetComponent<ObeliskScript>().onTriggerEnter(); //tell the obelisk the player is close
		}
	}

	public void OnTriggerExit(Collider other) { //upon leaving
		if(other.CompareTag("Player")) { //if it's the player
			obelisk.GetComponent<ObeliskScript>().onTriggerExit(); //tell the obelisk the player left
		}
	}
}
