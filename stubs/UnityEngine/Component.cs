// Stand-in for the Unity engine: a part of a GameObject.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public string tag
		{
			get { return go.tag; }
			set { go.tag = value; }
		}

		/// <summary>
		/// Any string is compared; Unity reports an error for a tag the project does not define.
		/// </summary>
		public bool CompareTag(string value)
		{
			return go.tag == value;
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return go.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return go.components.FirstOrDefault(c => !c.destroyed && Engine.TypeChain(c.GetType()).Any(t => t.Name == type));
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}

		internal virtual void DestroyComponent()
		{
			destroyed = true;
		}
	}
}
