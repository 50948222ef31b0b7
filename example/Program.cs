/*
 * Drives the game as a text program. It registers the scenes and loads build index 0. Then, for
 * each non-blank line of standard input, it sets the named input axes, runs that many frames and
 * prints every object of whatever scene is current, with its transform and any light, sound,
 * overlay or material state.
 */
using System;
using System.Globalization;
using UnityEngine;

//the host's part: loads the menu, then runs each line of standard input, FRAMES [AXIS=VALUE ...], and prints the scene
public static class Program {
	public static void Main() {
		Scenes.Register();
		Engine.Load(0);
		string line;
		while((line = Console.ReadLine()) != null) {
			if(line.Trim().Length > 0) {
				Step(line);
				Print();
			}
		}
	}

	public static void Step(string line) { //holds the named axes, all others 0, for that many frames
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Axes from the last line are dropped, so a button has to be repeated on each line that
		// holds it. A value still above 0 from the previous frame counts as held, not as a new
		// press, which is why repeating a button on the next line does not press it again.
		Input.axes.Clear();
		for(int i = 1; i < words.Length; i++) {
			string[] axis = words[i].Split('=');
			// A word without '=' throws when axis[1] is read.
			Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
		}
		for(int i = int.Parse(words[0]); i > 0; i--) {
			Engine.RunFrame();
		}
	}

	static void Print() {
		Console.WriteLine("scene " + Engine.buildIndex);
		foreach(GameObject g in Engine.objects) {
			Transform t = g.transform;
			string line = string.Format("  {0}: {1}, position {2}, rotation {3}, scale {4}", g.name, g.activeSelf ? "active" : "inactive", t.position, t.rotation, t.localScale);
			Light light = g.GetComponent<Light>();
			AudioSource audio = g.GetComponent<AudioSource>();
			GUITexture fade = g.GetComponent<GUITexture>();
			MeshRenderer renderer = g.GetComponent<MeshRenderer>();
			if(light != null) {
				line += string.Format(", light {0:0.00} range {1:0.00}", light.intensity, light.range);
			}
			if(audio != null) {
				line += string.Format(", volume {0:0.000} {1}", audio.volume, audio.isPlaying ? "playing" : "silent");
			}
			if(fade != null) {
				line += string.Format(", alpha {0:0.000} {1}", fade.color.a, fade.enabled ? "shown" : "hidden");
			}
			if(renderer != null && renderer.material != null) {
				line += ", material " + renderer.material.name;
			}
			Console.WriteLine(line);
		}
	}
}
