using System.Collections.Generic;
using UnityEngine;

//random places for waypoints
public class RandomCluster : MonoBehaviour {
	public List<GameObject> rocks = new List<GameObject> (); //to copy from
	public List<GameObject> myRocks = new List<GameObject>(); //the waypoints to replace
	public List<GameObject> myNewRocks = new List<GameObject>(); //those waypoints replaced
	public float factor = 0.7f; //how much to scale the stones
	// Use this for initialization
	void Start () {
		int count = myRocks.Count;
		foreach(GameObject myRock in myRocks) {
			// The index is 0 to 6, so rocks must hold at least seven prefabs. Entries past the
			// seventh are never picked.
			int index = Random.Range(0,7); //pick a random place
			GameObject chosenRock = rocks[index]; //pick the random gameobject
			GameObject instantiated = (GameObject)Instantiate(chosenRock, myRock.transform.position, myRock.transform.rotation); //create the instance
			// For example, a waypoint of scale 2 with factor 0.7 becomes 1.4 on that axis.
			instantiated.transform.localScale = new Vector3(myRock.transform.localScale.x*factor, myRock.transform.localScale.y*factor, myRock.transform.localScale.z*factor); //scale down
			// Destruction is deferred to the end of the frame, and the list itself isn't changed
			// inside the loop.
			DestroyObject(myRock); //remove the old rock
			myNewRocks.Add(instantiated); //add the new one to the list for possible future use
			instantiated.transform.parent = transform; //finish placing position
			
		}
		// The list is emptied after the loop, because removing items during foreach would throw.
		for(int i = 0; i < count; i++) {//just for amount of waypoints replaced to clear
			myRocks.RemoveAt(0);
		}
		// The integer Range gives a whole-degree turn from -30 to 29 around y for the whole
		// cluster.
		transform.Rotate(new Vector3(0,Random.Range(-30,30),0));
	}
}
