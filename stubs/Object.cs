// Stand-in for Unity's UnityEngine.Object: names, Destroy, Instantiate, and Unity's rule that a
// destroyed object compares equal to null.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) {
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) {
				Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (Object made in map.Values) {
				Remap(made, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.parentTransform = null;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Engine.Wake(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source, map);
			foreach (Transform child in source.transform.children) {
				Transform made = CloneTree(child.gameObject, map).transform;
				made.parentTransform = copy.transform;
				copy.transform.children.Add(made);
			}
			return copy;
		}

		internal Object Copy()
		{
			// All fields are copied, private ones too, and lists or other non-Object references
			// stay shared with the original, whereas Unity's Instantiate copies serialized fields
			// only.
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}

		static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();

		// Fields that point inside the copied tree point to the copies; the others stay.
		static void Remap(Object made, Dictionary<Object, Object> map)
		{
			if (!fields.TryGetValue(made.GetType(), out List<FieldInfo> list)) {
				list = new List<FieldInfo>();
				for (Type t = made.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (typeof(Object).IsAssignableFrom(f.FieldType) || (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))) {
							list.Add(f);
						}
					}
				}
				fields[made.GetType()] = list;
			}
			foreach (FieldInfo f in list) {
				object value = f.GetValue(made);
				if (value is Array array) {
					Array copy = (Array)array.Clone();
					for (int i = 0; i < copy.Length; i++) {
						if (copy.GetValue(i) is Object o && map.TryGetValue(o, out Object to)) {
							copy.SetValue(to, i);
						}
					}
					f.SetValue(made, copy);
				} else if (value is Object o && map.TryGetValue(o, out Object to)) {
					f.SetValue(made, to);
				}
			}
		}

		/// <summary>
		/// Gives the name only, whereas Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}
}
