// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform): headless, state only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && this == null); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj == null) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Unity applies this only to root objects and warns otherwise; this stub instead marks
			// the root of whatever hierarchy obj belongs to as kept.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Engine.Copy(original, position, rotation, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Copy(original, null, null, parent); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		internal bool asset;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			AddComponentInternal(typeof(Transform), false);
			Engine.Register(this);
		}
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			AddComponentInternal(typeof(Transform), false);
			if (!asset) Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelfFlag && (transform.parent == null ? !transform.gameObject.asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (!was && activeInHierarchy) Engine.OnBecameActive(this);
			if (was && !activeInHierarchy) Engine.OnBecameInactive(this);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponentInternal(typeof(T), true); }

		internal Component AddComponentInternal(Type type, bool wake)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			c.name = name;
			Engine.FillSerializedFields(c);
			components.Add(c);
			if (wake && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is dropped, so a missing receiver is not reported here, whereas
			// Unity logs an error when RequireReceiver finds no receiver.
			Engine.SendMessage(this, methodName, value);
		}

		public override string name
		{
			get { return base.name; }
			set { base.name = value; foreach (Component c in components) c.name = value; }
		}

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split('/');
			foreach (GameObject root in Engine.Roots())
			{
				GameObject found = FindActive(root, path);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject FindActive(GameObject go, string[] path)
		{
			if (!go.activeInHierarchy) return null;
			if (go.name == path[0])
			{
				Transform t = go.transform;
				for (int i = 1; i < path.Length && t != null; i++) t = t.Find(path[i]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			foreach (Transform child in go.transform)
			{
				GameObject found = FindActive(child.gameObject, path);
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy)
				{
					if (value) { Engine.Wake(this); Engine.Call(mb, "OnEnable"); }
					else Engine.Call(mb, "OnDisable");
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position;
			Vector3 scale = lossyScale;
			bool was = gameObject.activeInHierarchy;
			if (parentT != null) parentT.children.Remove(this);
			else Engine.Unroot(gameObject);
			parentT = p;
			if (p != null) p.children.Add(this);
			else Engine.Register(gameObject);
			// Only world position and scale are restored; Unity also keeps the world rotation, but
			// here localRotation is left unchanged, so the world rotation follows the new parent.
			if (worldPositionStays)
			{
				position = pos;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			bool now = gameObject.activeInHierarchy;
			if (!was && now) Engine.OnBecameActive(gameObject);
			if (was && !now) Engine.OnBecameInactive(gameObject);
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}

		public Vector3 position
		{
			// The parent's rotation is not applied here, unlike Unity, so a child of a rotated
			// parent gets another world position than Unity would give; the setter below mirrors
			// this.
			get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 d = value - parentT.position;
				Vector3 s = parentT.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			// Stores the value as localRotation without removing the parent's rotation, unlike
			// Unity, so under a rotated parent the getter then returns the parent's rotation times
			// the value.
			set { localRotation = value; }
		}

		/// <summary>Along the object's own axes (Space.Self), as Unity's default is.</summary>
		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
		public void Rotate(Vector3 euler) { localRotation = localRotation * Quaternion.Euler(euler); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		internal void SetParentRaw(Transform p) { parentT = p; p.children.Add(this); }

		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public enum Space { World, Self }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();
		internal List<Engine.Timed> invokes = new List<Engine.Timed>();

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return Engine.StartRoutine(this, (IEnumerator)m.Invoke(this, args));
		}
		public void StopAllCoroutines() { foreach (Engine.Routine r in routines) r.done = true; }

		public void Invoke(string methodName, float time) { invokes.Add(new Engine.Timed { method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes.Add(new Engine.Timed { method = methodName, at = Time.time + time, repeat = repeatRate }); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal Engine.Routine routine; }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		internal int readyFrame;
		public bool isDone { get { return Time.frameCount >= readyFrame; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}
