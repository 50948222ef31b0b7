using UnityEngine;

//script to cause a runestone to raise and lower
public class RuneLevitate : MonoBehaviour {
	private float start_y;//the starting position of the runestone, so when it's triggered, it returns to presumably floating state
	public float target_y; //the target y position for the floating part
	float target_to_use; //which target to use, whether we're in levitate state or not
	public bool isTriggered; //whether the levitate state is active
	public float speed = 1f; //the speed at which the runestone levitates

	// Use this for initialization
	void Start () {
		// World y at startup is the resting height, used whenever isTriggered is false.
		start_y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if(isTriggered) {
			target_to_use = target_y;
		} else {
			target_to_use = start_y;
		}
		// The stone steps speed units per second toward the target and is clamped so it never
		// overshoots. At speed 1 and 60 fps it moves about 0.017 per frame.
		if(target_to_use != transform.position.y) { //should lerp
			float y_to_set = 0f;
			if(transform.position.y != target_to_use) { //jank
				if(target_to_use < transform.position.y) {
					y_to_set = Mathf.Max(target_to_use, transform.position.y - speed * Time.deltaTime);
				} else if(target_to_use > transform.position.y) {
					y_to_set = Mathf.Min(target_to_use, transform.position.y + speed * Time.deltaTime);
				}
			} else {
				y_to_set = transform.position.y;
			}
			transform.position = new Vector3(transform.position.x, y_to_set, transform.position.z); //set the position
		}
	}
	public void Trigger() {//put this in levitate state
		// This only sets the flag and never clears it, so once raised the stone stays at target_y.
		isTriggered = true;
	}
}
