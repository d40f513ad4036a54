/*
 * Keeps the local high score and the online leaderboard in step and caches the global top scores
 * for the UI. SynchronizeHighScore picks the larger of the stored and online scores, writes it
 * back, submits it if local won, and asks for the top 20. OnScoresListLoaded receives that list
 * once, rebuilds TopScoreList and refreshes the title screen. High scores are stored under a key
 * that includes the signed-in player's ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRADAFEN_LeaderboardManager : CSingletonMonobehaviour<DRADAFEN_LeaderboardManager>
{
	public List<long> TopScoreList;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);	// 장면이 바뀌어도 계속 유지

		TopScoreList = new List<long>();
	}

	public void OnScoresListLoaded(UM_LeaderboardResult result)
	{
		// The handler removes itself, so each LoadTopScores request yields one update.
		UM_GameServiceManager.ActionScoresListLoaded -= OnScoresListLoaded;

		DRADAFEN_Global.Log("OnScoresListLoaded");
		if(result.IsSucceeded)
		{
			UM_Leaderboard lb = result.Leaderboard;
			if(lb != null)
			{
				TopScoreList.Clear();

				List<UM_Score> scoreList = lb.GetScoresList(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
				for(int i = 0, count = scoreList.Count ; i < count ; i++)
				{
					//안드로이드에서 하나의 ID만 사용하는 경우 1,2,3등이 갱신되지 않는 문제를 수정
					if(count > 1 && i == 0)
					{
						if(scoreList[i].LongScore > scoreList[i+1].LongScore)
						{
							TopScoreList.Add(scoreList[i].LongScore);
						}
					}
					else
					{
						TopScoreList.Add (scoreList[i].LongScore);
					}
				}

				if(DRADAFEN_UIManager.Instance.uiState == DRADAFEN_UIState.DRADAFEN_UIState_TitleUI)
				{
					DRADAFEN_UIManager.Instance.UpdateUI(DRADAFEN_UIManager.Instance.uiState);
				}
			}
		}

		// Runs on failure too, so the loading screen always closes.
		DRADAFEN_UIManager.Instance.showLoadingUI(false);
	}

	/// <summary>
	/// Rank is 1-based; when fewer scores are cached than the rank asks for, 0 is returned, e.g.
	/// rank 3 with two cached scores.
	/// </summary>
	public long GetTopScore(int rank)
	{
		long score = 0;
		if(TopScoreList.Count >= rank)
		{
			score = TopScoreList[rank - 1];
		}

		return score;
	}

	public void SynchronizeHighScore()
	{
		int local_score = CSingleton<DRADAFEN_Prefs>.Instance.GetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey());
		long leaderboard_score = 0;
		string leaderboard_id = UltimateMobileSettings.Instance.Leaderboards[0].id;

		if(DRADAFEN_PlatformManager.Instance.IsLogIn())
		{
			if(UM_GameServiceManager.Instance.GetCurrentPlayerScore(leaderboard_id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL) != null)
			{
				leaderboard_score = UM_GameServiceManager.Instance.GetCurrentPlayerScore(leaderboard_id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
			}

			DRADAFEN_Global.Log("SynchronizeHighScore() : Local:" + local_score + ", leaderboard:" + leaderboard_score);
			// Example: local 120, online 90 keeps 120 and submits it; online 150 overwrites the
			// local value with 150.
			if(leaderboard_score > local_score)
			{
				CSingleton<DRADAFEN_Prefs>.Instance.SetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey(), (int)leaderboard_score);
				Dev1Framework.Instance.HighScore = (int)leaderboard_score;
			}
			else
			{
				CSingleton<DRADAFEN_Prefs>.Instance.SetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey(), local_score);
				SubmitScore(local_score);
				Dev1Framework.Instance.HighScore = local_score;
			}

			// Together with the self-removal in OnScoresListLoaded, this keeps the handler from
			// being added twice.
			if(UM_GameServiceManager.Instance.getActionScoreListEvent().Target == null)
			{
				UM_GameServiceManager.ActionScoresListLoaded += OnScoresListLoaded;
			}
			UM_GameServiceManager.Instance.LoadTopScores(UltimateMobileSettings.Instance.Leaderboards[0].id, 20, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
		}
		else
		{
			CSingleton<DRADAFEN_Prefs>.Instance.SetInt(DRADAFEN_LeaderboardManager.Instance.GetHighScoreKey(), local_score);
			Dev1Framework.Instance.HighScore = local_score;
		}

		if(DRADAFEN_UIManager.Instance.uiState == DRADAFEN_UIState.DRADAFEN_UIState_TitleUI)
		{
			DRADAFEN_UIManager.Instance.UpdateUI(DRADAFEN_UIManager.Instance.uiState);
		}
	}

	public void ShowLeaderBoard()
	{
		UM_GameServiceManager.Instance.ShowLeaderBoardUI(UltimateMobileSettings.Instance.Leaderboards[0].id);
	}

	public void SubmitScore(int score)
	{
		if(!DRADAFEN_PlatformManager.Instance.IsLogIn())
		{
			return;
		}

		long leaderboard_score = 0;
		string leaderboard_id = UltimateMobileSettings.Instance.Leaderboards[0].id;

		// Compares against the friends collection score; submits only if the new score is strictly
		// higher, e.g. 90 online and 120 new submits 120.
		if(UM_GameServiceManager.Instance.GetCurrentPlayerScore(leaderboard_id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) != null)
		{
			leaderboard_score = UM_GameServiceManager.Instance.GetCurrentPlayerScore(leaderboard_id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS).LongScore;
		}

		if(leaderboard_score < score)
		{
			UM_GameServiceManager.Instance.SubmitScore(leaderboard_id, score);
		}
	}

	/// <summary>
	/// Without a player object the key is just the base name, so offline scores share one key
	/// separate from each account's.
	/// </summary>
	public string GetHighScoreKey()
	{
		string user_id = string.Empty;
		if(UM_GameServiceManager.Instance.Player != null)
		{
			user_id = UM_GameServiceManager.Instance.Player.PlayerId;
		}
		return DRADAFEN_Global.HIGHSCORE + user_id;
	}
}
