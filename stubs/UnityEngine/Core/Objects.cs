// Stand-in for Unity's engine: the object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform), messages by reflection, and Instantiate/Destroy/Find.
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
		string _name;
		internal bool destroyed;
		static int nextId;
		readonly int id = ++nextId;
		public virtual string name { get => _name; set => _name = value; }
		public override string ToString() => $"{name} ({GetType().Name})";

		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
		public override int GetHashCode() => id;

		public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, null, null);
		/// <summary>
		/// worldPositionStays is ignored, so the copy keeps its local values under the parent even
		/// when it is true; Unity, given true, keeps the original's world position.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, position, rotation);
		public static Object Instantiate(Object original) => Clone(original, null, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, position, rotation);

		static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Cloner.CloneGameObject(go, parent, position, rotation);
			if (original is Component c) return Cloner.CloneGameObject(c.gameObject, parent, position, rotation).GetComponents<Component>()[Array.IndexOf(c.gameObject.GetComponents<Component>(), c)];
			Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
			Cloner.CopyFields(original, copy, null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineHost.ScheduleDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);
		/// <summary>
		/// allowAssets is dropped, so both overloads make the same call; in Unity only true lets an
		/// asset be destroyed.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowAssets) => EngineHost.DestroyNow(obj);
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject g in EngineHost.SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) found.Add(g);
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfValue = true, keptOnLoad, isAsset;
		Transform _transform;
		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in the Tag
		/// Manager.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			isAsset = EngineHost.creatingAsset;
			// Every GameObject gets a RectTransform here, while in Unity only UI objects have one
			// and others get a plain Transform.
			_transform = new RectTransform();
			Attach(_transform);
			if (!isAsset) EngineHost.Register(this);
			foreach (Type t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
		}
		public Transform transform => _transform;
		public GameObject gameObject => this;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy);

		internal void Attach(Component c) { c.go = this; components.Add(c); }

		public void SetActive(bool value)
		{
			if (activeSelfValue == value) return;
			bool before = activeInHierarchy;
			var subtree = Subtree().ToList();
			var was = subtree.ToDictionary(g => g, g => g.activeInHierarchy);
			activeSelfValue = value;
			if (before == activeInHierarchy) return;
			foreach (GameObject g in subtree)
				if (was[g] != g.activeInHierarchy) EngineHost.ActivationChanged(g, g.activeInHierarchy);
		}
		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (Transform ch in _transform.children.ToList())
				foreach (GameObject g in ch.gameObject.Subtree()) yield return g;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			if (c is Transform) return _transform;
			Attach(c);
			if (activeInHierarchy) EngineHost.AwakeComponent(c);
			return c;
		}
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
		public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren<Component>(false).FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) =>
			Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		public T GetComponentInParent<T>()
		{
			for (Transform t = _transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found && found != null) return found;
			return default;
		}
		public bool CompareTag(string t) => tag == t;

		public void SendMessage(string method) => SendMessage(method, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, object value) => SendMessage(method, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool any = false;
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour m && !m.destroyed) any |= Messages.Call(m, method, value, true);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"SendMessage {method} has no receiver! ({name})");
		}
		public void BroadcastMessage(string method) => BroadcastMessage(method, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string method, object value) => BroadcastMessage(method, value, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string method, SendMessageOptions options) => BroadcastMessage(method, null, options);
		public void BroadcastMessage(string method, object value, SendMessageOptions options)
		{
			bool any = false;
			foreach (GameObject g in Subtree().ToList())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToList())
						if (c is MonoBehaviour m && !m.destroyed) any |= Messages.Call(m, method, value, true);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError($"BroadcastMessage {method} has no receiver! ({name})");
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string first = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject root in EngineHost.SceneObjects().Where(g => g.transform.parent == null && g.name == first))
				{
					Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return EngineHost.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) => EngineHost.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public override string name { get => go?.name; set { if (go != null) go.name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type type) => go.GetComponent(type);
		public Component GetComponent(string type) => go.GetComponent(type);
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T GetComponentInChildren<T>(bool includeInactive) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public bool CompareTag(string t) => go.tag == t;
		public void SendMessage(string method) => go.SendMessage(method);
		public void SendMessage(string method, object value) => go.SendMessage(method, value);
		public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, options);
		public void SendMessage(string method, object value, SendMessageOptions options) => go.SendMessage(method, value, options);
		public void BroadcastMessage(string method) => go.BroadcastMessage(method);
		public void BroadcastMessage(string method, object value) => go.BroadcastMessage(method, value);
		public void BroadcastMessage(string method, SendMessageOptions options) => go.BroadcastMessage(method, options);
		public void BroadcastMessage(string method, object value, SendMessageOptions options) => go.BroadcastMessage(method, value, options);
		// Called on the copy after Instantiate has copied the fields.
		protected internal virtual void OnCloned(Component original) { }
	}

	public class Behaviour : Component
	{
		internal bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (this is MonoBehaviour m && go != null && go.activeInHierarchy && awoken)
					Messages.Call(m, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
		public bool isActiveAndEnabled => enabled && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName);
			if (m == null) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : Array.Empty<object>();
			return Coroutines.Start(this, (IEnumerator)Messages.Invoke(this, m, args), methodName);
		}
		public void StopCoroutine(string methodName) => Coroutines.Stop(this, c => c.methodName == methodName);
		public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, c => c.root == routine);
		public void StopCoroutine(Coroutine routine) => Coroutines.Stop(this, c => c == routine);
		public void StopAllCoroutines() => Coroutines.Stop(this, c => true);

		public void Invoke(string methodName, float time) => Invokes.Add(this, methodName, time, -1f);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Invokes.Add(this, methodName, time, repeatRate);
		public void CancelInvoke() => Invokes.Cancel(this, null);
		public void CancelInvoke(string methodName) => Invokes.Cancel(this, methodName);
		public bool IsInvoking() => Invokes.Any(this, null);
		public bool IsInvoking(string methodName) => Invokes.Any(this, methodName);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => parentValue; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentValue) return;
			Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			var subtree = gameObject.Subtree().ToList();
			var was = subtree.ToDictionary(g => g, g => g.activeInHierarchy);
			parentValue?.children.Remove(this);
			parentValue = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (wasActive != gameObject.activeInHierarchy)
				foreach (GameObject g in subtree)
					if (was[g] != g.activeInHierarchy) EngineHost.ActivationChanged(g, g.activeInHierarchy);
		}
		static float Div(float a, float b) => Math.Abs(b) < 1e-9f ? a : a / b;

		public Vector3 position
		{
			get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
			set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
		}
		/// <summary>
		/// Adds to localPosition in the parent's space, so a scaled parent scales the step; Unity's
		/// Translate moves along the object's own axes by an unscaled world distance.
		/// </summary>
		public void Translate(Vector3 d) => localPosition += localRotation * d;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
		public void LookAt(Vector3 target) => rotation = Quaternion.LookRotation(target - position);

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform root => parentValue == null ? this : parentValue.root;
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentValue) if (t == p) return true; return false; }
		/// <summary>
		/// A root object is left where it is, while Unity reorders root objects in the scene too.
		/// </summary>
		public void SetAsFirstSibling() { if (parentValue == null) return; parentValue.children.Remove(this); parentValue.children.Insert(0, this); }
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Only mirrors localPosition; anchors and pivot play no part, unlike Unity, where
		/// anchoredPosition is measured from the anchor reference point.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		/// <summary>
		/// offsetMin and offsetMax are plain values here and never change sizeDelta or position as
		/// they do in Unity.
		/// </summary>
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
		/// <summary>
		/// Built from pivot and sizeDelta alone, so stretched anchors do not widen it as they would
		/// in Unity.
		/// </summary>
		public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
	}

	// Copies a GameObject hierarchy for Instantiate: components field by field, references into the copied
	// hierarchy pointed at their copies.
	static class Cloner
	{
		static readonly HashSet<Type> engineBases = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

		internal static GameObject CloneGameObject(GameObject original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component oc2) ((Component)pair.Value).OnCloned(oc2);
			Transform t = copy.transform;
			if (parent != null) t.SetParent(parent, false);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			copy.activeSelfValue = original.activeSelfValue;
			if (copy.activeInHierarchy)
				foreach (GameObject g in copy.Subtree().ToList())
					if (g.activeInHierarchy) EngineHost.ActivationChanged(g, true);
			return copy;
		}

		static GameObject CopyTree(GameObject o, Dictionary<Object, Object> map)
		{
			GameObject c = new GameObject(o.name) { tag = o.tag, layer = o.layer };
			c.activeSelfValue = false;
			map[o] = c; map[o.transform] = c.transform;
			Transform ot = o.transform, ct = c.transform;
			ct.localPosition = ot.localPosition; ct.localRotation = ot.localRotation; ct.localScale = ot.localScale;
			if (ot is RectTransform orr && ct is RectTransform crr) CopyFields(orr, crr, map);
			foreach (Component oc in o.components)
			{
				if (oc is Transform || oc.destroyed) continue;
				Component cc = (Component)Activator.CreateInstance(oc.GetType(), true);
				c.Attach(cc);
				if (oc is Behaviour ob) ((Behaviour)cc).enabledValue = ob.enabledValue;
				map[oc] = cc;
			}
			foreach (Transform ch in ot.children)
			{
				GameObject cch = CopyTree(ch.gameObject, map);
				cch.transform.parentValue = ct; ct.children.Add(cch.transform);
				cch.activeSelfValue = ch.gameObject.activeSelfValue;
			}
			return c;
		}

		internal static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			// Copies every instance field, private and non-serialized ones too, of each type below
			// the engine bases; Unity's Instantiate copies only serialized fields, so fields Unity
			// would reset keep their values here.
			for (Type t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (map == null || v == null) return v;
			if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list) copy.Add(Remap(e, map));
				return copy;
			}
			// Any other value, including an instance of a plain serializable class, is shared with
			// the original; Unity gives the copy its own instance of such serialized classes.
			return v;
		}
	}

	// Finds and calls the scripts' message methods (Awake, Update, SendMessage targets...) by reflection.
	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return cache[(type, name)] = m;
		}

		// Calls `name` on the behaviour; returns whether it has such a method. A method returning IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour target, string name, object value, bool withValue)
		{
			MethodInfo m = Find(target.GetType(), name);
			if (m == null) return false;
			object[] args = Array.Empty<object>();
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				if (value == null && pt.IsValueType) { Debug.LogError($"Failed to call function {name} of class {target.GetType().Name}: it requires a parameter."); return true; }
				if (value != null && !pt.IsInstanceOfType(value))
				{
					try { value = Convert.ChangeType(value, pt); }
					catch { Debug.LogError($"Failed to call function {name} of class {target.GetType().Name}: wrong parameter type."); return true; }
				}
				args = new[] { value };
			}
			object result = Invoke(target, m, args);
			if (result is IEnumerator routine) Coroutines.Start(target, routine, name);
			return true;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { EngineHost.ReportException(e.InnerException ?? e); return null; }
		}
	}
}
