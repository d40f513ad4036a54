// Stand-in for the Unity engine: an axis-aligned box collider.
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 p)
		{
			Vector3 d = p - (transform.position + center);
			return System.Math.Abs(d.x) <= size.x / 2 && System.Math.Abs(d.y) <= size.y / 2 && System.Math.Abs(d.z) <= size.z / 2;
		}

		// The fraction of the move at which a point from outside enters the box, or -1.
		internal float Enter(Vector3 from, Vector3 move)
		{
			if(Contains(from)) return -1;
			Vector3 c = transform.position + center;
			float[] p = { from.x, from.y, from.z }, m = { move.x, move.y, move.z }, lo = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, hi = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			float t0 = 0, t1 = 1;
			for(int i = 0; i < 3; i++)
			{
				if(m[i] == 0)
				{
					if(p[i] < lo[i] || p[i] > hi[i]) return -1;
					continue;
				}
				float a = (lo[i] - p[i]) / m[i], b = (hi[i] - p[i]) / m[i];
				t0 = System.Math.Max(t0, System.Math.Min(a, b));
				t1 = System.Math.Min(t1, System.Math.Max(a, b));
			}
			return t0 <= t1 ? t0 : -1;
		}
	}
}
