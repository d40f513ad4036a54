using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine and plugin state, builds the host's scenes and steps frames.
public abstract class GameTest
{
	protected readonly List<string> log = new List<string>();

	protected GameTest()
	{
		Engine.Reset();
		// Handlers of the objects that the reset destroyed leave the static events.
		foreach(FieldInfo f in typeof(Dev1Framework).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral && !f.IsInitOnly))
		{
			object value = f.GetValue(null);
			if(value is Delegate d) f.SetValue(null, Prune(d));
			if(value is Delegate[] all) for(int i = 0; i < all.Length; i++) all[i] = Prune(all[i]);
		}
		MobileNativeDialog.Current = null;
		Advertisement.result = ShowResult.Finished;
		Advertisement.ready = true;
		Engine.Print = log.Add;
		Scenes.Register();
	}

	static Delegate Prune(Delegate d)
	{
		return d == null ? null : Delegate.Combine(d.GetInvocationList().Where(h => !(h.Target is UnityEngine.Object)).ToArray());
	}

	protected static Dev1Framework Framework => Dev1Framework.Instance;
	protected static DRADAFEN_UIManager UI => DRADAFEN_UIManager.Instance;
	protected static GameMainManager Main => GameMainManager.Instance;

	// Splash, scene load and sign-in, up to the title.
	protected static void Boot()
	{
		Engine.LoadScene(0);
		Engine.Run(5);
	}

	// The title's start button, then the first game's guided intro throw, a goal.
	protected static void StartWithIntroGoal(bool windOff = false)
	{
		Boot();
		if(windOff) GameObject.Find("WindDebugButton").SendMessage("isWindDebug");
		UI.TitleUI.ClickedStartButton();
		RunUntil(() => Main._introObject.activeSelf);
		Main._introObject.SendMessage("introClick");
		Engine.Run(2);
	}

	// A tap while the arrow points far off: the paper misses and the miss effect ends the throw.
	protected static void Miss()
	{
		Engine.Frame();
		RunUntil(() => Math.Abs(Main._arrowAngle.nowAngle) >= 20);
		Main._shotPoint.SendMessage("shotPointClick");
		Engine.Run(2.5f);
	}

	// With the wind off, a tap when the arrow points straight ahead scores.
	protected static void AimedGoal()
	{
		Engine.Frame();
		RunUntil(() => Main._arrowAngle.nowAngle == 0);
		Main._shotPoint.SendMessage("shotPointClick");
		Engine.Run(2.5f);
	}

	protected static void RunUntil(Func<bool> done, float seconds = 10)
	{
		for(int i = 0; !done(); i++)
		{
			Assert.True(i < seconds * 60, "timed out");
			Engine.Frame();
		}
	}

	protected static string HighScoreKey => DRADAFEN_Global.HIGHSCORE + "player-1";

	protected static long LeaderboardScore => UM_GameServiceManager.Instance.GetCurrentPlayerScore(UltimateMobileSettings.Instance.Leaderboards[0].id, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL)?.LongScore ?? 0;
}
