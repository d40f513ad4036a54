/*
 * Checks the game's rules at the manager level: level lookup, collection thresholds, achievement
 * percentages, leaderboard sync, state changes and option flags. Some tests boot the scenes and
 * others use the managers directly. Results are read back through the game service, PlayerPrefs
 * and the framework rather than through the UI.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void GameDataManagerLevelsAndCollectionThresholds()
	{
		GameDataManager data = GameDataManager.Instance;
		// Any level past the defined ones returns the same object as level 2.
		Assert.Same(data.getLevelData(2), data.getLevelData(99));

		// With a stored 1, a round score of 1 and a last score of 1, the goal is item 1 at 2. A
		// last score of 2 no longer counts as reaching it, and neither does an empty round with a
		// last score of 0.
		Main.collectionScore = 1;
		data.AddScorePlayerSetting(1);
		data.setScoreLastScore(1);
		Assert.True(data.isGoalCollection());
		Assert.Equal(1, data.collectionItemKey);
		Assert.Equal(2, data.nowCollectionScore);
		data.setScoreLastScore(2);
		Assert.False(data.isGoalCollection());
		Main.collectionScore = 0;
		data.setScoreLastScore(0);
		Assert.False(data.isGoalCollection());

		// Item 1 opens only once the stored score reaches 2, after the second
		// AddScorePlayerSetting(1); item 2 stays closed.
		Assert.False(data.isCollectionOpen(1));
		data.AddScorePlayerSetting(1);
		Assert.True(data.isCollectionOpen(1));
		Assert.False(data.isCollectionOpen(2));
	}

	[Fact]
	public void AchievementsSendTheirPercentOnlyWhenDue()
	{
		DRADAFEN_AchievementManager achievements = DRADAFEN_AchievementManager.Instance;
		UM_GameServiceManager service = UM_GameServiceManager.Instance;
		// Before the service connects, no progress is recorded. After Connect and a frame, another
		// 15 accumulated points show clean_shot at 50%.
		achievements.IncreaseAchievement(15, ACHIEVEMENT_TYPE.ACCUM_SCORE);
		Assert.Equal(0f, service.GetAchievementProgress("achievement_clean_shot"));

		service.Connect();
		Engine.Frame();
		achievements.IncreaseAchievement(15, ACHIEVEMENT_TYPE.ACCUM_SCORE);
		Assert.Equal(50f, service.GetAchievementProgress("achievement_clean_shot"));
		// A score of 49 leaves recruit_shooter at 0 and 50 gives 100%, while sharpshooter stays at
		// 0.
		achievements.IncreaseAchievement(49, ACHIEVEMENT_TYPE.SCORE);
		Assert.Equal(0f, service.GetAchievementProgress("achievement_recruit_shooter"));
		achievements.IncreaseAchievement(50, ACHIEVEMENT_TYPE.SCORE);
		Assert.Equal(100f, service.GetAchievementProgress("achievement_recruit_shooter"));
		Assert.Equal(0f, service.GetAchievementProgress("achievement_sharpshooter"));
		// A count of 5 on achievement_rich leaves richman at 0, while 7 on perseus shows 10%.
		achievements.IncreaseAccumObject("achievement_rich", 5);
		achievements.IncreaseAccumObject("achievement_perseus", 7);
		Assert.Equal(0f, service.GetAchievementProgress("achievement_richman"));
		Assert.Equal(10f, service.GetAchievementProgress("achievement_perseus"));
	}

	[Fact]
	public void LeaderboardSyncKeepsTheHigherScoreAndSubmitsOnlyAboveTheKnownOne()
	{
		Boot();
		DRADAFEN_LeaderboardManager board = DRADAFEN_LeaderboardManager.Instance;
		Assert.Equal(0, board.GetTopScore(4));

		// The board's 9 is above the stored 0, so the sync copies it into the prefs and the
		// framework. Afterwards only 12 is submitted, as 5 is not above the known 9.
		UM_GameServiceManager.Instance.SubmitScore(UltimateMobileSettings.Instance.Leaderboards[0].id, 9);
		board.SynchronizeHighScore();
		Assert.Equal(9, PlayerPrefs.GetInt(HighScoreKey));
		Assert.Equal(9, Framework.HighScore);

		log.Clear();
		board.SubmitScore(5);
		board.SubmitScore(12);
		Assert.Equal(new[] { "[Leaderboard] submit leaderboard_high_score 12" }, log.FindAll(l => l.Contains("submit")));
	}

	[Fact]
	public void FrameworkStatesContinuesAndCounters()
	{
		Boot();
		log.Clear();
		// Returning to LOGIN after boot logs nothing within 1.5 s.
		Framework.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_LOGIN);
		Engine.Run(1.5f);
		Assert.Empty(log);

		// After InitGame, the first GameOver offers the continue popup and the second goes to the
		// result.
		Framework.InitGame();
		Framework.GameOver();
		Assert.Equal(DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI, UI.uiState);
		Framework.GameOver();
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT, Framework.gameState);

		// SetScore followed by AddScore sums to 14, which shows clean_shot at 40% (to 3 decimals).
		Framework.SetScore(12);
		Framework.AddScore(2);
		Assert.Equal(14, Framework.GameScore);
		Assert.Equal(40f, UM_GameServiceManager.Instance.GetAchievementProgress("achievement_clean_shot"), 3);
	}

	[Fact]
	public void OnlyOneEnablesAnOption()
	{
		// IsOptionEnable is true only for a stored 1; a 2 counts as off.
		PlayerPrefs.SetInt(DRADAFEN_Global.SOUND_ENABLE, 1);
		PlayerPrefs.SetInt(DRADAFEN_Global.RECORD_ENABLE, 2);
		Assert.True(DRADAFEN_Global.IsOptionEnable(DRADAFEN_Global.SOUND_ENABLE));
		Assert.False(DRADAFEN_Global.IsOptionEnable(DRADAFEN_Global.RECORD_ENABLE));
	}

	[Fact]
	public void TheCollectionPopupTimesOutOrFallsBackToNo()
	{
		// Left unanswered, the collection popup closes within 5.1 s and leaves the game in
		// GAME_OVER. With ads not ready, Yes acts as No: the game goes to the result and no ad is
		// shown.
		StartWithIntroGoal();
		UI._collectionPopup.showPopup(1);
		Engine.Run(5.1f);
		Assert.False(UI._collectionPopup.gameObject.activeSelf);
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER, Framework.gameState);

		Framework.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING);
		UI._collectionPopup.showPopup(1);
		Advertisement.ready = false;
		UI._collectionPopup.ClickedYesButton();
		Assert.Equal(DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT, Framework.gameState);
		Assert.DoesNotContain("[UnityAds] show", log);
	}
}
