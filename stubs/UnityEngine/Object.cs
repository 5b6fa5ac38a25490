// Stand-in for Unity's object model: Object (with its fake null), GameObject, Component, Transform,
// Behaviour and MonoBehaviour. Messages, activation and the frame loop live in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		public static void Destroy(Object o) => Host.Destroy(o);
		public static T Instantiate<T>(T original) where T : Object => Host.Instantiate(original);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool asset;
		public Transform transform { get; internal set; }
		/// <summary>
		/// Any string is taken as a tag here, while Unity throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool register)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (register) Host.Register(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => !destroyed && !asset && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Host.Wake(this);
			else if (was && !activeInHierarchy) Host.Sleep(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is RectTransform rt) Host.ReplaceTransform(this, rt);
			else if (c is UI.Graphic && !(transform is RectTransform)) Host.ReplaceTransform(this, new RectTransform());
			if (c is Behaviour b && activeInHierarchy && !Host.building) Host.WakeBehaviour(b);
			return c;
		}

		public static GameObject Find(string name) => Host.Find(name);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, enabledState, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public override string name { get => go.name; set => go.name = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		/// <summary>
		/// This returns the local rotation whatever the parents are, unlike Unity, where rotation
		/// is the world rotation combined with every parent's.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 lossyScale
		{
			get
			{
				if (parentT is null) return localScale;
				Vector3 p = parentT.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		/// <summary>
		/// Only the parents' positions and scales are combined and rotation is ignored, unlike
		/// Unity, whose world position also turns by each parent's rotation.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (parentT is null) return localPosition;
				Vector3 p = parentT.position, s = parentT.lossyScale;
				return new Vector3(p.x + s.x * localPosition.x, p.y + s.y * localPosition.y, p.z + s.z * localPosition.z);
			}
			set
			{
				if (parentT is null) { localPosition = value; return; }
				Vector3 p = parentT.position, s = parentT.lossyScale;
				localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
			}
		}

		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent
		{
			get => parentT;
			set => SetParent(value);
		}

		public void SetParent(Transform value)
		{
			Vector3 world = position, scale = lossyScale;
			bool was = go.activeInHierarchy;
			parentT?.children.Remove(this);
			parentT = value;
			value?.children.Add(this);
			position = world;
			Vector3 p = value is null ? new Vector3(1, 1, 1) : value.lossyScale;
			localScale = new Vector3(Div(scale.x, p.x), Div(scale.y, p.y), Div(scale.z, p.z));
			if (!was && go.activeInHierarchy) Host.Wake(go);
			else if (was && !go.activeInHierarchy) Host.Sleep(go);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (value && go.activeInHierarchy && awoken) Host.EnableBehaviour(this);
				else if (!value && enabledState) Host.DisableBehaviour(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time);
		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName));
	}

	public sealed class Coroutine { }
	public sealed class WaitForEndOfFrame { }
}
