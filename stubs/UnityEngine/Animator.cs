// Stand-in for the Unity engine: an animator's bools. The clips are scene assets, so the host gives
// each bool the length of its clip and the event that the clip's end sends to the object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, (float length, string endEvent)> clips = new Dictionary<string, (float, string)>();

		// Not Unity API: the clip that setting the bool true plays.
		public void AddClip(string boolName, float length, string endEvent)
		{
			clips[boolName] = (length, endEvent);
		}

		public void SetBool(string boolName, bool value)
		{
			bools[boolName] = value;
			if(value && clips.TryGetValue(boolName, out var clip))
			{
				Engine.After(clip.length, this, () =>
				{
					if(gameObject.activeInHierarchy && GetBool(boolName)) gameObject.SendMessage(clip.endEvent);
				});
			}
		}

		public bool GetBool(string boolName)
		{
			return bools.TryGetValue(boolName, out bool value) && value;
		}

		internal override Component Clone()
		{
			var animator = (Animator)base.Clone();
			animator.bools = new Dictionary<string, bool>(bools);
			animator.clips = new Dictionary<string, (float, string)>(clips);
			return animator;
		}
	}
}
