// Stand-in for the Unity engine: a body that the plain physics moves (torque is kept, not simulated).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		internal Vector3 torque;
		internal bool sleeping;
		internal HashSet<BoxCollider> triggers = new HashSet<BoxCollider>();

		public void WakeUp()
		{
			sleeping = false;
		}

		public void AddTorque(float x, float y, float z, ForceMode mode)
		{
			torque += new Vector3(x, y, z);
		}

		internal override Component Clone()
		{
			var body = (Rigidbody)base.Clone();
			body.triggers = new HashSet<BoxCollider>();
			return body;
		}
	}
}
