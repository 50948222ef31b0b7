using UnityEngine;

//scales a runestone based on new scale
public class RuneScale : MonoBehaviour {
	private Vector3 start_scale; //the scale at startup
	public Vector3 target_scale; //the target scale
	private Vector3 target_to_use; //the temp variable for which scale to lerp to
	/// <summary>
	/// This has no default, so it must be set above zero or the stone never changes size.
	/// </summary>
	public float speed; //the speed at which the scale changes
	public bool isTriggered; //whether the stone is in triggered scale state
	// Use this for initialization
	void Start () {
		// Local scale at startup is the untriggered size.
		start_scale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(isTriggered) {
			target_to_use = target_scale;
		} else {
			target_to_use = start_scale;
		}
		// Each axis moves independently at speed units per second and is clamped at its target.
		// Axes with shorter distances arrive first.
		if(target_to_use.x != transform.localScale.x || target_to_use.y != transform.localScale.y || target_to_use.z != transform.localScale.z) { //should lerp
			//i wonder if this is what you were supposed to do to vectors. probably.
			Vector3 scale_to_set = Vector3.zero;
			// A zero target on an axis leaves that axis at its current scale. So zero means "don't
			// change this axis" rather than "shrink to nothing".
			if(transform.localScale.x != target_to_use.x && target_to_use.x != 0f) { //jank again
				if(target_to_use.x < transform.localScale.x) {
					scale_to_set.x = Mathf.Max(target_to_use.x, transform.localScale.x - speed * Time.deltaTime);
				} else if(target_to_use.x > transform.localScale.x) {
					scale_to_set.x = Mathf.Min(target_to_use.x, transform.localScale.x + speed * Time.deltaTime);
				}
			} else {
				scale_to_set.x = transform.localScale.x;
			}
			if(transform.localScale.y != target_to_use.y && target_to_use.y != 0f) {
				if(target_to_use.y < transform.localScale.y) {
					scale_to_set.y = Mathf.Max(target_to_use.y, transform.localScale.y - speed * Time.deltaTime);
				} else if(target_to_use.y > transform.localScale.y) {
					scale_to_set.y = Mathf.Min(target_to_use.y, transform.localScale.y + speed * Time.deltaTime);
				}
			} else {
				scale_to_set.y = transform.localScale.y;
			}
			if(transform.localScale.z != target_to_use.z && target_to_use.z != 0f) {
				if(target_to_use.z < transform.localScale.z) {
					scale_to_set.z = Mathf.Max(target_to_use.z, transform.localScale.z - speed * Time.deltaTime);
				} else if(target_to_use.z > transform.localScale.z) {
					scale_to_set.z = Mathf.Min(target_to_use.z, transform.localScale.z + speed * Time.deltaTime);
				}
			} else {
				scale_to_set.z = transform.localScale.z;
			}
			// All three axes are written together in one assignment.
			transform.localScale = scale_to_set;
		}
	}
	public void Trigger() { //flip the trigger to set whether we're in the scale state
		// Each call swaps between the start and target scales. A press mid-change reverses from
		// the current size.
		isTriggered = !isTriggered;
	}
}
