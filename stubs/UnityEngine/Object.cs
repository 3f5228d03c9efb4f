// Stand-in for the Unity engine: the object model (Object, GameObject, Component, Transform), with fake null,
// Instantiate cloning and deferred Destroy. No rendering; see Engine.cs for the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool destroyed;
		string objName = "";
		public virtual string name { get { return objName; } set { objName = value; } }

		public int GetInstanceID() { return id; }
		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation, null); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.QueueDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// For a child object this stub marks the child's root to be kept, whereas Unity only
			// honours root objects and warns for others.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in Engine.AllSceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) list.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
			}
			// As in Unity, the array's element type is the type asked for, so (GameObject[]) casts hold.
			Array typed = Array.CreateInstance(typeof(Object).IsAssignableFrom(type) ? type : typeof(Object), list.Count);
			for (int i = 0; i < list.Count; i++) typed.SetValue(list[i], i);
			return (Object[])typed;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		public Transform transform { get; private set; }
		/// <summary>
		/// This stub accepts any string, whereas Unity throws when a tag is set that is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			isAsset = Engine.BuildingAsset;
			transform = (Transform)Attach(typeof(Transform));
			if (!isAsset) Engine.AddRoot(this);
			foreach (Type t in types) AddComponent(t);
		}
		internal GameObject(string name, bool asset, bool rect)
		{
			this.name = name;
			isAsset = asset;
			transform = (Transform)Attach(rect ? typeof(RectTransform) : typeof(Transform));
			if (!isAsset) Engine.AddRoot(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			bool now = activeInHierarchy;
			if (was != now) Engine.ActivationChanged(this, now);
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			c.name = name;
			if (c is Transform t && transform != null)
			{
				// A RectTransform replaces the plain Transform.
				t.CopyFrom(transform);
				components[0] = t;
				transform = t;
				foreach (Transform ch in t.children) ch.parentT = t;
				return c;
			}
			components.Add(c);
			return c;
		}
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) && transform is RectTransform) return transform;
			Component c = Attach(type);
			if (!isAsset && !Engine.Loading && activeInHierarchy) Engine.Awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { foreach (Component c in components) if (type.IsInstanceOfType(c)) return c; return null; }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return transform.GetComponentInParent<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return transform.GetComponentsInChildren(type, includeInactive); }

		public bool CompareTag(string t) { return tag == t; }
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Engine.Roots())
					if (root.name == parts[0] && root.activeInHierarchy)
					{
						Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
						if (parts.Length == 1) return root;
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Engine.AllSceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.AllSceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray(); }
		public bool CompareTag(string t) { return gameObject.tag == t; }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				if (gameObject != null && !gameObject.isAsset && !Engine.Loading && gameObject.activeInHierarchy && this is MonoBehaviour mb)
					Engine.EnabledChanged(mb, value);
			}
		}
	}

	/// <summary>
	/// Unity's Space also has World; this stub declares only Self.
	/// </summary>
	public enum Space { Self }

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal virtual void CopyFrom(Transform t)
		{
			parentT = t.parentT; localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
			children.AddRange(t.children);
		}

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentT) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			else Engine.RemoveRoot(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this);
			else if (!gameObject.isAsset) Engine.AddRoot(gameObject);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool now = gameObject.activeInHierarchy;
			if (was != now) Engine.ActivationChanged(gameObject, now);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set
			{
				// Like Unity, a transform keeps its rotation unit-length (scripts set raw quaternion components);
				// a zero quaternion becomes the identity.
				float n = Mathf.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				value = n > 0 ? new Quaternion(value.x / n, value.y / n, value.z / n, value.w / n) : Quaternion.identity;
				localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Parent scales are multiplied per axis and rotation is ignored, so under a rotated parent
		/// with non-uniform scale this value differs from Unity's lossyScale.
		/// </summary>
		public Vector3 lossyScale
		{
			get { Vector3 s = parentT == null ? Vector3.one : parentT.lossyScale; return Vector3.Scale(s, localScale); }
		}
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Points are mapped through position, rotation and lossyScale only, not through a full
		/// matrix, so in a skewed hierarchy (a rotated child under a non-uniformly scaled parent)
		/// the result differs from Unity's.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Translate(Vector3 t) { Translate(t, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 t, Space space) { position += space == Space.Self ? rotation * t : t; }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = localRotation * q;
			else rotation = q * rotation;
		}
		public void LookAt(Vector3 target) { rotation = Quaternion.LookRotation(target - position); }

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		public void SetSiblingIndex(int i) { if (parentT == null) return; parentT.children.Remove(this); parentT.children.Insert(Math.Max(0, Math.Min(i, parentT.children.Count)), this); }
		public void SetAsFirstSibling() { SetSiblingIndex(0); }
		public void SetAsLastSibling() { if (parentT != null) SetSiblingIndex(parentT.children.Count); }

		internal IEnumerable<Transform> Descendants(bool self)
		{
			if (self) yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform d in c.Descendants(true)) yield return d;
		}
		public new T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public new T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public new T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public new T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, includeInactive || gameObject.isAsset);
			return list.ToArray();
		}
		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeSelf) return;
			list.AddRange(gameObject.components.OfType<T>());
			foreach (Transform c in children) c.Collect(list, includeInactive);
		}
		public new T GetComponentInParent<T>()
		{
			// This stub also searches inactive objects; Unity's GetComponentInParent skips
			// components on inactive GameObjects unless asked to include them.
			for (Transform t = this; t != null; t = t.parentT) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}
	}
}
