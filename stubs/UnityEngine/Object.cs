// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph, headless.
// Only the members the game calls. Nothing is rendered: Frame.Look() lists what would be visible.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name = "";
		internal bool bDestroyed;

		public static void Destroy(Object o) {
			if(o == null) return;
			// Destruction takes effect at once here. Unity defers it until the end of the current
			// frame.
			o.bDestroyed = true;
			GameObject go = o as GameObject;
			if(go != null) {
				GameObject.all.Remove(go);
				foreach(Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				if(go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
		}

		public static Object Instantiate(Object original) {
			GameObject prefab = original as GameObject;
			if(prefab == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Makes an empty object named with "(Clone)" and copies no components or children,
			// while Unity clones the whole hierarchy.
			GameObject go = new GameObject(prefab.name + "(Clone)");
			go.bPrefabInstance = true;
			return go;
		}

		public static Object FindObjectOfType(Type type) {
			foreach(GameObject go in GameObject.all)
				foreach(Component c in go.components)
					if(type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static implicit operator bool(Object o) { return o != null && !o.bDestroyed; }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool bPrefabInstance;
		bool bActive = true;
		public Transform transform;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		internal GameObject(string name, bool bPrefab) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public bool activeSelf { get { return bActive; } }
		public bool activeInHierarchy { get { return bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool b) { bActive = b; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if(mb != null) Frame.invoke(mb, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components)
				if(c is T) return (T)c;
			// On a clone this creates the missing component, where Unity would return null.
			if(bPrefabInstance && typeof(T).GetConstructor(Type.EmptyTypes) != null) {		// 프리팹의 빈 부품
				T c = (T)Activator.CreateInstance(typeof(T));
				c.gameObject = this;
				components.Add(c);
				return c;
			}
			return null;
		}

		/// <summary>
		/// Adds a Renderer when there is none, while Unity's renderer property returns null.
		/// </summary>
		public Renderer renderer { get { return GetComponent<Renderer>() ?? AddComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name) {
			return all.Find(g => g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		internal virtual string look() { return null; }		// what the screen shows of it
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool bStarted;
		internal List<IEnumerator> coroutines = new List<IEnumerator>();

		public Coroutine StartCoroutine(string methodName) {
			return StartCoroutine((IEnumerator)Frame.find(GetType(), methodName).Invoke(this, null));
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			if(routine.MoveNext()) coroutines.Add(routine);		// 첫 yield 까지는 바로 실행
			return new Coroutine();
		}

		internal void stepCoroutines() {
			foreach(IEnumerator e in coroutines.ToArray())
				if(!e.MoveNext()) coroutines.Remove(e);
		}
	}

	public class Coroutine {
	}

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		public Vector3 position {
			// Adds the parent positions only and ignores parent rotation and scale, unlike Unity.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
		}
		public Transform parent {
			get { return _parent; }
			set {
				if(_parent != null) _parent.children.Remove(this);
				_parent = value;
				if(value != null) value.children.Add(this);
			}
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
