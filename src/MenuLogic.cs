using UnityEngine;
using UnityEngine.SceneManagement;

//logic for main menu
public class MenuLogic : MonoBehaviour {
	public int to_level_index = 1; //index of level to next load
	public LevelFade levelFade; //ref to the level fade to lighten the screen
	AudioSource audioBut;

	//audio things are funky because everything's all over the place. sound for the button is a bit delayed and muted
	private bool loadinglevel;
	// Use this for initialization
	void Start () {
		// This needs an AudioSource on the same object.
		audioBut = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!loadinglevel) { //true at start. to prevent repeated entering of false on next update loops
			//enter pressed on controller
			if(Input.GetAxis("A") > 0 || Input.GetAxis("B") > 0 || Input.GetAxis("X") > 0 || Input.GetAxis("Y") > 0) {
				levelFade.EndScene(); //begin fade to black
				loadinglevel = true; //flag to say it has entered
				// The sound starts with the fade. The scene loads at 90% black, which can cut the
				// sound short.
				audioBut.Play();
			}
		}
		if(loadinglevel) {
			// This matches LevelEnd's 0.9 threshold.
			if(levelFade.getColor().a >= 0.9) { //fading has nearly/does finish
				SceneManager.LoadScene(to_level_index); //the next level is loaded
			}
		}
	}
}
