// Stand-in for the Unity engine: place and hierarchy of a GameObject (no rotation or scale in the placing).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.children.Remove(this);
				mParent = value;
				mParent?.children.Add(this);
			}
		}

		public Transform root
		{
			get { return mParent == null ? this : mParent.root; }
		}

		public Vector3 position
		{
			// Unlike Unity, the world position only sums parent offsets and ignores parent
			// rotation and scale.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string childName)
		{
			return children.FirstOrDefault(t => t.name == childName);
		}

		internal override Component Clone()
		{
			var t = (Transform)base.Clone();
			t.mParent = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}
