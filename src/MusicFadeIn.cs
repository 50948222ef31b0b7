using UnityEngine;

//fades in music from the title screen to a comfy level of volume
public class MusicFadeIn : MonoBehaviour {
	private AudioSource title;
	public float maxVolume = 0.5f; //how much volume should come in
	public float fadeInStep = 0.03f; //how quickly it fades in
	private bool starting;
	// Use this for initialization
	void Start () {
		title = GetComponent<AudioSource>(); //find source on the gameobject
		title.loop = true; //looping for the main title
		title.Play();
		starting = true; //it should be fading in
	}
	
	//unity update method
	void Update () {
		if(starting) { //setting volume
			// Volume rises fadeInStep per second. With the defaults, going from zero to 0.5 takes
			// about 17 seconds.
			title.volume += fadeInStep * Time.deltaTime; //from this script
			// Volume can pass maxVolume by up to one frame's step before stopping.
			if(title.volume >= maxVolume) { //correct level
				starting = false; //stop doing the updating things
			}
		}
	}
}
