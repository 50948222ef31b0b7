using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
	public float moveSpeed = 2.0f;

	void Start ()
	{
		player = gameObject.transform;
	}

	
	void Update ()
	{
		// No deltaTime scaling, so moveSpeed is units per frame at full input.
		player.Translate (Vector3.forward * moveSpeed * Input.GetAxis ("Horizontal"));
	}
}
