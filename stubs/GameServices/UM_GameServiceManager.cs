// Stand-in for the mobile game-service plugin: sign-in, leaderboards and achievements, kept locally.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public static Action OnPlayerConnected;
	public static Action OnPlayerDisconnected;
	public static Action<UM_LeaderboardResult> ActionScoresListLoaded = NoScoresListHandler;

	GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
	Dictionary<string, UM_Leaderboard> leaderboards = new Dictionary<string, UM_Leaderboard>();
	Dictionary<string, float> achievements = new Dictionary<string, float>();

	public UM_Player Player { get; private set; }

	public GPConnectionState ConnectionSate
	{
		get { return state; }
	}

	public bool IsConnected
	{
		get { return state == GPConnectionState.STATE_CONNECTED; }
	}

	static void NoScoresListHandler(UM_LeaderboardResult result)
	{
	}

	public Action<UM_LeaderboardResult> getActionScoreListEvent()
	{
		return ActionScoresListLoaded;
	}

	public void Connect()
	{
		if(state != GPConnectionState.STATE_DISCONNECTED)
		{
			return;
		}
		state = GPConnectionState.STATE_CONNECTING;
		Engine.Later(() =>
		{
			if(this && state == GPConnectionState.STATE_CONNECTING)
			{
				state = GPConnectionState.STATE_CONNECTED;
				Player = new UM_Player { PlayerId = "player-1" };
				OnPlayerConnected?.Invoke();
				GooglePlayManager.ActionAchievementsLoaded?.Invoke(new GooglePlayResult { isSuccess = true });
			}
		});
	}

	public void Disconnect()
	{
		bool wasConnected = IsConnected;
		state = GPConnectionState.STATE_DISCONNECTED;
		Player = null;
		if(wasConnected)
		{
			OnPlayerDisconnected?.Invoke();
		}
	}

	UM_Leaderboard GetLeaderboard(string id)
	{
		UM_Leaderboard board;
		if(!leaderboards.TryGetValue(id, out board))
		{
			board = new UM_Leaderboard { id = id };
			leaderboards[id] = board;
		}
		return board;
	}

	/// <summary>
	/// This stub keeps each player's highest score only in memory, while the real plugin submits
	/// scores to the platform's game service.
	/// </summary>
	public void SubmitScore(string id, long score)
	{
		if(Player == null)
		{
			return;
		}
		Debug.Log("[Leaderboard] submit " + id + " " + score);
		UM_Score kept = GetCurrentPlayerScore(id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL);
		if(kept == null)
		{
			kept = new UM_Score { PlayerId = Player.PlayerId };
			GetLeaderboard(id).Scores.Add(kept);
		}
		else if(kept.LongScore >= score)
		{
			return;
		}
		kept.LongScore = score;
		GetLeaderboard(id).Scores.Sort((a, b) => b.LongScore.CompareTo(a.LongScore));
	}

	public UM_Score GetCurrentPlayerScore(string id, GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		if(Player == null)
		{
			return null;
		}
		return GetLeaderboard(id).Scores.Find(s => s.PlayerId == Player.PlayerId);
	}

	public void LoadTopScores(string id, int count, GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		Engine.Later(() =>
		{
			if(this && ActionScoresListLoaded != null)
			{
				List<UM_Score> scores = GetLeaderboard(id).Scores;
				UM_Leaderboard top = new UM_Leaderboard { id = id, Scores = scores.GetRange(0, Math.Min(count, scores.Count)) };
				ActionScoresListLoaded(new UM_LeaderboardResult { IsSucceeded = IsConnected, Leaderboard = top });
			}
		});
	}

	public void ShowLeaderBoardUI(string id)
	{
		Debug.Log("[Leaderboard] " + id + ": " + string.Join(", ", GetLeaderboard(id).Scores.ConvertAll(s => s.PlayerId + " " + s.LongScore)));
	}

	public float GetAchievementProgress(string name)
	{
		float progress;
		achievements.TryGetValue(name, out progress);
		return progress;
	}

	public void IncrementAchievement(string name, float percent)
	{
		// The caller adds the current progress itself on iOS, so there the percent is absolute.
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			percent += GetAchievementProgress(name);
		}
		achievements[name] = Math.Min(percent, 100f);
	}

	public void ShowAchievementsUI()
	{
		foreach(KeyValuePair<string, float> a in achievements)
		{
			Debug.Log("[Achievements] " + a.Key + ": " + a.Value + "%");
		}
	}
}
