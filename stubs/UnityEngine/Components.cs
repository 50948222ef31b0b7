// stand-in of the Unity engine: lights, sound, materials, animation, the overlay texture and colliders; it renders nothing and plays no sound
using System.Collections.Generic;

namespace UnityEngine {
	public class Light : Behaviour {
		public float intensity = 1f;
		public float range = 10f;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public float volume = 1f;
		public bool loop, playOnAwake;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Component {
		public Material material;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { flags[name] = value; }
		public bool GetBool(string name) { return flags.TryGetValue(name, out bool value) && value; }
	}

	public class GUITexture : Behaviour {
		public Color color;
		public Rect pixelInset;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal bool Holds(Vector3 p) { //p lies in the box, world units around its object
			Vector3 c = transform.position + center;
			return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2 && System.Math.Abs(p.z - c.z) <= size.z / 2;
		}
	}

	public class CharacterController : Collider {
		readonly List<BoxCollider> inside = new List<BoxCollider>(); //the trigger boxes it is in
		/// <summary>
		/// Only a fall onto a solid box's top is stopped in this stub; Unity's CharacterController
		/// collides on every side.
		/// </summary>
		public void Move(Vector3 motion) {
			Vector3 from = transform.position, to = from + motion;
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach(GameObject g in Engine.objects) {
				BoxCollider box = g.GetComponent<BoxCollider>();
				if(box != null && g.activeSelf) {
					boxes.Add(box);
				}
			}
			foreach(BoxCollider box in boxes) { //stops on the top face of a solid box it would pass down through
				float top = box.transform.position.y + box.center.y + box.size.y / 2;
				if(!box.isTrigger && from.y >= top && to.y < top && box.Holds(new Vector3(to.x, top, to.z))) {
					to.y = top;
				}
			}
			transform.position = to;
			foreach(BoxCollider box in boxes) {
				if(box.isTrigger && box.Holds(to) != inside.Contains(box)) {
					bool enters = !inside.Remove(box);
					if(enters) {
						inside.Add(box);
					}
					Engine.Send(box.gameObject, enters ? "OnTriggerEnter" : "OnTriggerExit", this);
				}
			}
		}
	}
}
