/*
 * Plays a splash screen as a coroutine chain. The sprite starts fully transparent, fades in after
 * a delay, then the Animator is started and the coroutine waits until AnimationEnd is called.
 * After that it fires the static OnActionSplashEnd callback. With the default times the animation
 * starts about two seconds after StartSplash.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_SplashAnmation : MonoBehaviour
{
	//-----Splash Sequence 
	//1. PreWaitingTime
	//2. Fade-in/out Alpha Animation
	//3. WaitingTime
	//4. Show Animation
	//5. Wait end of Animation
	//6. Fade-out Alpha Animation
	//7. WaitingTime
	public float prevPendingTime = 1.0f;	//1. PreWaitingTime
	public float fadeinTime = 1.0f;			//2. Fade-in/out Alpha Animation
	public float waitPendingTime = 1.0f;	//Option. WaitingTime
	public float fadeoutTime = 1.0f;		//6. Fade-out Alpha Animation
	public float NextPendingTime = 1.0f;	//7. WaitingTime

	//콜백
	public delegate void ActionSplashEnd();
	public static ActionSplashEnd OnActionSplashEnd;

	private bool IsAnimationEnd;
	private UI2DSprite Spash2DSprite;
	private Animator SplashAnimator;

	// Use this for initialization
	void Awake ()
	{
		Spash2DSprite = GetComponent<UI2DSprite>();
		if(Spash2DSprite != null)
		{
			// Hidden from the first frame so nothing shows before the fade-in.
			Spash2DSprite.alpha = 0f;
		}

		SplashAnimator = GetComponent<Animator>();
	}

	public void StartSplash ()
	{
		IsAnimationEnd = false;
		StartCoroutine(SplashAnimation());
	}

	IEnumerator SplashAnimation ()
	{
		yield return StartCoroutine(FadeInAnimation());
		// The tween is started, not awaited, so this wait lets the fade finish before the
		// animation begins.
		yield return new WaitForSeconds(this.fadeinTime);

		yield return StartCoroutine(PendingAnimationEnd());
	}

	IEnumerator PendingAnimationEnd ()
	{
		if(SplashAnimator != null)
		{
			SplashAnimator.SetBool("IsPlay", true);
		}

		// Only AnimationEnd ends this wait; without that call the end callback never fires.
		while(!IsAnimationEnd)
		{
			yield return 0;
		}
		if(OnActionSplashEnd != null)
		{
			OnActionSplashEnd();
		}
	}

	IEnumerator FadeInAnimation ()
	{
		yield return new WaitForSeconds(this.prevPendingTime);

		TweenAlpha.Begin(this.gameObject, fadeinTime, 1f);
	}

	/// <summary>
	/// Fades to transparent, then holds for the fade plus the follow-up wait before finishing.
	/// </summary>
	IEnumerator FadeOutAnimation ()
	{
		TweenAlpha.Begin(this.gameObject, fadeoutTime, 0f);
		yield return new WaitForSeconds(fadeoutTime + NextPendingTime);
	}

	public void AnimationEnd ()
	{
		IsAnimationEnd = true;
	}
}
