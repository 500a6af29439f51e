// Stand-in for Unity's Rigidbody, of mass 1: each frame Engine moves its object by its velocity
// (gravity when useGravity, drag slows it) and turns it; forces act for one fixed step.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public bool useGravity = true;

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity += force * Time.fixedDeltaTime;
		}

		internal void Step(float dt)
		{
			if (useGravity) {
				velocity += Physics.gravity * dt;
			}
			velocity *= Mathf.Clamp(1 - drag * dt, 0f, 1f);
			transform.position += velocity * dt;
			if (angularVelocity != Vector3.zero) {
				transform.rotation = Quaternion.Euler(angularVelocity * (dt * 57.29578f)) * transform.rotation;
			}
		}
	}
}
