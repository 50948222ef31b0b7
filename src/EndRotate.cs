/*
 * Tumbles the object every frame; within 100 units of the player it grows, and spins faster the
 * closer the player gets.
 */
using UnityEngine;

public class EndRotate : MonoBehaviour {
	public float size;
	public GameObject player;
	public float speed = 1f;
	// Update is called once per frame
	void Update () {
		float time = Time.deltaTime * 5000f * speed;
		transform.rotation *= Quaternion.Euler(0.1f*time, 0.25f*time, 0.5f*time);
		if(Vector3.Distance(player.transform.position, transform.position) < 100) {
			// At 50 units away the size is 4 and speed rises by 0.16 each frame.
			size = (200)/Vector3.Distance(player.transform.position, transform.position);
			speed += size/25f;
			transform.localScale = new Vector3(size, size, size);
		}
	}
}
