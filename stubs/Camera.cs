// Stand-in for Unity's Camera: a perspective view along its transform's forward, mapping between
// the world and screen pixels (origin bottom left); nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		float Focal {
			get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + l.x / l.z * Focal, Screen.height / 2f + l.y / l.z * Focal, l.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}
}
