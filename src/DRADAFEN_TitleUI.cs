/*
 * Runs the title screen. UpdateUI fills the high score and one label per rank from the leaderboard
 * manager. Start resets the game and begins play through the main manager. The guide popup opens
 * by button and closes by button or by the back key.
 */
using UnityEngine;

public class DRADAFEN_TitleUI : MonoBehaviour
{
	public UILabel HighScoreLabel;
	public UILabel[] TopScoreLabels;		// 1,2,3등
	public GameObject GameGuidePopup;

	void Update()
	{
		// Closed after every Update of this frame, so the platform manager still sees the popup
		// open and does not take the back key as well.
		if(IsOpenedGameGuidePopup() && Input.GetKeyUp(KeyCode.Escape))
		{
			Invoke("ClickedGuideCloseButton", 0f);
		}
	}

	public void UpdateUI()
	{
		HighScoreLabel.text = Dev1Framework.Instance.HighScore.ToString();
		// Label i shows rank i + 1, so three labels ask for ranks 1 to 3.
		for(int i = 0; i < TopScoreLabels.Length; i++)
		{
			TopScoreLabels[i].text = DRADAFEN_LeaderboardManager.Instance.GetTopScore(i + 1).ToString();
		}
	}

	public bool IsOpenedGameGuidePopup()
	{
		// A null popup counts as closed.
		return GameGuidePopup != null && GameGuidePopup.activeInHierarchy;
	}

	public bool IsOpenedCollectionPopup()
	{
		CollectionListView listView = DRADAFEN_UIManager.Instance._collectionListView;
		return listView != null && listView.gameObject.activeInHierarchy;
	}

	public void ClickedStartButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");
		GameMainManager.Instance.loadingGameState(GameMainManager.GameState.TAG_GAMESTATE_RESTART);
	}

	public void ClickedGuideOpenButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");
		GameGuidePopup.SetActive(true);
	}

	public void ClickedGuideCloseButton()
	{
		DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");
		GameGuidePopup.SetActive(false);
	}
}
