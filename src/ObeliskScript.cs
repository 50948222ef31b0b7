using System.Collections.Generic;
using UnityEngine;//import Unity

//moveable stone structure with symbols and lights
public class ObeliskScript : MonoBehaviour {
	public GameObject a, b, x, y; //the gameobjects representing the symbols
	public GameObject aSpot, bSpot, xSpot, ySpot; //the gameobjects representing the spotlights
	public GameObject interactSpot; //the gameobject representing the spotlight on the ground
	public GameObject player; //ref to the player
	public Material aPlain, aLight, bPlain, bLight, xPlain, xLight, yPlain, yLight; //the materials of the symbols with lights either on or off
	public float interactIntensity = 2.5f; //the intensity of the interact spotlight
	public List<GameObject> interactables = new List<GameObject>(); //the list of objects that listen to the obelisk
	public bool canA, canB, canX, canY, canInteract; //whether this obelisk starts out with each symbol active, and whether the player is close enough to trigger it
	private AudioSource audioSource; //audio generator
	public AudioClip[] sounds = new AudioClip[4]; //the sounds for each symbol

	//sets the symbol lights to be on or off
	public void setA(bool set) {
		// The material and the spotlight are always switched together, so a lit symbol and its
		// spotlight stay in step.
		if(set) {
			a.GetComponent<MeshRenderer>().material = aLight;
			aSpot.SetActive(true);
		} else {
			a.GetComponent<MeshRenderer>().material = aPlain;
			aSpot.SetActive(false);
		}
	}

	public void setB(bool set) {
		if(set) {
			b.GetComponent<MeshRenderer>().material = bLight;
			bSpot.SetActive(true);
		} else {
			b.GetComponent<MeshRenderer>().material = bPlain;
			bSpot.SetActive(false);
		}
	}

	public void setX(bool set) {
		if(set) {
			x.GetComponent<MeshRenderer>().material = xLight;
			xSpot.SetActive(true);
		} else {
			x.GetComponent<MeshRenderer>().material = xPlain;
			xSpot.SetActive(false);
		}
	}

	public void setY(bool set) {
		if(set) {
			y.GetComponent<MeshRenderer>().material = yLight;
			ySpot.SetActive(true);
		} else {
			y.GetComponent<MeshRenderer>().material = yPlain;
			ySpot.SetActive(false);
		}
	}

	//sets flag that the player can interact with the obelisk
	public void onTriggerEnter() {
		// Unity messages are case-sensitive, so Unity does not call this lower-case name.
		// ObeliskTrigger calls it instead.
		canInteract = true;
	}

	//player is out of range, they can no longer interact with the obelisk
	public void onTriggerExit() {
		canInteract = false;
	}

	// Use this for initialization
	void Start () {
		// This needs an AudioSource on the same object.
		audioSource = GetComponent<AudioSource>(); //init the audio source
		audioSource.volume = 0.04f; //set a relatively low volume, because the game is pretty noisy normally. 
		audioSource.loop = false;
		audioSource.playOnAwake = false;
		//pears the symbol lights down to the initial settings
		setA(canA);
		// Symbols start lit exactly when their button is enabled, so the lights show which buttons
		// work.
		setB(canB);
		setX(canX);
		setY(canY);
	}

	// Update is called once per frame
	void Update () {
		//if the player is close enough, make the spotlight on the ground brighter.
		if(Vector3.Distance(transform.position, player.transform.position) <= 4) {
			// At distance 1 with the default 2.5 this gives 2.5*3/4 = 1.875. At distance 4 it
			// reaches 0. Beyond 4 units the intensity is not written.
			float intensity = interactIntensity * (4-Vector3.Distance(transform.position, player.transform.position)) / (4); //calculate the brightness proportional to distance
			interactSpot.GetComponent<Light>().intensity = intensity;
		}
		// canInteract is only changed through ObeliskTrigger, so it stays true until the player
		// leaves the box.
		if(canInteract) { //if the player can interact, enable listening for keypresses
			// A button only works if its can flag is set. Its symbol is also unlit from Start.
			if(Input.GetButtonDown("A") && canA) { //"A" pressed
				// The sounds array is ordered A, B, X, Y and must hold four entries.
				audioSource.PlayOneShot(sounds[0]); //play the corresponding sound
				//activate/deactivate "Rotate" runes
				foreach(GameObject g in interactables) {
					if(g.GetComponent<RuneRotate>() != null) {
						g.GetComponent<RuneRotate>().Trigger();
					}
				}
			}
			if(Input.GetButtonDown("B") && canB) {
				audioSource.PlayOneShot(sounds[1]); //play the corresponding sound
				//activate/deactivate "Translate" runes
				foreach(GameObject g in interactables) {
					if(g.GetComponent<RuneTranslate>() != null) {
						g.GetComponent<RuneTranslate>().Trigger();
					}
				}
			}
			if(Input.GetButtonDown("X") && canX) {
				audioSource.PlayOneShot(sounds[2]); //play the corresponding sound
				//activate "Levitate" runes
				foreach(GameObject g in interactables) {
					// RuneLevitate's Trigger only sets its flag, so X raises stones once. The
					// other buttons toggle.
					if(g.GetComponent<RuneLevitate>() != null) {
						g.GetComponent<RuneLevitate>().Trigger();
					}
				}
			}
			if(Input.GetButtonDown("Y") && canY) {
				audioSource.PlayOneShot(sounds[3]);  //play the corresponding sound
				//activate/deactivate "Scale" runes
				foreach(GameObject g in interactables) {
					if(g.GetComponent<RuneScale>() != null) {
						g.GetComponent<RuneScale>().Trigger();
					}
				}
			}
		}
	}
}
