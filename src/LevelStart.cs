using UnityEngine;

//UNUSED - intention was to spawn in the player for each level, rather than having them wander around and grab them there
public class LevelStart : MonoBehaviour {
	/// <summary>
	/// Start and Update are empty, so adding this to a scene has no effect.
	/// </summary>
	public GameObject playerPrefab;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
