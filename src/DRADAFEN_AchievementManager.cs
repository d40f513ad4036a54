/*
 * Keeps a fixed table of achievements and turns game events into progress percentages for the
 * game-service layer. LoadData fills the table once in Awake. IncreaseAchievement and
 * IncreaseAccumObject then scan it on every score or object event and skip the work entirely when
 * the player is not logged in. Each matching entry gets value divided by goal times 100. On
 * iPhone, accumulated kinds first add the progress the service already reports, so each call
 * carries a running total.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRADAFEN_AchievementManager : CSingletonMonobehaviour<DRADAFEN_AchievementManager>
{
	/// <summary>
	/// One table row: the service-side achievement name, the count that equals 100 percent, and the
	/// event kind that feeds it.
	/// </summary>
	private class AchievementInfo
	{
		public string achievement_name;
		public int goal;
		public bool is_incremental_type;
		public ACHIEVEMENT_TYPE achievement_type;

		public AchievementInfo(string achievement_name, int goal, bool is_incremental_type, ACHIEVEMENT_TYPE achievement_type)
		{
			this.achievement_name = achievement_name;
			this.goal = goal;
			this.is_incremental_type = is_incremental_type;
			this.achievement_type = achievement_type;
		}
	}



	//data
	List<AchievementInfo> achievementList;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);	// 장면이 바뀌어도 계속 유지

		achievementList = new List<AchievementInfo>();
		LoadData();

		GooglePlayManager.ActionAchievementsLoaded += OnAchievementLoaded;

	}

	void LoadData()
	{
		// Order does not matter to the scans, but names must match the service's identifiers
		// exactly; IncreaseAccumObject compares against them as object names too.
		achievementList.Add(new AchievementInfo("achievement_recruit_shooter", 50, false, ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_sharpshooter", 100, false, ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_trash_king", 300, false, ACHIEVEMENT_TYPE.SCORE));

		achievementList.Add(new AchievementInfo("achievement_clean_shot", 30, true, ACHIEVEMENT_TYPE.ACCUM_SCORE));
		achievementList.Add(new AchievementInfo("achievement_neat_shot", 90, true, ACHIEVEMENT_TYPE.ACCUM_SCORE));
		achievementList.Add(new AchievementInfo("achievement_tidy_shot", 150, true, ACHIEVEMENT_TYPE.ACCUM_SCORE));

		achievementList.Add(new AchievementInfo("achievement_bottle_collector", 30, true, ACHIEVEMENT_TYPE.ACCUM_OBJECT));
		achievementList.Add(new AchievementInfo("achievement_perseus", 70, true, ACHIEVEMENT_TYPE.ACCUM_OBJECT));
		achievementList.Add(new AchievementInfo("achievement_stop_smoking", 100, true, ACHIEVEMENT_TYPE.ACCUM_OBJECT));

		achievementList.Add(new AchievementInfo("achievement_richman", 50, true, ACHIEVEMENT_TYPE.ACCUM_OBJECT));

		achievementList.Add(new AchievementInfo("achievement_marksman", 1, true, ACHIEVEMENT_TYPE.ACCUM_OBJECT));
	}

	void OnAchievementLoaded(GooglePlayResult result)
	{
		if(result.isSuccess)
		{
		}
	}

	public void IncreaseAchievement(int value, ACHIEVEMENT_TYPE type)
	{
		if(!DRADAFEN_PlatformManager.Instance.IsLogIn())
		{
			return;
		}

		// Every entry of the requested kind is updated, so one score event can advance several
		// achievements at once.
		for(int i = 0, count = achievementList.Count ; i < count ; i++)
		{
			if(achievementList[i].achievement_type != type)
			{
				continue;
			}

			// Example: value 15 against goal 30 gives 50; value 45 gives 150.
			float percent = ((float)value / achievementList[i].goal) * 100;
			
			if(type == ACHIEVEMENT_TYPE.SCORE)
			{
				// Score achievements report only once reached: score 80 skips the 100 and 300
				// entries and sends 160 for the 50 entry.
				if(achievementList[i].goal > value)
					continue;
			}

			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// Only accumulated-score entries are summed on iPhone; score entries send the
				// plain percentage.
				if(type == ACHIEVEMENT_TYPE.ACCUM_SCORE)
				{
					percent += UM_GameServiceManager.Instance.GetAchievementProgress(achievementList[i].achievement_name);
				}
			}

			UM_GameServiceManager.Instance.IncrementAchievement(achievementList[i].achievement_name, percent);
		}
	}

	public void IncreaseAccumObject(string objName, int objectCount)
	{
		if(!DRADAFEN_PlatformManager.Instance.IsLogIn())
		{
			return;
		}

		for(int i = 0 ; i < achievementList.Count ; i++)
		{
			if(achievementList[i].achievement_type != ACHIEVEMENT_TYPE.ACCUM_OBJECT)
			{
				continue;
			}

			// The object name selects exactly the entry with the same name; a name matching no
			// entry changes nothing.
			if(objName.Equals(achievementList[i].achievement_name))
			{
				// Example: 7 objects against goal 70 gives 10, plus existing progress on iPhone.
				float percent = ((float)objectCount / achievementList[i].goal) * 100;
				if(Application.platform == RuntimePlatform.IPhonePlayer)
				{
					percent += UM_GameServiceManager.Instance.GetAchievementProgress(achievementList[i].achievement_name);
				}

				UM_GameServiceManager.Instance.IncrementAchievement(achievementList[i].achievement_name, percent);
			}
		}
	}

	public void ShowAchievement()
	{
		UM_GameServiceManager.Instance.ShowAchievementsUI();
	}
}
