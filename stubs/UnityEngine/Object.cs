// Stand-in for the Unity engine's object model: Object with Unity's null, GameObject, Component,
// Behaviour and Transform, Instantiate and Destroy. A plain stand-in that lets the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		public override string ToString() { return name; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null); }

		/// <summary>
		/// Clones a GameObject's whole hierarchy, keeping the local transform under the new parent.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			return (T)(Object)((GameObject)(Object)original).Clone(parent);
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Engine.ScheduleDestroy(obj, t);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool _active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(new Transform());
			Engine.roots.Add(this);
		}
		GameObject(bool clone) { }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { Transform t = transform; while (t.parent != null) t = t.parent; return !t.gameObject.prefab && !destroyed; } }
		internal bool live { get { return inScene && activeInHierarchy; } }

		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (_active == value) return;
			List<Component> before = Engine.Subtree(this).Where(Engine.IsLive).ToList();
			_active = value;
			foreach (Component c in before)
				if (!Engine.IsLive(c)) Engine.Disable(c);
			Engine.Activated(this, before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			AddComponentInternal(c);
			Engine.Activated(this, components.Where(x => x != c).ToList());
			return c;
		}
		void AddComponentInternal(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>Calls the method of that name, whatever its visibility, on every component of an active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName, value);
		}

		/// <summary>Finds an active object in the scene by name, or by a path from a root.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in Engine.roots.ToArray())
					if (root.name == parts[0] && root.live)
					{
						Transform t = root.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			return Engine.SceneObjects().FirstOrDefault(g => g.name == name);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.SceneObjects().FirstOrDefault(g => g.tag == tag);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(g => g.tag == tag).ToArray();
		}

		/// <summary>
		/// Copies the hierarchy with its components; arrays and lists are copied, and references to
		/// objects inside the original point at their copies.
		/// </summary>
		internal GameObject Clone(Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(map);
			copy.name = name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component c) Remap(c, map);
			if (parent != null) { copy.transform.parentInternal = parent; parent.children.Add(copy.transform); }
			else Engine.roots.Add(copy);
			Engine.Activated(copy, new List<Component>());
			return copy;
		}
		GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var copy = new GameObject(false) { name = name, tag = tag, layer = layer, _active = _active };
			map[this] = copy;
			foreach (Component c in components)
			{
				var cc = (Component)c.MemberwiseCloneComponent();
				cc.gameObject = copy;
				cc.awoken = cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			Transform t = copy.transform;
			t.children = new List<Transform>();
			t.parentInternal = null;
			foreach (Transform child in transform.children)
			{
				GameObject cg = child.gameObject.CloneTree(map);
				cg.transform.parentInternal = t;
				t.children.Add(cg.transform);
			}
			return copy;
		}
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
					f.SetValue(c, RemapValue(f.GetValue(c), map));
				}
		}
		static object RemapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(RemapValue(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(RemapValue(item, map));
				return copy;
			}
			return value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		internal bool started;
		public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
		public Transform transform { get { return gameObject.transform; } }

		internal object MemberwiseCloneComponent() { return MemberwiseClone(); }

		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (gameObject != null && gameObject.live && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform parentInternal;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentInternal; }
			set { SetParent(value, true); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentInternal != null) parentInternal.children.Remove(this);
			else Engine.roots.Remove(gameObject);
			parentInternal = p;
			if (p != null) p.children.Add(this);
			else Engine.roots.Add(gameObject);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
		}

		public Vector3 lossyScale { get { return parentInternal == null ? localScale : Vector3.Scale(parentInternal.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentInternal == null ? localPosition : parentInternal.TransformPoint(localPosition); }
			set
			{
				if (parentInternal == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parentInternal.rotation) * (value - parentInternal.position);
				Vector3 s = parentInternal.lossyScale;
				localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentInternal == null ? localRotation : parentInternal.rotation * localRotation; }
			set { localRotation = parentInternal == null ? value : Quaternion.Inverse(parentInternal.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		/// <summary>Finds a child by name, or by a path of names separated by '/'.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
	}
}
