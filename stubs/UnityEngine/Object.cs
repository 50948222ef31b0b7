// stand-in of the Unity engine: objects, game objects, components and the transform hierarchy
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Unlike Unity, this stub copies no child objects, shares reference fields such as lists
		/// between original and copy, and runs Awake on the next frame rather than during
		/// Instantiate; an original that is not a GameObject fails the cast.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { //clones a game object with copies of its components
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.tag = from.tag;
			clone.SetActive(from.activeSelf);
			foreach(Component c in from.components) {
				if(c is Transform) {
					continue;
				}
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if(copy is Behaviour b) {
					b.awoken = b.started = false;
					Engine.behaviours.Add(b);
				}
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = from.transform.localScale;
			return clone;
		}
		public static void DestroyObject(Object obj) { //leaves the scene at the end of the frame
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public GameObject(string name) { //joins the current scene
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(c is Behaviour b) {
				Engine.behaviours.Add(b);
			}
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T t) {
					return t;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObject.tag == tag; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken, started;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position { //in the world, kept relative to the parent
			// The parent's scale is ignored here, unlike Unity, where it scales the local
			// position.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Transform parent { //keeps the world position and rotation
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}
		public void Rotate(Vector3 eulers) { //about its own axes
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
	}
}
