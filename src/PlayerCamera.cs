using UnityEngine;

//less messy than moving the camera with the player - in order to render instances correctly and display spotlights, moving through the world is easier.
//jank, but one i'm most proud of for workings
public class PlayerCamera : MonoBehaviour {
	public Transform player; //for precise player position tracking
	public bool useLimits; //whether to fix the camera to certain z bounds
	public float start_z_limit, end_z_limit; //the limits
	private float target_z; //how far the camera should be in order to show trees, etc
	private Transform cameraTransform; //the position for the camera
	public float amount = 5f; //the speed for Unity's jank lerp function - does look smoother than direct tracking or own lerp


	// Use this for initialization
	void Start () {
		cameraTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Only z follows the player, and x and y keep their placed values. At amount 5 and 60 fps
		// the camera closes about 8% of the gap per frame.
		float newZ = Mathf.Lerp(cameraTransform.position.z , player.position.z, amount * Time.deltaTime);
		Vector3 newPos = new Vector3(cameraTransform.position.x, cameraTransform.position.y, newZ);
		if(useLimits) {
			// start_z_limit must be below end_z_limit. The lower bound is checked first.
			if(newPos.z <= start_z_limit) {
				newPos.z = start_z_limit;
			} else if(newPos.z >= end_z_limit) {
				newPos.z = end_z_limit;
			}
		}
		cameraTransform.position = newPos;
	}
}
