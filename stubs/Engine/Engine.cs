// Stand-in for the Unity player loop: objects, lifecycle, coroutines, invokes, input, triggers, scene loads. Headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>The host's side of the stand-in: it registers scene layouts, runs frames and feeds input.</summary>
	public static class Engine
	{
		public const float Step = 1f / 60f;
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<KeyValuePair<float, Object>> delayedDestroy = new List<KeyValuePair<float, Object>>();
		static readonly List<KeyValuePair<float, Action>> answers = new List<KeyValuePair<float, Action>>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static int pendingScene = -1;
		static GameObject mouseTarget;
		public static bool quitRequested;
		public static int loadedScene = -1;
		/// <summary>True while the frame is drawn: the end-of-frame point, where WaitForEndOfFrame resumes.</summary>
		internal static bool frameDrawn;

		internal class Routine
		{
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public bool done, endOfFrame;
			public float waitUntil;
			public int resumeFrame;
			public Func<bool> waitFor;
		}
		internal class Timed { public string method; public float at; public float repeat; }

		/// <summary>Forgets every object and registered state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in roots.ToList()) DestroyNow(go);
			roots.Clear();
			toDestroy.Clear();
			delayedDestroy.Clear();
			answers.Clear();
			touching.Clear();
			pendingScene = -1;
			loadedScene = -1;
			quitRequested = false;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			AudioListener.volume = 1f;
			Social.Reset();
			AppLovin.Reset();
			OnePF.OpenIAB.Reset();
			GooglePlayGames.PlayGamesPlatform.Reset();
		}

		public static void RegisterScene(int buildIndex, Action layout) { scenes[buildIndex] = layout; }

		/// <summary>A prefab: an object that lives outside the scene until it is instantiated.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, true); }

		internal static void Register(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void Unroot(GameObject go) { roots.Remove(go); }
		internal static List<GameObject> Roots() { return roots.Where(r => !r.destroyed && !r.asset).ToList(); }
		internal static IEnumerable<GameObject> AllObjects() { return Roots().SelectMany(Walk); }
		static IEnumerable<GameObject> Walk(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList()) foreach (GameObject g in Walk(c.gameObject)) yield return g;
		}

		public static void LoadScene(int index)
		{
			pendingScene = index;
		}

		static void DoLoadScene(int index)
		{
			foreach (GameObject go in roots.ToList()) if (!go.keepOnLoad) DestroyNow(go);
			loadedScene = index;
			Action layout;
			if (!scenes.TryGetValue(index, out layout)) throw new InvalidOperationException("no scene layout for build index " + index);
			layout();
		}

		// ---------------------------------------------------------------- frames

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			Time.Advance();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started || !Alive(mb)) continue;
				mb.started = true;
				object r = Call(mb, "Start");
				if (r is IEnumerator e) StartRoutine(mb, e);
			}
			if (mouseTarget != null && mouseTarget.activeInHierarchy)
			{
				// OnMouseEnter arrives only together with OnMouseDown, and OnMouseExit only with
				// OnMouseUp. Unity sends those two as the pointer crosses the collider instead.
				if (Input.mouseDown) { Broadcast(mouseTarget, "OnMouseEnter"); Broadcast(mouseTarget, "OnMouseDown"); }
				if (Input.mouseUp) { Broadcast(mouseTarget, "OnMouseUp"); Broadcast(mouseTarget, "OnMouseUpAsButton"); Broadcast(mouseTarget, "OnMouseExit"); }
			}
			// FixedUpdate runs exactly once per frame here. In Unity it runs on a fixed timestep,
			// so it can run zero or several times in one frame.
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, "FixedUpdate");
			Triggers();
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, "Update");
			Answers();
			foreach (MonoBehaviour mb in Live()) RunInvokes(mb);
			foreach (MonoBehaviour mb in Live()) RunRoutines(mb, false);
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, "LateUpdate");
			frameDrawn = true;
			foreach (MonoBehaviour mb in Live()) RunRoutines(mb, true);
			frameDrawn = false;
			EndOfFrame();
			Input.EndFrame();
		}

		/// <summary>
		/// An outside service's answer: called back on a later frame, once that many seconds of game
		/// time have gone by, paused or not.
		/// </summary>
		internal static void Later(float seconds, Action answer)
		{
			answers.Add(new KeyValuePair<float, Action>(Time.unscaledTime + seconds, answer));
		}

		static void Answers()
		{
			List<KeyValuePair<float, Action>> due = answers.Where(a => a.Key <= Time.unscaledTime).ToList();
			answers.RemoveAll(a => a.Key <= Time.unscaledTime);
			foreach (KeyValuePair<float, Action> a in due)
			{
				try { a.Value(); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}

		static void EndOfFrame()
		{
			for (int i = delayedDestroy.Count - 1; i >= 0; i--)
			{
				if (delayedDestroy[i].Key <= Time.time) { toDestroy.Add(delayedDestroy[i].Value); delayedDestroy.RemoveAt(i); }
			}
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingScene >= 0)
			{
				int s = pendingScene;
				pendingScene = -1;
				DoLoadScene(s);
			}
		}

		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.CeilToInt(seconds / Step));
			for (int i = 0; i < frames && !quitRequested; i++) Frame();
		}

		/// <summary>Touches an object: pointer down on it for a frame, then up for a frame (OnMouse* needs an enabled collider).</summary>
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			Collider2D col = go.GetComponent<Collider2D>();
			if (col == null || !col.enabled) return false;
			mouseTarget = go;
			Tap();
			mouseTarget = null;
			return true;
		}

		/// <summary>A touch anywhere: the mouse button down for one frame, then up for the next.</summary>
		public static void Tap()
		{
			Input.mouseDown = true;
			Frame();
			Input.mouseUp = true;
			Frame();
		}

		public static void Key(KeyCode key)
		{
			Frame();
			Input.keysUp.Add(key);
			Frame();
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject root in roots.ToList()) Collect(root, list);
			return list;
		}
		static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			if (go.destroyed || !go.activeSelfFlag || go.asset) return;
			foreach (Component c in go.components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled) list.Add(mb);
			foreach (Transform t in go.transform.children.ToList()) Collect(t.gameObject, list);
		}
		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		// ---------------------------------------------------------------- lifecycle

		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
		}

		internal static void OnBecameActive(GameObject go)
		{
			foreach (GameObject g in Walk(go).ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (!mb.awoken) Wake(mb);
					else if (mb.enabled) Call(mb, "OnEnable");
				}
			}
		}

		internal static void OnBecameInactive(GameObject go)
		{
			foreach (GameObject g in Walk(go).ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					if (!(c is MonoBehaviour mb) || !mb.awoken) continue;
					foreach (Routine r in mb.routines) r.done = true;
					if (mb.enabled) Call(mb, "OnDisable");
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (t > 0) delayedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			else if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
				foreach (Component c in go.components.ToList()) DestroyComponent(c);
				go.destroyed = true;
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Transform tr) DestroyNow(tr.gameObject);
			else if (obj is Component comp)
			{
				DestroyComponent(comp);
				comp.gameObject.components.Remove(comp);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				foreach (Routine r in mb.routines) r.done = true;
				if (mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
			}
			c.destroyed = true;
		}

		// ---------------------------------------------------------------- reflection calls

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			}
			methods[(type, name)] = m;
			return m;
		}

		internal static object Call(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null || m.DeclaringType.Assembly == typeof(Engine).Assembly) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { withArg || arg != null ? arg : (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) };
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static void Broadcast(GameObject go, string name)
		{
			foreach (Component c in go.components.ToList()) if (c is MonoBehaviour mb && Alive(mb)) Call(mb, name);
		}

		internal static void SendMessage(GameObject go, string name, object value)
		{
			// No error is logged when no component has the method. Unity's SendMessage logs one by
			// default, since RequireReceiver is its default option.
			foreach (Component c in go.components.ToList()) if (c is MonoBehaviour mb && !mb.destroyed) Call(mb, name, value, value != null);
		}

		// ---------------------------------------------------------------- coroutines and invokes

		internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator e)
		{
			Routine r = new Routine();
			Coroutine handle = new Coroutine { routine = r };
			if (e == null) { r.done = true; return handle; }
			r.stack.Push(e);
			mb.routines.Add(r);
			Advance(r);
			return handle;
		}

		static void RunRoutines(MonoBehaviour mb, bool endOfFrame)
		{
			foreach (Routine r in mb.routines.ToList())
			{
				// Alive also requires mb.enabled, so a coroutine pauses while its component is
				// disabled. In Unity, coroutines keep running on a disabled component and stop
				// only when the object is deactivated or destroyed.
				if (r.done || r.endOfFrame != endOfFrame || !Alive(mb)) continue;
				if (r.resumeFrame > Time.frameCount || Time.time < r.waitUntil) continue;
				if (r.waitFor != null && !r.waitFor()) continue;
				Advance(r);
			}
			mb.routines.RemoveAll(r => r.done);
		}

		static void Advance(Routine r)
		{
			r.waitFor = null;
			r.endOfFrame = false;
			r.waitUntil = 0;
			r.resumeFrame = Time.frameCount + 1;
			while (!r.done && r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); r.done = true; return; }
				if (!more) { r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) r.waitUntil = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame) { r.endOfFrame = true; r.resumeFrame = Time.frameCount; }
				else if (y is Coroutine c) r.waitFor = () => c.routine.done || c.routine.stack.Count == 0;
				else if (y is AsyncOperation op) r.waitFor = () => op.isDone;
				else if (y is WWW www) r.waitFor = () => www.isDone;
				return;
			}
			r.done = true;
		}

		static void RunInvokes(MonoBehaviour mb)
		{
			foreach (Timed t in mb.invokes.ToList())
			{
				if (!Alive(mb) || t.at > Time.time || !mb.invokes.Contains(t)) continue;
				if (t.repeat > 0) t.at += t.repeat; else mb.invokes.Remove(t);
				Call(mb, t.method);
			}
		}

		// ---------------------------------------------------------------- 2D triggers

		static void Triggers()
		{
			List<Collider2D> cols = AllObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
					if (cols[i].bounds.Intersects(cols[j].bounds) && cols[i].gameObject != cols[j].gameObject) now.Add((cols[i], cols[j]));
			// Any two enabled 2D colliders on different objects whose bounds overlap count, with
			// no isTrigger or Rigidbody2D check. Only OnTriggerEnter2D is sent, once when a pair
			// starts to overlap. OnTriggerStay2D and OnTriggerExit2D are never sent here, unlike
			// Unity.
			foreach ((Collider2D a, Collider2D b) in now)
			{
				if (touching.Contains((a, b))) continue;
				if (!a.destroyed && !b.destroyed && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					foreach (Component c in a.gameObject.components.ToList()) if (c is MonoBehaviour mb && Alive(mb)) Call(mb, "OnTriggerEnter2D", b, true);
					foreach (Component c in b.gameObject.components.ToList()) if (c is MonoBehaviour mb && Alive(mb)) Call(mb, "OnTriggerEnter2D", a, true);
				}
			}
			touching = now;
		}

		// ---------------------------------------------------------------- serializer and Instantiate

		internal static void FillSerializedFields(object target, int depth = 0)
		{
			if (depth > 4 || target.GetType().Assembly == typeof(Engine).Assembly) return;
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.IsInitOnly || f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.GetCustomAttribute<SerializableAttribute>() != null && t.GetConstructor(Type.EmptyTypes) != null)
				{
					object inner = Activator.CreateInstance(t);
					FillSerializedFields(inner, depth + 1);
					f.SetValue(target, inner);
				}
			}
		}

		static readonly MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		internal static Object Copy(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, map);
			foreach (KeyValuePair<object, object> kv in map.ToList())
				if (kv.Value is Component c && !(c is Transform)) Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.asset = false;
			if (parent != null) copy.transform.SetParent(parent, false);
			else Register(copy);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy) OnBecameActive(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, true);
			go.activeSelfFlag = src.activeSelfFlag;
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localScale = st.localScale;
			t.localRotation = st.localRotation;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too. Unity's
				// Instantiate copies only serialized fields and leaves the others at their initial
				// values.
				Component cc = (Component)clone.Invoke(c, null);
				cc.owner = go;
				cc.destroyed = false;
				if (cc is MonoBehaviour mb) ResetBehaviour(mb);
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in st.children)
			{
				if (child.destroyed) continue;
				GameObject cg = CopyTree(child.gameObject, map);
				cg.asset = false;
				cg.transform.SetParentRaw(t);
			}
			return go;
		}

		static void ResetBehaviour(MonoBehaviour mb)
		{
			mb.awoken = false;
			mb.started = false;
			mb.routines = new List<Routine>();
			mb.invokes = new List<Timed>();
		}

		static void Remap(object target, Dictionary<object, object> map, int depth = 0)
		{
			if (depth > 4) return;
			for (Type type = target.GetType(); type != null && type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(target);
					if (v == null || f.IsInitOnly) continue;
					object nv = RemapValue(v, map, depth);
					if (!ReferenceEquals(nv, v)) f.SetValue(target, nv);
				}
			}
		}

		static object RemapValue(object v, Dictionary<object, object> map, int depth)
		{
			object mapped;
			if (v is Object && map.TryGetValue(v, out mapped)) return mapped;
			if (v is Array a && !(v is string))
			{
				Array na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++)
				{
					object e = na.GetValue(i);
					if (e != null) na.SetValue(RemapValue(e, map, depth + 1), i);
				}
				return na;
			}
			if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) nl.Add(e == null ? null : RemapValue(e, map, depth + 1));
				return nl;
			}
			Type t = v.GetType();
			if (t.IsClass && !(v is Object) && t.GetCustomAttribute<SerializableAttribute>() != null && t.Assembly != typeof(object).Assembly)
			{
				object copy = clone.Invoke(v, null);
				Remap(copy, map, depth + 1);
				return copy;
			}
			return v;
		}

		// ---------------------------------------------------------------- what is shown

		/// <summary>The active objects, one a line, indented by depth: sprite, alpha, text, animator state.</summary>
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in Roots()) ShowTree(root, 0, sb);
			return sb.ToString();
		}

		static void ShowTree(GameObject go, int depth, StringBuilder sb)
		{
			if (!go.activeInHierarchy) return;
			sb.Append(new string(' ', depth * 2)).Append(go.name);
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr != null && sr.enabled) sb.Append(" [sprite ").Append(sr.sprite == null ? "none" : sr.sprite.name).Append(" a=").Append(sr.color.a.ToString("0.##")).Append(']');
			UI.Text text = go.GetComponent<UI.Text>();
			if (text != null) sb.Append(" \"").Append(text.text).Append('"');
			CanvasGroup cg = go.GetComponent<CanvasGroup>();
			if (cg != null) sb.Append(" alpha=").Append(cg.alpha.ToString("0.##"));
			Animator an = go.GetComponent<Animator>();
			if (an != null && an.enabled && an.state != null) sb.Append(" <").Append(an.state).Append('>');
			sb.Append('\n');
			foreach (Transform c in go.transform.children.ToList()) ShowTree(c.gameObject, depth + 1, sb);
		}
	}
}
