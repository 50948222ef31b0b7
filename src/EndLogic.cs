using UnityEngine;
using UnityEngine.SceneManagement;

//level logic for the game ending
public class EndLogic : MonoBehaviour {
	public int to_level_index; //index of the level to move to
	public LevelFade levelFade; //manage fades between levels
	private bool loadinglevel; //hasn't yet faded out
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!loadinglevel) {
			// Any face button above zero starts the fade. The flag stops EndScene being called
			// again on later frames.
			if(Input.GetAxis("A") > 0 || Input.GetAxis("B") > 0 || Input.GetAxis("X") > 0 || Input.GetAxis("Y") > 0) { //pressed any button
				levelFade.EndScene(); //fade out
				loadinglevel = true;
			}
		}
		if(loadinglevel) { //has faded out
			Debug.Log(levelFade.getColor().a);
			// This loads at half opacity, earlier than the 0.9 used by LevelEnd and MenuLogic.
			if(levelFade.getColor().a >= 0.5) {
				SceneManager.LoadScene(to_level_index); //load the next scene (menu in this case)
				Debug.Log("Hello?");
			}
		}
	}
}
