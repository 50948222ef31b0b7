// stand-in of the Unity engine: the frame loop, the scene, time, input and scene loading that the host drives
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>(); //the current scene's objects
		public static readonly List<Action> scenes = new List<Action>(); //the host's builder for each build index
		public static int buildIndex = -1; //of the current scene
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>(); //in the order they were added
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static int sceneToLoad = -1;

		public static void Load(int index) { //ends the current scene's objects and builds the new ones
			objects.Clear();
			behaviours.Clear();
			destroyed.Clear();
			sceneToLoad = -1;
			buildIndex = index;
			scenes[index]();
		}

		public static void RunFrame() {
			foreach(Behaviour b in behaviours.ToArray()) {
				if(!b.awoken && b.gameObject.activeSelf) {
					b.awoken = true;
					Send(b, "Awake");
				}
			}
			List<Behaviour> running = behaviours.FindAll(b => b.enabled && b.awoken && b.gameObject.activeSelf);
			foreach(Behaviour b in running) {
				if(!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach(Behaviour b in running) {
				if(b.enabled && b.gameObject.activeSelf) {
					Send(b, "Update");
				}
			}
			foreach(GameObject g in destroyed) {
				objects.Remove(g);
				behaviours.RemoveAll(b => b.gameObject == g);
			}
			destroyed.Clear();
			Input.EndFrame();
			if(sceneToLoad >= 0) {
				Load(sceneToLoad);
			}
		}

		internal static void Send(GameObject g, string message, params object[] args) { //to every behaviour of the object
			foreach(Component c in g.components.ToArray()) {
				if(c is Behaviour b) {
					Send(b, message, args);
				}
			}
		}

		static void Send(Behaviour b, string message, params object[] args) { //calls the message by name, public or private
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null && method.GetParameters().Length == args.Length) {
				try {
					method.Invoke(b, args);
				} catch(TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth in this stub; Unity measures each frame's time.
		/// </summary>
		public static float deltaTime = 1f / 60f;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>(); //set by the host
		static readonly HashSet<string> held = new HashSet<string>(); //above 0 in the last frame
		/// <summary>
		/// Gives the raw value at once in this stub; Unity smooths GetAxis by its input settings.
		/// </summary>
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0f; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static bool GetButtonDown(string name) { return GetAxis(name) > 0 && !held.Contains(name); }
		internal static void EndFrame() {
			held.Clear();
			foreach(KeyValuePair<string, float> axis in axes) {
				if(axis.Value > 0) {
					held.Add(axis.Key);
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = sceneBuildIndex; } //at the end of the frame
	}
}
