using UnityEngine;

//runestone to translate from the original to a target spot
public class RuneTranslate : MonoBehaviour {
	private Vector3 start_position; //the position at startup
	public float speed = 1f; //the speed at which the runestone moves
	/// <summary>
	/// This is a world-space position, not an offset from the start.
	/// </summary>
	public Vector3 target_position; //the target position
	private Vector3 target_to_use; //temp variable for position to lerp to and from
	public bool isTriggered; //whether the position should be at the target
	// Use this for initialization
	void Start () {
		// World position at startup is the home spot for the untriggered state.
		start_position = transform.position;
	}
	// Update is called once per frame
	void Update () {
		if(isTriggered) {
			target_to_use = target_position;
		} else {
			target_to_use = start_position;
		}
		// Each axis moves speed units per second and is clamped at its target, so the path bends
		// when the axis distances differ. For example, 3 units in x and 1 in z at speed 1: z
		// arrives after 1 second, x after 3.
		if(target_to_use.x != transform.position.x || target_to_use.y != transform.position.y || target_to_use.z != transform.position.z) { //should lerp
			//jank but effective
			Vector3 position_to_set = Vector3.zero;
			// An axis that already matches its target is copied through unchanged. Otherwise
			// Vector3.zero's 0 would be written.
			if(transform.position.x != target_to_use.x) { //jank
				if(target_to_use.x < transform.position.x) {
					position_to_set.x = Mathf.Max(target_to_use.x, transform.position.x - speed * Time.deltaTime);
				} else if(target_to_use.x > transform.position.x) {
					position_to_set.x = Mathf.Min(target_to_use.x, transform.position.x + speed * Time.deltaTime);
				}
			} else {
				position_to_set.x = transform.position.x;
			}
			if(transform.position.y != target_to_use.y) {
				if(target_to_use.y < transform.position.y) {
					position_to_set.y = Mathf.Max(target_to_use.y, transform.position.y - speed * Time.deltaTime);
				} else if(target_to_use.y > transform.position.y) {
					position_to_set.y = Mathf.Min(target_to_use.y, transform.position.y + speed * Time.deltaTime);
				}
			} else {
				position_to_set.y = transform.position.y;
			}
			if(transform.position.z != target_to_use.z) {
				if(target_to_use.z < transform.position.z) {
					position_to_set.z = Mathf.Max(target_to_use.z, transform.position.z - speed * Time.deltaTime);
				} else if(target_to_use.z > transform.position.z) {
					position_to_set.z = Mathf.Min(target_to_use.z, transform.position.z + speed * Time.deltaTime);
				}
			} else {
				position_to_set.z = transform.position.z;
			}
			transform.position = position_to_set;
		}
	}
	public void Trigger() { //flip the trigger between target and start position
		// Each call swaps between start and target. A press mid-move reverses from wherever the
		// stone is.
		isTriggered = !isTriggered;
	}
}
