/*
 * Runs the continue popup. showProgress starts a countdown that drains the slider from 1 to 0 over
 * CloseWaitTime seconds, then answers No. Yes shows an ad when one is ready and leaves the outcome
 * to the ads manager. Otherwise, and on No or timeout, the popup hides and the framework moves to
 * the game result.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_IngamePopupUI : MonoBehaviour
{
	public UISlider ProgressBar;
	public UILabel ScoreLabel;
	public float CloseWaitTime = 5f;

	private bool mIsTimeOver;

	public void showProgress()
	{
		// The earlier countdown is stopped first, so reopening the popup starts again from full.
		StopAllCoroutines();
		mIsTimeOver = true;
		StartCoroutine(StartTimeOver());
	}

	//타임오버까지 카운트
	private IEnumerator StartTimeOver()
	{
		float startTime = Time.time;

		while(mIsTimeOver)
		{
			// Example: with CloseWaitTime 5 and 2 seconds gone, 3 remain and the bar shows 0.6.
			float moveTime = CloseWaitTime - (Time.time - startTime);
			ProgressBar.value = moveTime / CloseWaitTime;

			if(moveTime <= 0)
			{
				// Answering No clears mIsTimeOver, so the loop ends after this pass.
				ClickedNoButton();
			}

			yield return new WaitForFixedUpdate();
		}
	}

	public void UpdateUI()
	{
		ScoreLabel.text = Dev1Framework.Instance.GameScore.ToString();
	}

	public void ClickedYesButton()
	{
		mIsTimeOver = false;

		if(DRADAFEN_UnityAdsManager.isInitialized && DRADAFEN_UnityAdsManager.IsReady())
		{
			DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

			gameObject.SetActive(false);

			// The flag stays down, so a failed or skipped ad leads to the result.
			DRADAFEN_UnityAdsManager._isCollectionFlag = false;
			DRADAFEN_UnityAdsManager.ShowAd();
		}
		else
		{
			ClickedNoButton();
		}
	}

	public void ClickedNoButton()
	{
		mIsTimeOver = false;

		DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

		gameObject.SetActive(false);
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT);
	}
}
