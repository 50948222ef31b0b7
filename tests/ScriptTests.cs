/*
 * Tests one script at a time on hand-made objects in an empty scene. The constructor resets input
 * and loads a scene whose builder makes nothing, and helpers build the player, ground, camera,
 * cluster and its prefabs. Run steps the engine's frame loop, where each frame is 1/60 s. Most
 * tests call Run(1) before using a script so its start-up messages have run, then check positions,
 * rotations and scales against worked numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] //the engine's state is static

//what one script does on its own object, run through the stand-in's frame loop
public class ScriptTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so each one starts here from no objects and no
	/// axes at build index 0.
	/// </summary>
	public ScriptTests() { //an empty scene
		Input.axes.Clear();
		Engine.scenes.Clear();
		Engine.scenes.Add(() => { });
		Engine.Load(0);
	}

	static void Run(int frames) {
		for(int i = 0; i < frames; i++) {
			Engine.RunFrame();
		}
	}

	static GameObject Make(string name, Vector3 position) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		return g;
	}

	static PlayerController Player(Vector3 position) {
		GameObject player = Make("Player", position);
		player.AddComponent<CharacterController>();
		player.AddComponent<Animator>();
		return player.AddComponent<PlayerController>();
	}

	/// <summary>
	/// 20 by 1 by 20 around (0, -0.5, 0): the top face is at y 0 and spans -10 to 10 in x and z.
	/// </summary>
	static void Ground() {
		BoxCollider ground = Make("Ground", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>();
		ground.size = new Vector3(20, 1, 20);
	}

	[Fact]
	public void WalkMovesAlongTheAxesOnTheGroundAndFacesTheWay() {
		Ground();
		PlayerController player = Player(Vector3.zero);
		// The default speed is 2 units a second: 60 frames of Horizontal=1 move +z by 2, and 30
		// frames of Vertical=1 move -x by 1.
		Input.axes["Horizontal"] = 1;
		Run(60);
		Assert.True(player.transform.position == new Vector3(0, 0, 2));
		Assert.True(player.GetComponent<Animator>().GetBool("moving"));
		Input.axes.Clear();
		Input.axes["Vertical"] = 1;
		Run(30);
		Assert.True(player.transform.position == new Vector3(-1, 0, 2));
		Assert.True(player.transform.rotation * Vector3.forward == new Vector3(-1, 0, 0));
		Input.axes.Clear();
		Run(1);
		Assert.False(player.GetComponent<Animator>().GetBool("moving"));
		Assert.True(player.transform.rotation * Vector3.forward == new Vector3(-1, 0, 0)); //keeps facing the last way
	}

	[Fact]
	public void GravityPullsDownUnlessFrozen() {
		PlayerController player = Player(new Vector3(0, 5, 0));
		Run(30);
		Assert.Equal(0f, player.transform.position.y, 3);
		// Once frozen, 30 frames of Horizontal=1 must leave the player at the origin, neither
		// walking nor falling.
		player.SetFrozen(true);
		Input.axes["Horizontal"] = 1;
		Run(30);
		Assert.True(player.transform.position == Vector3.zero);
	}

	/// <summary>
	/// The camera starts at (10, 3, 0) with limits -5 to 5, which stay off until a test sets
	/// useLimits.
	/// </summary>
	static PlayerCamera Camera(Transform player) {
		PlayerCamera camera = Make("Main Camera", new Vector3(10, 3, 0)).AddComponent<PlayerCamera>();
		camera.player = player;
		camera.start_z_limit = -5;
		camera.end_z_limit = 5;
		return camera;
	}

	[Fact]
	public void CameraEasesTowardThePlayersZ() {
		GameObject player = Make("Player", new Vector3(0, 0, 8));
		PlayerCamera camera = Camera(player.transform);
		Run(1);
		// After one frame the camera has covered one twelfth of the 8-unit gap, 8/12 ≈ 0.667;
		// after 200 more it sits at z 8 with x and y unchanged.
		Assert.Equal(8f / 12, camera.transform.position.z, 4);
		Run(200);
		Assert.True(camera.transform.position == new Vector3(10, 3, 8));
	}

	[Fact]
	public void CameraIsHeldBetweenItsLimits() {
		GameObject player = Make("Player", new Vector3(0, 0, 8));
		PlayerCamera camera = Camera(player.transform);
		camera.useLimits = true;
		Run(200);
		// With limits on, a player at z 8 holds the camera at 5, and one at z -8 holds it at -5.
		Assert.Equal(5f, camera.transform.position.z);
		player.transform.position = new Vector3(0, 0, -8);
		Run(200);
		Assert.Equal(-5f, camera.transform.position.z);
	}

	[Fact]
	public void RotateRuneTurnsToItsTargetAndBack() {
		RuneRotate rune = Make("Rotate", Vector3.zero).AddComponent<RuneRotate>();
		rune.target_rotation = new Vector3(0, 90, 0);
		rune.speed = 6;
		Run(1);
		rune.Trigger();
		Run(120);
		// At speed 6 the quarter turn finishes within 120 frames, and forward (0, 0, 1) becomes
		// (1, 0, 0).
		Assert.True(rune.transform.rotation * Vector3.forward == new Vector3(1, 0, 0));
		rune.Trigger();
		Run(120);
		Assert.True(rune.transform.rotation * Vector3.forward == Vector3.forward);
	}

	[Fact]
	public void TranslateRuneMovesEachAxisAtItsSpeedAndBack() {
		RuneTranslate rune = Make("Translate", new Vector3(1, 0, 0)).AddComponent<RuneTranslate>();
		rune.target_position = new Vector3(4, 0, 1);
		Run(1);
		rune.Trigger();
		Run(60);
		// Each axis moves 1 unit a second on its own, so in 60 frames z covers its 1-unit gap
		// while x covers 1 of its 3.
		Assert.True(rune.transform.position == new Vector3(2, 0, 1)); //z has arrived, x is a third of the way
		Run(120);
		Assert.True(rune.transform.position == new Vector3(4, 0, 1));
		rune.Trigger();
		Run(180);
		Assert.True(rune.transform.position == new Vector3(1, 0, 0));
	}

	[Fact]
	public void LevitateRuneRisesToItsTargetAndStays() {
		RuneLevitate rune = Make("Levitate", new Vector3(0, 1, 0)).AddComponent<RuneLevitate>();
		rune.target_y = 2;
		Run(1);
		rune.Trigger();
		Run(30);
		// 1 unit a second: 30 frames lift it from 1 to 1.5 and 90 reach 2; a second Trigger then
		// leaves it there.
		Assert.Equal(1.5f, rune.transform.position.y, 3);
		Run(60);
		Assert.Equal(2f, rune.transform.position.y);
		rune.Trigger();
		Run(60);
		Assert.Equal(2f, rune.transform.position.y);
	}

	[Fact]
	public void ScaleRuneScalesToItsTargetAndBackLeavingAZeroAxisAlone() {
		RuneScale rune = Make("Scale", Vector3.zero).AddComponent<RuneScale>();
		rune.target_scale = new Vector3(2, 0, 3);
		rune.speed = 1;
		Run(1);
		rune.Trigger();
		Run(120);
		// Two seconds at speed 1 take x from 1 to 2 and z from 1 to 3, while the 0 in target y
		// leaves that axis at 1.
		Assert.True(rune.transform.localScale == new Vector3(2, 1, 3));
		rune.Trigger();
		Run(120);
		Assert.True(rune.transform.localScale == new Vector3(1, 1, 1));
	}

	[Fact]
	public void TorchRangeWandersBetweenItsFloorAndItsRange() {
		Light torch = Make("Torch", Vector3.zero).AddComponent<Light>();
		torch.range = 20;
		torch.gameObject.AddComponent<TorchFlicker>();
		float low = 20, high = 0;
		for(int i = 0; i < 300; i++) {
			Run(1);
			low = Math.Min(low, torch.range);
			high = Math.Max(high, torch.range);
		}
		// Over 300 frames the range is expected to dip to between 15 and 18 and to peak between 18
		// and its set 20.
		Assert.InRange(low, 15f, 18f);
		Assert.InRange(high, 18f, 20f);
	}

	static RandomCluster Cluster(int rocks, params float[] waypointScales) {
		RandomCluster cluster = Make("Cluster", new Vector3(5, 0, 0)).AddComponent<RandomCluster>();
		for(int i = 0; i < rocks; i++) {
			GameObject rock = Make("Rock" + i, new Vector3(0, -50, 0));
			rock.AddComponent<MeshRenderer>();
			cluster.rocks.Add(rock);
		}
		foreach(float scale in waypointScales) {
			// Each waypoint sits at x 5 + scale, so its offset from the cluster is its own scale
			// along x.
			GameObject waypoint = Make("Waypoint", new Vector3(5 + scale, 0, 0));
			waypoint.transform.localScale = new Vector3(scale, scale, scale);
			cluster.myRocks.Add(waypoint);
		}
		return cluster;
	}

	[Fact]
	public void ClusterReplacesItsWaypointsWithScaledRocksAndTurns() {
		// Waypoint scales 1 and 2 give rocks scaled 0.7 and 1.4 at local offsets 1 and 2 along x,
		// turned with the cluster's random yaw of about -30 to 29 degrees; the waypoints
		// themselves are gone by the end of that frame.
		RandomCluster cluster = Cluster(7, 1, 2);
		Run(1);
		Assert.Empty(cluster.myRocks);
		Assert.DoesNotContain(Engine.objects, g => g.name == "Waypoint");
		Assert.Equal(2, cluster.myNewRocks.Count);
		float turn = (float)(Math.Atan2((cluster.transform.rotation * Vector3.forward).x, (cluster.transform.rotation * Vector3.forward).z) * 180 / Math.PI);
		Assert.InRange(turn, -30.01f, 29.01f);
		for(int i = 0; i < 2; i++) {
			GameObject rock = cluster.myNewRocks[i];
			Assert.Matches("^Rock[0-6]\\(Clone\\)$", rock.name);
			Assert.Same(cluster.transform, rock.transform.parent);
			Assert.True(rock.transform.localScale == new Vector3(0.7f, 0.7f, 0.7f) * (i + 1));
			Assert.True(rock.transform.position == cluster.transform.position + cluster.transform.rotation * new Vector3(i + 1, 0, 0)); //turned with the cluster
		}
	}

	[Fact]
	public void ClusterPicksOnlyTheFirstSevenRocks() {
		// Sixty zero-scale waypoints give sixty draws from eight prefabs: Rock7 must never be
		// cloned, and Rock6 is expected at least once.
		RandomCluster cluster = Cluster(8, new float[60]);
		Run(1);
		Assert.DoesNotContain(cluster.myNewRocks, g => g.name == "Rock7(Clone)");
		Assert.Contains(cluster.myNewRocks, g => g.name == "Rock6(Clone)");
	}

	[Fact]
	public void TreeRowIsSpacedScaledTurnedAndTinted() {
		TreeGenerate row = Make("Trees", new Vector3(0, 0, 10)).AddComponent<TreeGenerate>();
		row.noOfTrees = 40;
		row.treeScale = 2;
		row.tint = new Color(0, 1, 0, 1);
		GameObject tree = Make("Tree", Vector3.zero);
		tree.AddComponent<MeshRenderer>().material = new Material();
		row.trees.Add(tree);
		Run(1);
		List<GameObject> trees = Engine.objects.FindAll(g => g.name == "Tree(Clone)");
		Assert.Equal(40, trees.Count);
		int turned = 0;
		for(int i = 0; i < 40; i++) {
			Transform t = trees[i].transform;
			// Trees are 8 apart along z from the row at z 10, and treeScale 2 gives scale (1, 2,
			// 2).
			Assert.True(t.position == new Vector3(0, 0, 10 + 8 * i));
			Assert.True(t.localScale == new Vector3(1, 2, 2));
			Assert.Same(row.transform, t.parent);
			Assert.Equal(1f, trees[i].GetComponent<MeshRenderer>().material.color.g);
			turned += t.rotation * Vector3.forward == new Vector3(0, 0, -1) ? 1 : 0;
		}
		// Some trees are turned at random to face -z; 8 to 32 of 40 is the band the test accepts.
		Assert.InRange(turned, 8, 32);
	}

	[Fact]
	public void EndStoneSpinsAndGrowsNearThePlayer() {
		GameObject player = Make("Player", new Vector3(0, 0, 150));
		EndRotate stone = Make("End Stone", Vector3.zero).AddComponent<EndRotate>();
		stone.player = player;
		Run(1);
		Quaternion turned = stone.transform.rotation;
		Assert.True(turned * Vector3.forward != Vector3.forward);
		Run(1);
		Assert.True(stone.transform.rotation * Vector3.forward != turned * Vector3.forward); //keeps spinning far away
		Assert.True(stone.transform.localScale == new Vector3(1, 1, 1));
		player.transform.position = new Vector3(0, 0, 50);
		Run(1);
		Assert.True(stone.transform.localScale == new Vector3(4, 4, 4));
		// Moving the player from 150 to 50 away raises the scale from 1 to 4 and the speed to
		// 1.16.
		Assert.Equal(1.16f, stone.speed, 4); //spins faster
	}
}
