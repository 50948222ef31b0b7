using UnityEngine;

//randomly flickers a torch's intensity
public class TorchFlicker : MonoBehaviour {
	private Light torch; //the torch that's being messed with
	private float start_range;

	public float flicker_speed = 0.08f; //how quickly the light should move between randomized states
	public float flicker_range = 5f; //how far the range can drop off of original
	// Use this for initialization
	void Start () {
		torch = GetComponent<Light>(); //init the torch to the light on the same gameobject as the script
		// This stores the floor, not the original range. A range of 20 with flicker_range 5 gives
		// 15.
		start_range = torch.range - flicker_range; //calculate how low the light should go based on original description and range
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame picks a value between the floor and the original range, then moves 8% of the
		// way toward it.
		torch.range = Mathf.Lerp(torch.range, Random.Range(0, flicker_range) + start_range, flicker_speed);
	}
}
