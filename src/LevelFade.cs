using UnityEngine;
using UnityEngine.SceneManagement;

//controls fading in and out the game camera
public class LevelFade : MonoBehaviour {
	public GameObject player;
	private bool sceneStarting = true;
	private bool sceneEnding;
	private bool refreshingPlayer;


	private GUITexture guiTex;//fade texture
	public float fadeout_y = -20f;//where the player should die
	public Vector3 restart_pos;//where the player should respawn after dying
	private PlayerController controller;//for letting the player be frozen

	/// <summary>
	/// At 60 fps, 1.5 closes 2.5% of the remaining colour gap per frame.
	/// </summary>
	public float fadeSpeed = 1.5f;
	// Use this for initialization
	void Start () {
		controller = player.GetComponent<PlayerController>();
		guiTex = GetComponent<GUITexture>();
	}
	
	/// <summary>
	/// Awake runs before Start, so the texture is fetched here to size the overlay.
	/// </summary>
	void Awake(){
		if(guiTex == null){
			guiTex = GetComponent<GUITexture>();
		}
		// The inset is taken from the screen size once, at load.
		guiTex.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);
	}
	// Update is called once per frame
	void Update () {
		if(sceneStarting) {
			StartScene();
		}
		if(sceneEnding) {
			FadeToBlack();
		}
		// This is only checked while not already respawning, so each fall is handled once.
		if(!refreshingPlayer) {
			if(player.transform.position.y <= fadeout_y) { //falls off the world
				// While frozen the controller skips input and gravity, so the player holds still
				// as the screen darkens.
				controller.SetFrozen(true);  //freeze player
				refreshingPlayer = true; //flag to restart level
			}
		}
		if(refreshingPlayer) {
			guiTex.enabled = true;
			FadeToBlack();
			// Respawn happens at 90% black so the teleport is hidden. sceneStarting then fades the
			// screen back in.
			if(guiTex.color.a >= 0.9) { //fade is black
				player.transform.position = restart_pos; //move player to start position
				player.transform.rotation = Quaternion.identity;
				refreshingPlayer = false;
				sceneStarting = true;
				controller.SetFrozen(false);
			}
		}
	}

	void FadeToClear(){ //fade from black
		// Lerp moves a fraction of the remaining gap, so alpha only approaches zero. StartScene's
		// 0.05 cutoff snaps it clear.
		guiTex.color = Color.Lerp(guiTex.color, Color.clear, fadeSpeed * Time.deltaTime);

	}

	void FadeToBlack(){ //fade to black
		guiTex.color = Color.Lerp(guiTex.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	public void StartScene() { //start of level, fade to clear
		FadeToClear();
		if(guiTex.color.a <= 0.05f) { //is clear
			guiTex.color = Color.clear;
			guiTex.enabled = false;
			sceneStarting = false;
		}
	}

	public void EndScene(){ //end of level, fade to black
		guiTex.enabled = true; //needed for first trigger scene
		// Clearing sceneStarting stops a fade-in from fighting the fade-out.
		sceneStarting = false;
		sceneEnding = true;
	}

	public Color getColor() {//for other objects to see when it's fully black, for loading a new scene
		return guiTex.color;
	}
}
