// Stand-in for the Unity engine: a scene object or, under a prefab root, an asset.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keep;
		internal bool asset;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool isAsset
		{
			get { return transform.root.gameObject.asset; }
		}

		public static GameObject Find(string name)
		{
			// Only plain names match; Unity also takes slash-joined paths.
			return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SetActive(bool value)
		{
			// Unity also sends OnEnable or OnDisable here; this stub sends neither.
			if(active == value) return;
			active = value;
			if(value) Engine.Wake(this);
			else foreach(MonoBehaviour mb in GetComponentsInTree<MonoBehaviour>()) mb.StopAllCoroutines();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.go = this;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public void SendMessage(string methodName, object value = null)
		{
			// With no receiving method nothing happens; Unity by default reports an error.
			Engine.Send(this, methodName, value);
		}

		internal IEnumerable<T> GetComponentsInTree<T>()
		{
			return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInTree<T>()));
		}

		internal void DestroyTree()
		{
			foreach(Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
			transform.parent = null;
			foreach(MonoBehaviour mb in components.OfType<MonoBehaviour>().Where(b => b.awoken && !b.destroyed)) Engine.Send(mb, "OnDestroy", null);
			foreach(Component c in components) c.DestroyComponent();
			destroyed = true;
			Engine.objects.Remove(this);
		}

		internal GameObject CloneTree(Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, active = active };
			map[this] = clone;
			clone.components.Clear();
			foreach(Component c in components)
			{
				Component copy = c.Clone();
				copy.go = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach(Transform child in transform.children) child.gameObject.CloneTree(map).transform.parent = clone.transform;
			return clone;
		}
	}
}
