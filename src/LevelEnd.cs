using UnityEngine;
using UnityEngine.SceneManagement;

//triggers a new level at a certain point
public class LevelEnd : MonoBehaviour {
	public int to_level_index; //index of the next level
	public LevelFade level_fade; //fade management
	private bool endingLevel;
	// Update is called once per frame
	void Update () {
		if(endingLevel) { //upon being triggered
			// Loading waits until the overlay is 90% opaque, so the switch happens behind a
			// near-black screen.
			if (level_fade.getColor().a >= 0.9) { //fading out is over
				SceneManager.LoadScene(to_level_index); //go to new level
			}
		}
	}
	public void OnTriggerEnter(Collider other) { //upon collision
		if(other.CompareTag("Player")) { //collision with player
			// Re-entering the trigger calls EndScene again, which only sets the same flags.
			level_fade.EndScene(); //end the scene
			endingLevel = true; //move to new scene after fade OUT
		}
	}
}
