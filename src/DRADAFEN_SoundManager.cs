using UnityEngine;

public class DRADAFEN_SoundManager : CSingletonMonobehaviour<DRADAFEN_SoundManager>
{
	private AudioSource mSESource;
	private AudioSource mBGMSource;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);	// 장면이 바뀌어도 계속 유지
		mSESource = gameObject.AddComponent<AudioSource>();
		mBGMSource = gameObject.AddComponent<AudioSource>();
		mBGMSource.loop = true;
	}

	// Returns the clip's length in seconds, or 0 when there is no such clip.
	public float PlaySE(string name)
	{
		AudioClip clip = Resources.Load<AudioClip>("Sounds/" + name);
		if(clip == null)
		{
			return 0f;
		}
		mSESource.PlayOneShot(clip);
		return clip.length;
	}

	public void PlayBGM(string name)
	{
		mBGMSource.clip = Resources.Load<AudioClip>("Sounds/" + name);
		mBGMSource.Play();
	}

	public void PauseBGM(bool isPause)
	{
		if(isPause)
		{
			mBGMSource.Pause();
		}
		else
		{
			mBGMSource.UnPause();
		}
	}
}
