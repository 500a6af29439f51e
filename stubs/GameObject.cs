// Stand-in for Unity's GameObject: a named object holding components, with a place in the
// hierarchy through its Transform, active or not.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		Transform ownTransform;
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		internal GameObject(GameObject source, Dictionary<Object, Object> map)
		{
			name = source.name;
			tag = source.tag;
			layer = source.layer;
			active = source.active;
			map[source] = this;
			Engine.objects.Add(this);
			foreach (Component c in source.components) {
				Component copy = (Component)c.Copy();
				copy.owner = this;
				copy.Cloned();
				components.Add(copy);
				map[c] = copy;
				Engine.Register(copy);
			}
			ownTransform = (Transform)components[0];
		}

		public Transform transform {
			get { return ownTransform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return !destroyed && active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only a first activation wakes scripts here, whereas Unity also sends OnEnable and
		/// OnDisable whenever the active state changes.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) {
				Engine.Wake(this);
			}
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			if (c is Transform t) {
				ownTransform = t;
			}
			Engine.Register(c);
			if (c is MonoBehaviour b && !Engine.loading && activeInHierarchy) {
				Engine.Awake(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Active objects only, as Unity's default.
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list) where T : class
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components) {
				if (c is T found) {
					list.Add(found);
				}
			}
			foreach (Transform child in ownTransform.children.ToArray()) {
				child.gameObject.Collect(list);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Report(Receive(methodName, value), methodName, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = ownTransform; t != null; t = t.parent) {
				received |= t.gameObject.Receive(methodName, value);
			}
			Report(received, methodName, options);
		}

		static void Report(bool received, string methodName, SendMessageOptions options)
		{
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Whether the object is active is not checked here, whereas Unity sends no message to an
		/// inactive object.
		/// </summary>
		internal bool Receive(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b && !b.destroyed) {
					received |= Engine.Call(b, methodName, value);
				}
			}
			return received;
		}

		// A name, or a path of names from a root object; active objects only.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.activeInHierarchy && go.name == path[path.Length - 1] && (path.Length == 1 || Matches(go.transform, path))) {
					return go;
				}
			}
			return null;
		}

		static bool Matches(Transform t, string[] path)
		{
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent) {
				if (t == null || t.name != path[i]) {
					return false;
				}
			}
			return t == null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, whereas Unity throws for such a tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.activeInHierarchy && go.tag == tag) {
					return go;
				}
			}
			return null;
		}
	}
}
