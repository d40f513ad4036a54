// Stand-in for the Unity engine: the base of the game's scripts, with coroutines and Invoke.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> routines = new List<Coroutine>();
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine };
			if(!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				// Unity returns null here; the stub gives a finished coroutine, so a wait on it
				// ends at once.
				c.done = true;
				return c;
			}
			routines.Add(c);
			Engine.Advance(this, c);
			return c;
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		public void Invoke(string methodName, float time)
		{
			Engine.After(time, this, () => Engine.Send(this, methodName, null));
		}

		internal override Component Clone()
		{
			var c = (MonoBehaviour)base.Clone();
			c.routines = new List<Coroutine>();
			c.awoken = c.started = false;
			return c;
		}

		internal override void DestroyComponent()
		{
			base.DestroyComponent();
			routines.Clear();
		}
	}
}
