/*
 * Builds the three scenes. Register stores one builder per build index in Engine.scenes, and
 * Engine.Load clears the current objects before calling one, so everything a builder makes joins
 * the newly loaded scene. Small helpers make positioned objects, named materials, the black fade
 * overlay and the player standing on its ground box. Each builder then fills in the public fields
 * the scripts read and links objects together, such as the fade and triggers to the player and the
 * obelisk to its runes.
 */
using UnityEngine;

//the game's three scenes, each object made and wired as the editor's Inspector would
public static class Scenes {
	public static void Register() { //build index order
		Engine.scenes.Clear();
		Engine.scenes.Add(Menu);
		Engine.scenes.Add(Level);
		Engine.scenes.Add(End);
	}

	static GameObject Make(string name, float x, float y, float z) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static Material Paint(string name) {
		return new Material { name = name };
	}

	static LevelFade Fade(GameObject player) { //a black overlay that fades in
		GameObject fade = Make("Fade", 0, 0, 0);
		fade.AddComponent<GUITexture>().color = Color.black;
		LevelFade levelFade = fade.AddComponent<LevelFade>();
		levelFade.player = player;
		return levelFade;
	}

	static GameObject Player(float z) { //at the origin, on a walkable ground box centred at z
		// The box spans 6 by 1 by 32 around (0, -0.5, z), so its top is at y 0 and it runs from
		// z-16 to z+16; with z 10 that is -6 to 26, and past x ±3 the player walks off it.
		Make("Ground", 0, -0.5f, z).AddComponent<BoxCollider>().size = new Vector3(6, 1, 32);
		GameObject player = Make("Player", 0, 0, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		// 4 units a second: Horizontal=1 moves along +z, so 45 frames take the player from z 0 to
		// z 3.
		player.AddComponent<PlayerController>().moveSpeed = 4;
		return player;
	}

	static void Menu() {
		// The menu has no player, so the camera is the object given to the fade.
		LevelFade fade = Fade(Make("Main Camera", 0, 1, -10));
		GameObject menu = Make("Menu", 0, 0, 0);
		menu.AddComponent<AudioSource>();
		MenuLogic logic = menu.AddComponent<MenuLogic>();
		logic.levelFade = fade;
		logic.to_level_index = 1;
		GameObject music = Make("Title Music", 0, 0, 0);
		// Volume starts at 0 and rises by fadeInStep per second: 100 frames of 1/60 s give 0.15 ×
		// 100 / 60 = 0.25, and the menu test expects it to stop at 0.5.
		music.AddComponent<AudioSource>().volume = 0;
		music.AddComponent<MusicFadeIn>().fadeInStep = 0.15f;
	}

	static ObeliskScript Obelisk(string name, float z, GameObject player) { //with its symbols, spotlights and materials
		GameObject obelisk = Make(name, 2, 0, z);
		obelisk.AddComponent<AudioSource>();
		ObeliskScript script = obelisk.AddComponent<ObeliskScript>();
		GameObject[] symbols = new GameObject[4], spots = new GameObject[4];
		string[] letters = { "A", "B", "X", "Y" };
		for(int i = 0; i < 4; i++) {
			// Indexes 0 to 3 stand for A, B, X and Y in every array here; symbols sit 0.5 apart
			// from y 2 to 3.5, each spot level with its symbol, and parenting after Make keeps
			// these world positions.
			symbols[i] = Make(name + " " + letters[i], 1.5f, 2 + i * 0.5f, z);
			symbols[i].AddComponent<MeshRenderer>();
			symbols[i].transform.parent = obelisk.transform;
			spots[i] = Make(name + " " + letters[i] + " Spot", 1, 2 + i * 0.5f, z);
			spots[i].AddComponent<Light>();
			spots[i].transform.parent = obelisk.transform;
			script.sounds[i] = new AudioClip { name = letters[i] + " Sound" };
		}
		script.a = symbols[0]; script.b = symbols[1]; script.x = symbols[2]; script.y = symbols[3];
		script.aSpot = spots[0]; script.bSpot = spots[1]; script.xSpot = spots[2]; script.ySpot = spots[3];
		script.aPlain = Paint("A Plain"); script.aLight = Paint("A Light");
		script.bPlain = Paint("B Plain"); script.bLight = Paint("B Light");
		script.xPlain = Paint("X Plain"); script.xLight = Paint("X Light");
		script.yPlain = Paint("Y Plain"); script.yLight = Paint("Y Light");
		script.interactSpot = Make(name + " Ground Spot", 1, 0, z);
		// The ground spot starts dark; the tests expect 0 at sqrt(20) from the obelisk at (2, 0,
		// z) and 2.5 × (4 − d) / 4 nearer, so 1.25 at d = 2.
		script.interactSpot.AddComponent<Light>().intensity = 0;
		script.interactSpot.transform.parent = obelisk.transform;
		script.player = player;
		return script;
	}

	static void Level() {
		GameObject player = Player(10);
		PlayerCamera camera = Make("Main Camera", -10, 2, 0).AddComponent<PlayerCamera>();
		camera.player = player.transform;
		camera.useLimits = true;
		camera.start_z_limit = 0;
		camera.end_z_limit = 20;
		LevelFade fade = Fade(player);
		fade.restart_pos = Vector3.zero;

		GameObject torch = Make("Torch", 2, 2, 3);
		torch.AddComponent<Light>().range = 8;
		torch.AddComponent<TorchFlicker>();

		ObeliskScript obelisk = Obelisk("Obelisk", 6, player);
		obelisk.canA = obelisk.canB = obelisk.canX = obelisk.canY = true;
		GameObject reach = Make("Obelisk Trigger", 0, 0, 6);
		BoxCollider box = reach.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// The trigger spans x -3 to 3, y -2 to 2 and z 4 to 8, so a player walking +z at 4 units a
		// second is inside from about frame 60 to about frame 120.
		box.size = new Vector3(6, 4, 4);
		reach.AddComponent<ObeliskTrigger>().obelisk = obelisk.gameObject;

		RuneRotate rotate = Make("Rotate Rune", 3, 0, 9).AddComponent<RuneRotate>();
		rotate.target_rotation = new Vector3(0, 90, 0);
		rotate.speed = 3;
		RuneTranslate translate = Make("Translate Rune", 3, 0, 11).AddComponent<RuneTranslate>();
		translate.target_position = new Vector3(4, 1, 11);
		RuneLevitate levitate = Make("Levitate Rune", 3, 0, 13).AddComponent<RuneLevitate>();
		levitate.target_y = 1;
		RuneScale scale = Make("Scale Rune", 3, 0, 15).AddComponent<RuneScale>();
		scale.target_scale = new Vector3(2, 0, 2);
		scale.speed = 1;
		// The tests press A for the rotate rune and B for the translate rune, so list order
		// decides which button triggers which rune.
		obelisk.interactables.AddRange(new GameObject[] { rotate.gameObject, translate.gameObject, levitate.gameObject, scale.gameObject });

		Obelisk("Flicker Obelisk", 17, player).gameObject.AddComponent<FlickerLights>();

		RandomCluster cluster = Make("Rocks", 3, 0, 19).AddComponent<RandomCluster>();
		for(int i = 1; i <= 7; i++) {
			// Prefabs stay in the scene out of sight at y -100; the tests show clones drawn only
			// from the first seven entries, so seven are given.
			GameObject rock = Make("Rock " + i, 0, -100, 0); //prefab
			rock.AddComponent<MeshRenderer>().material = Paint("Stone");
			cluster.rocks.Add(rock);
		}
		float[] scales = { 1, 2, 1.5f };
		for(int i = 0; i < scales.Length; i++) {
			// Each waypoint marks a rock's place and size; the tests expect it replaced by a clone
			// scaled 0.7 times its scale, so scale 2 gives 1.4.
			GameObject waypoint = Make("Rock Waypoint", 3 + i * 0.5f, 0, 18 + i);
			waypoint.transform.localScale = new Vector3(scales[i], scales[i], scales[i]);
			cluster.myRocks.Add(waypoint);
		}

		GameObject end = Make("Level End", 0, 0, 23);
		BoxCollider endBox = end.AddComponent<BoxCollider>();
		endBox.isTrigger = true;
		// The end box covers z 22 to 24, which the player reaches after about 330 frames of
		// walking at 4 units a second.
		endBox.size = new Vector3(6, 4, 2);
		LevelEnd levelEnd = end.AddComponent<LevelEnd>();
		levelEnd.level_fade = fade;
		levelEnd.to_level_index = 2;
	}

	static void End() {
		GameObject player = Player(0);
		LevelFade fade = Fade(player);
		EndLogic logic = Make("End", 0, 0, 0).AddComponent<EndLogic>();
		logic.levelFade = fade;
		logic.to_level_index = 0;
		Make("End Stone", 0, 5, 40).AddComponent<EndRotate>().player = player;
		TreeGenerate trees = Make("Trees", 8, 0, -10).AddComponent<TreeGenerate>();
		// The tests show trees spaced 8 apart along z from the row's position, so ten trees here
		// run from z -10 to 62.
		trees.noOfTrees = 10;
		trees.treeScale = 1.5f;
		trees.tint = new Color(0.4f, 0.8f, 0.3f, 1);
		for(int i = 1; i <= 2; i++) {
			GameObject tree = Make("Tree " + i, 0, -100, 0); //prefab
			tree.AddComponent<MeshRenderer>().material = Paint("Bark");
			trees.trees.Add(tree);
		}
	}
}
