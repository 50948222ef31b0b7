using UnityEngine;

//player movement and animation
public class PlayerController : MonoBehaviour {
	Animator anim; //animation ref
	CharacterController controller; 

	public float moveSpeed = 2f; //how fast to move
	public float gravity = 10f; //artificial gravity for when in falling state
	Vector3 forward = Vector3.zero; //camera forward
	Vector3 right = Vector3.zero; //camera right
	private bool frozen = true; //initial state of player: game begins https://www.youtube.com/watch?v=aieljZmKoAo

	// Use this for initialization
	void Start () {
		// Start clears the flag right away, so the initial true only holds before Start runs.
		frozen = false;
		anim = GetComponent<Animator>();
		controller = gameObject.GetComponent<CharacterController>();
	}
	void Update () {
		// While frozen, neither input nor gravity applies.
		if(frozen) { //no moving
			return;
		}
		forward = Vector3.forward; //constant, since you zoom vertically and the z axis is the visible part, etc etc
		// With forward fixed at +z, right works out to (1, 0, 0).
		right = new Vector3(forward.z, 0f, -forward.x); //cross product, get position facing 90 degrees off to the right in x and z. yfloat because vertical

		//jank controls to make them work correctly with the camera for the platformer. doesn't seem to spit out a separation vector.
		float z = -Input.GetAxisRaw("Vertical"); 
		float x = Input.GetAxisRaw("Horizontal"); 
		// Horizontal input moves along z and vertical input along negative x, matching a camera
		// that tracks z.
		Vector3 rightVector = (z * right) + (x*forward); //corrected unit vector in proper vertical/horizontal relative to camera
		Vector3 motion = rightVector * Time.deltaTime * moveSpeed; //physics

		//gravity and the resulting motion. slightly jank - theoretically this shouldn't be here at all because of ground constraints.
		//presumably humps and such messed it up
		motion.y = -(gravity * Time.deltaTime); 

		// Only x and z decide the animation, since y always carries gravity.
		if(motion.x != 0 || motion.z != 0) { //not in idle state
			anim.SetBool("moving", true);
		} else { //in idle state
			anim.SetBool("moving", false);
		}
		// Gravity here is a constant fall of gravity units per second, not an acceleration. Move
		// applies it with collisions.
		controller.Move(motion); //move the character

		// With no input the rotation is kept, so the player faces the last direction moved.
		if(rightVector != Vector3.zero) { //look left or right
			transform.rotation = Quaternion.LookRotation(rightVector); //look in the direction of movement
		}
		
		
	}
	public bool isFrozen() { //for telling if the player is frozen
		return frozen;
	}
	public void SetFrozen(bool to) { //for setting if the player is frozen
		frozen = to;
	}

}
