// Stand-in for the Unity engine: plain physics. Bodies move as points under gravity; boxes are the
// one collider shape. Entering a trigger box sends OnTriggerEnter to the trigger's object; entering
// a solid box stops the body there and sends OnCollisionEnter to the body's object.
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Step(float dt)
		{
			GameObject[] live = Engine.SceneObjects().Where(g => g.activeInHierarchy).ToArray();
			BoxCollider[] boxes = live.Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null && b.enabled).ToArray();
			foreach(Rigidbody body in live.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic && !b.sleeping).ToArray())
			{
				body.velocity += gravity * dt;
				Vector3 from = body.transform.position;
				Vector3 move = body.velocity * dt;
				float stop = 1f;
				BoxCollider hit = null;
				foreach(BoxCollider box in boxes.Where(b => b.gameObject != body.gameObject))
				{
					float enter = box.Enter(from, move);
					bool inside = enter >= 0 || box.Contains(from + move);
					if(box.isTrigger)
					{
						if(inside && body.triggers.Add(box)) Engine.Send(box.gameObject, "OnTriggerEnter", body.GetComponent<Collider>());
						else if(!inside) body.triggers.Remove(box);
					}
					else if(enter >= 0 && enter < stop)
					{
						stop = enter;
						hit = box;
					}
				}
				body.transform.position = from + move * stop;
				if(hit != null)
				{
					body.velocity = Vector3.zero;
					body.sleeping = true;
					Engine.Send(body.gameObject, "OnCollisionEnter", new Collision { collider = hit });
				}
			}
		}
	}
}
