// Stand-in for the Unity engine: plays clips; a played clip prints its name.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Debug.Log("[Sound] " + clip?.name + (loop ? " (loop)" : ""));
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("[Sound] " + oneShot.name);
		}

		public void Pause()
		{
			Debug.Log("[Sound] pause " + clip?.name);
		}

		public void UnPause()
		{
			Debug.Log("[Sound] resume " + clip?.name);
		}
	}
}
