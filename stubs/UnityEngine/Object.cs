// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): plain objects that Engine.cs drives as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>
		/// Only a GameObject can be copied here; Unity also accepts a component and returns the
		/// matching component of the copied object.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object => (T)(Object)Engine.Clone(original as GameObject);

		/// <summary>
		/// Takes effect immediately, unlike Unity, which destroys at the end of the current frame:
		/// here the object compares equal to null right after this call.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				Engine.DestroyObject(go);
			else if (obj is Component c && c.gameObject != null)
				c.gameObject.components.Remove(c);
			if ((object)obj != null)
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		public static Object FindObjectOfType(Type type) =>
			Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool keep, inScene;
		bool self = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.Register(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			self = value;
			if (!was && activeInHierarchy)
				Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy && c is MonoBehaviour mb)
				Engine.Wake(mb);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList())
				Engine.Send(mb, methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;

		public GameObject gameObject { get => owner; internal set => owner = value; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children.Where(c => c.gameObject.activeInHierarchy))
				if (found == null)
					found = child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int afterFrame;
		internal bool stopped;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		/// <summary>Stops only coroutines started by name, as Unity does; src starts none that way.</summary>
		public void StopCoroutine(string methodName) { }

		public void StopAllCoroutines() => Engine.StopCoroutines(this);

		public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
		public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		const float Deg2Rad = MathF.PI / 180;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent => parentTransform;

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		/// <summary>
		/// Adds only the parent's position, ignoring parent rotation and scale, where Unity applies
		/// the parent's full transform.
		/// </summary>
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// Adds Euler angles axis by axis. This agrees with Unity's composed rotations only in
		/// simple cases, such as parent and child turning about the same single axis.
		/// </summary>
		internal Vector3 eulerAngles => parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles;

		public Vector3 forward
		{
			get
			{
				float x = eulerAngles.x * Deg2Rad, y = eulerAngles.y * Deg2Rad;
				return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
			}
		}

		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);

		public void Rotate(Vector3 eulers) => localEulerAngles += eulers;

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float x = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), y = MathF.Atan2(d.x, d.z);
			Vector3 parentAngles = parent == null ? new Vector3() : parent.eulerAngles;
			localEulerAngles = new Vector3(x * (1 / Deg2Rad), y * (1 / Deg2Rad), 0) - parentAngles;
		}
	}
}
