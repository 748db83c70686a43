// Stand-in of the game engine: objects, components and the messages between them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object o) {
			// Only a GameObject can be destroyed: a component throws an invalid cast here, whereas
			// Unity removes just that component.
			Host.doomed.Add((GameObject)o);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var prefab = (GameObject)original;
			var go = new GameObject(prefab.name + "(Clone)");
			go.tag = prefab.tag;
			go.transform.localScale = prefab.transform.localScale;
			go.transform.position = position;
			go.transform.rotation = rotation;
			foreach (var c in prefab.components) {
				if (!(c is Transform)) {
					// A shallow copy: fields that point at the original or its parts still do,
					// whereas Unity's copy points them at the clone's own parts.
					go.Add(c.Copy());
				}
			}
			return go;
		}
		public static void DontDestroyOnLoad(Object o) {
			((GameObject)o).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}
		public void SetActive(bool value) {
			active = value;
		}
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public Component AddComponent(string className) => Add((Component)Activator.CreateInstance(Type.GetType("UnityEngine." + className)));
		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			Host.Call(c, "Awake", null);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (var c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!Host.Send(this, methodName, null) && options == SendMessageOptions.RequireReceiver) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			var found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}
		/// <summary>
		/// An undefined tag gives no match here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.FindAll(o => o.active && o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public Renderer renderer => gameObject.renderer;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, options);
		}
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		List<(float time, string method)> invokes = new List<(float, string)>();
		List<(float time, IEnumerator routine)> routines = new List<(float, IEnumerator)>();

		public void Invoke(string methodName, float time) {
			invokes.Add((Time.time + time, methodName));
		}
		public void StartCoroutine(IEnumerator routine) {
			Resume(routine);
		}
		void Resume(IEnumerator routine) {
			if (routine.MoveNext()) {
				routines.Add((Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0), routine));
			}
		}
		internal void Tick() {
			foreach (var i in invokes.ToArray()) {
				if (Time.time >= i.time) {
					invokes.Remove(i);
					Host.Call(this, i.method, null);
				}
			}
			foreach (var r in routines.ToArray()) {
				if (Time.time >= r.time) {
					routines.Remove(r);
					Resume(r.routine);
				}
			}
		}
		internal override Component Copy() {
			var b = (MonoBehaviour)base.Copy();
			b.started = false;
			b.invokes = new List<(float, string)>();
			b.routines = new List<(float, IEnumerator)>();
			return b;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Only root reads parent, so position stays the world position and does not follow the
		/// parent as it would in Unity.
		/// </summary>
		public Transform parent;
		public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }
		public Transform root => parent == null ? this : parent.root;
		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute { }
}
