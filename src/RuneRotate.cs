using UnityEngine;

//runestone to rotate, based on a new euler angle
public class RuneRotate : MonoBehaviour {
	private Quaternion start_rotation; //the rotation at startup
	public Vector3 target_rotation; //the target rotation
	public float speed = 1f; //the speed at which it rotates
	public bool isTriggered; //whether it is in rotated state

	// Use this for initialization
	void Start () {
		start_rotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if(isTriggered) { //should be rotated
			// Lerp with t = speed*deltaTime covers a fixed fraction of the remaining angle each
			// frame, 1/60 at speed 1 and 60 fps. It slows as it nears the target.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(target_rotation.x, target_rotation.y, target_rotation.z), speed * Time.deltaTime);
		} else { //shouldn't be rotated
			transform.rotation = Quaternion.Lerp(transform.rotation, start_rotation, speed * Time.deltaTime);
		}
	}
	public void Trigger() { //set whether the stone should be in rotated state
		// Each call swaps between the start and target rotations. A press mid-turn reverses from
		// the current angle.
		isTriggered = !isTriggered;
	}
}
