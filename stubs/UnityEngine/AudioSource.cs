// Stand-in for the Unity engine: plays clips; a played clip prints its name.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			Debug.Log("[Sound] " + clip?.name + (loop ? " (loop)" : ""));
			isPlaying = clip != null;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Debug.Log("[Sound] " + oneShot?.name);
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
