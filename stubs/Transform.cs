// Stand-in for Unity's Transform: position and rotation, local and in the world, in a hierarchy.
// The scale is kept but not applied to positions or colliders.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
				Engine.Wake(gameObject);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
		}

		public Vector3 right {
			get { return rotation * Vector3.right; }
		}

		// A child's name, or a path of names; inactive children too.
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		// The children, as Unity's Transform enumerates them.
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal override void Cloned()
		{
			children = new List<Transform>();
		}
	}
}
