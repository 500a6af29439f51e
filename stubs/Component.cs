// Stand-in for Unity's Component: a part of a GameObject, with the shortcuts that the scripts use.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		/// <summary>
		/// A destroyed component still reaches its owner's transform in this stub, whereas Unity
		/// throws MissingReferenceException when such a component is used.
		/// </summary>
		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : class
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			return owner.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			owner.SendMessage(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			owner.SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			owner.SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessageUpwards(methodName, value, options);
		}

		internal virtual void Cloned()
		{
		}
	}
}
