/*
 * Checks behaviour that spans scripts or needs a full scene by loading the example's scenes and
 * driving them with Program.Step lines. The timings below therefore follow from 60 frames a second
 * and the player's 4 units a second. Find and Fade look objects up by name in the current scene,
 * and RunToLoad runs frames until the build index changes while checking the overlay's alpha.
 */
using UnityEngine;
using Xunit;

//what crosses scripts or needs its scene, in the example's scenes driven by input
public class SceneTests {
	static void Load(int index) {
		Scenes.Register();
		Engine.Load(index);
	}

	static GameObject Find(string name) {
		return Engine.objects.Find(g => g.name == name);
	}

	static GUITexture Fade() {
		return Find("Fade").GetComponent<GUITexture>();
	}

	static float RunToLoad(GUITexture fade, float before) { //the overlay's alpha in the frame before the scene loads, and in it
		int scene = Engine.buildIndex;
		// The 600-frame cap ends a fade that never loads, and the NotEqual after it then fails.
		// The returned alpha is the old overlay's, set in the frame that asked for the load,
		// because Load drops its behaviour and nothing updates it afterwards.
		for(int i = 0; i < 600 && Engine.buildIndex == scene; i++) {
			Assert.True(fade.color.a < before);
			Engine.RunFrame();
		}
		Assert.NotEqual(scene, Engine.buildIndex);
		return fade.color.a;
	}

	[Fact]
	public void TitleMusicLoopsAndRisesToItsMaximum() {
		Load(0);
		AudioSource music = Find("Title Music").GetComponent<AudioSource>();
		Program.Step("100");
		Assert.True(music.isPlaying && music.loop);
		// fadeInStep 0.15 per second over 100 frames: 0.15 × 100 / 60 = 0.25.
		Assert.Equal(0.25f, music.volume, 3);
		Program.Step("200");
		// After 300 frames the volume is held at 0.5, allowing at most one frame's step, 0.15/60,
		// above it.
		Assert.InRange(music.volume, 0.5f, 0.5f + 0.15f / 60);
	}

	[Fact]
	public void AnyFaceButtonStartsTheGameAtNinetyPercentBlack() {
		foreach(string button in new string[] { "A", "B", "X", "Y" }) {
			Load(0);
			// 150 frames outlast the opening fade, so the overlay is clear before the press and
			// RunToLoad's alpha check starts below 0.9.
			Program.Step("150");
			GUITexture fade = Fade();
			Program.Step("1 " + button + "=1");
			Assert.True(Find("Menu").GetComponent<AudioSource>().isPlaying);
			Assert.True(fade.enabled);
			Assert.InRange(RunToLoad(fade, 0.9f), 0.9f, 0.95f);
			Assert.Equal(1, Engine.buildIndex);
		}
	}

	[Fact]
	public void SceneOpensBlackAndFadesToClear() {
		Load(1);
		GUITexture fade = Fade();
		Program.Step("60");
		Assert.True(fade.enabled);
		Assert.InRange(fade.color.a, 0.1f, 0.5f);
		Program.Step("60");
		Assert.False(fade.enabled);
		Assert.Equal(0f, fade.color.a);
	}

	[Fact]
	public void FallenPlayerIsFrozenAndRespawnsBehindTheFade() {
		Load(1);
		PlayerController player = Find("Player").GetComponent<PlayerController>();
		GUITexture fade = Fade();
		Program.Step("150");
		// Vertical=1 walks toward -x at 4 units a second and off the ground's edge at x -3 after
		// 45 frames; the rest of the 200 frames is a fall past y -20.
		Program.Step("200 Vertical=1");
		Assert.True(player.isFrozen());
		Vector3 fallen = player.transform.position;
		Assert.True(fallen.y <= -20 && fade.enabled);
		Program.Step("30 Vertical=1");
		Assert.True(player.transform.position == fallen);
		Program.Step("30");
		Assert.False(player.isFrozen());
		Assert.True(player.transform.position == Vector3.zero);
		Assert.True(fade.color.a < 0.9f);
		Program.Step("200");
		Assert.False(fade.enabled);
		Assert.True(player.transform.position == Vector3.zero);
	}

	[Fact]
	public void ObeliskGroundSpotBrightensAsThePlayerComesCloser() {
		Load(1);
		Light spot = Find("Obelisk Ground Spot").GetComponent<Light>();
		// The obelisk is at (2, 0, 6). After 30 frames the player is at z 2, sqrt(20) away, and
		// the spot is still dark. After 45 frames it is at z 3, sqrt(13) away. After 90 frames it
		// is at z 6, 2 away, giving 2.5 × 2 / 4 = 1.25.
		Program.Step("30 Horizontal=1");
		Assert.Equal(0f, spot.intensity);
		Program.Step("15 Horizontal=1");
		Assert.Equal(2.5f * (4 - (float)System.Math.Sqrt(13)) / 4, spot.intensity, 3);
		Program.Step("45 Horizontal=1");
		Assert.Equal(1.25f, spot.intensity, 3);
	}

	[Fact]
	public void ObeliskTakesButtonsOnlyWhileThePlayerIsInItsBox() {
		Load(1);
		ObeliskScript obelisk = Find("Obelisk").GetComponent<ObeliskScript>();
		// 90 frames put the player at z 6, inside the box's z 4 to 8; 45 more put it at z 9,
		// outside.
		Program.Step("90 Horizontal=1");
		Assert.True(obelisk.canInteract);
		Program.Step("45 Horizontal=1");
		Assert.False(obelisk.canInteract);
		Program.Step("1 A=1");
		Assert.False(Find("Rotate Rune").GetComponent<RuneRotate>().isTriggered);
		Assert.False(obelisk.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void OtherCollidersInTheObeliskBoxChangeNothing() {
		Load(1);
		ObeliskScript obelisk = Find("Obelisk").GetComponent<ObeliskScript>();
		// An untagged object with its own CharacterController walks into the obelisk box and then
		// on to z 23, inside the level end box.
		CharacterController stone = new GameObject("Stone").AddComponent<CharacterController>();
		stone.Move(new Vector3(0, 0, 6));
		Assert.False(obelisk.canInteract);
		stone.Move(new Vector3(0, 0, 17));
		Program.Step("200");
		Assert.Equal(1, Engine.buildIndex); //nor the level end
	}

	[Fact]
	public void ObeliskButtonsSoundAndTriggerTheirRunes() {
		Load(1);
		ObeliskScript obelisk = Find("Obelisk").GetComponent<ObeliskScript>();
		Program.Step("90 Horizontal=1");
		Assert.Equal("A Light", Find("Obelisk A").GetComponent<MeshRenderer>().material.name);
		Assert.True(Find("Obelisk Y Spot").activeSelf);
		Program.Step("1 A=1");
		Program.Step("1 B=1");
		Program.Step("1 X=1");
		Program.Step("1 Y=1");
		Program.Step("1 Y=1"); //held, not pressed again
		Assert.True(obelisk.GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("Rotate Rune").GetComponent<RuneRotate>().isTriggered);
		Assert.True(Find("Translate Rune").GetComponent<RuneTranslate>().isTriggered);
		Assert.True(Find("Levitate Rune").GetComponent<RuneLevitate>().isTriggered);
		Assert.True(Find("Scale Rune").GetComponent<RuneScale>().isTriggered);
	}

	[Fact]
	public void ButtonThatIsNotEnabledStaysUnlitAndDoesNothing() {
		Load(1);
		ObeliskScript obelisk = Find("Obelisk").GetComponent<ObeliskScript>();
		obelisk.canB = false;
		Program.Step("90 Horizontal=1");
		Assert.Equal("B Plain", Find("Obelisk B").GetComponent<MeshRenderer>().material.name);
		Assert.False(Find("Obelisk B Spot").activeSelf);
		Program.Step("1 B=1");
		Assert.False(obelisk.GetComponent<AudioSource>().isPlaying);
		Assert.False(Find("Translate Rune").GetComponent<RuneTranslate>().isTriggered);
	}

	[Fact]
	public void FlickeringObeliskSwitchesItsLightsAtRandom() {
		Load(1);
		GameObject spot = Find("Flicker Obelisk A Spot");
		MeshRenderer symbol = Find("Flicker Obelisk A").GetComponent<MeshRenderer>();
		bool lit = false, unlit = false;
		// Lit and unlit both show up only by chance over 200 frames; each frame also checks that
		// the symbol's material follows its spot.
		for(int i = 0; i < 200; i++) {
			Program.Step("1");
			Assert.Equal(spot.activeSelf ? "A Light" : "A Plain", symbol.material.name);
			lit |= spot.activeSelf;
			unlit |= !spot.activeSelf;
		}
		Assert.True(lit && unlit);
	}

	[Fact]
	public void LevelEndLoadsTheEndSceneAtNinetyPercentBlack() {
		Load(1);
		GUITexture fade = Fade();
		// 340 frames reach z 22.7, past the end box's near face at z 22.
		Program.Step("340 Horizontal=1");
		Assert.True(fade.enabled);
		Assert.InRange(RunToLoad(fade, 0.9f), 0.9f, 0.95f);
		Assert.Equal(2, Engine.buildIndex);
	}

	[Fact]
	public void EndSceneGoesBackToTheMenuAtHalfBlack() {
		Load(2);
		Program.Step("150");
		GUITexture fade = Fade();
		Program.Step("1 X=1");
		Assert.InRange(RunToLoad(fade, 0.5f), 0.5f, 0.55f);
		Assert.Equal(0, Engine.buildIndex);
	}
}
