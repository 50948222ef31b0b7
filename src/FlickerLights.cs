/*
 * Randomly flickers the four symbol lights of the ObeliskScript on the same object, with at most
 * one change per frame.
 */
using UnityEngine;

public class FlickerLights : MonoBehaviour {
	public int rando;
	// Update is called once per frame
	void Update () {
		// The upper bound is excluded, so values run 0 to 14, and the seven values above 7 leave
		// the lights unchanged.
		rando = Random.Range(0,15);
		if(rando == 0) {
			GetComponent<ObeliskScript>().setA(true);
		}
		if(rando == 1) {
			GetComponent<ObeliskScript>().setA(false);
		}
		if(rando == 2) {
			GetComponent<ObeliskScript>().setB(true);
		}
		if(rando == 3) {
			GetComponent<ObeliskScript>().setB(false);
		}
		if(rando == 4) {
			GetComponent<ObeliskScript>().setX(true);
		}
		if(rando == 5) {
			GetComponent<ObeliskScript>().setX(false);
		}
		if(rando == 6) {
			GetComponent<ObeliskScript>().setY(true);
		}
		if(rando == 7) {
			GetComponent<ObeliskScript>().setY(false);
		}
	}
}
