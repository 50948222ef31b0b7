using UnityEngine;

public partial class PlayerCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		cameraTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame closes a fixed fraction of the remaining gap; amount 0.1 covers 10%.
		cameraTransform.position = Vector3.Lerp (cameraTransform.position, player.position, amount);
	}
}
