/*
 * Builds both scenes in code. Register gives the engine one builder per scene index, and each
 * builder creates GameObjects, adds components and fills their public fields as a scene file
 * would. BuildBoot makes the framework, the UI tree, the splash prefab and the managers. BuildMain
 * first registers one paper prefab per item key as an asset, then makes the main manager with its
 * effects, target zone, floor and debug buttons. Objects that are shown later start inactive
 * through Hidden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// What the two scenes hold, built in code as their serialized fields would be.
public static class Scenes
{
	public static void Register()
	{
		// Scene 0 is the one Program loads first.
		Engine.AddScene(0, BuildBoot);
		Engine.AddScene(1, BuildMain);
	}

	public static void BuildBoot()
	{
		Dev1Framework framework = Add<Dev1Framework>("Dev1Framework");
		// The framework starts in the INIT state with on-screen logging off.
		framework.gameState = DRADAFEN_GameState.DRADAFEN_GameState_INIT;
		framework.IsShowLogMessage = true;
		framework.IsShowScreenLogMessage = false;
		// The Play Store link opened by the social sharing proxy uses this package name.
		framework.GamePackageName = "local.paperbin";
		// CheckInitialize picks the iOS id on iPhone and this Android id on every other platform,
		// and passes the test mode flag on.
		framework.UnityAdsAndroidID = "1000001";
		framework.UnityAdsIOSID = "1000002";
		framework.UnityAdsTestMode = true;

		DRADAFEN_UIManager ui = Add<DRADAFEN_UIManager>("UIRoot");
		ui.Background = Child<UISprite>(ui, "Background").gameObject;
		ui.TitleUI = Child<DRADAFEN_TitleUI>(ui, "TitleUI");
		ui.TitleUI.HighScoreLabel = Child<UILabel>(ui.TitleUI, "HighScore");
		// There are three labels, and TitleUI.UpdateUI fills them with ranks 1, 2 and 3.
		ui.TitleUI.TopScoreLabels = new[] { Child<UILabel>(ui.TitleUI, "Top1"), Child<UILabel>(ui.TitleUI, "Top2"), Child<UILabel>(ui.TitleUI, "Top3") };
		// The guide popup starts hidden, and TitleUI counts it as open only while it is active in
		// the hierarchy.
		ui.TitleUI.GameGuidePopup = Hidden(Child<UILabel>(ui.TitleUI, "GameGuidePopup", "Aim against the wind, tap to throw."));
		ui.IngameUI = Child<DRADAFEN_IngameUI>(ui, "IngameUI");
		ui.IngameUI.ScoreLabel = Child<UILabel>(ui.IngameUI, "Score");
		ui.IngamePopupUI = Child<DRADAFEN_IngamePopupUI>(ui, "IngamePopupUI");
		ui.IngamePopupUI.ProgressBar = Child<UISlider>(ui.IngamePopupUI, "Progress");
		ui.IngamePopupUI.ScoreLabel = Child<UILabel>(ui.IngamePopupUI, "Score");
		ui.GameResultUI = Child<DRADAFEN_GameResultUI>(ui, "GameResultUI");
		ui.GameResultUI.ScoreLabel = Child<UILabel>(ui.GameResultUI, "Score");
		ui.GameResultUI.HighScoreLabel = Child<UILabel>(ui.GameResultUI, "HighScore");
		ui.DebugUI = Child<DRADAFEN_DebugUI>(ui, "DebugUI");
		ui.DebugUI.LogLabel = Child<UILabel>(ui.DebugUI, "Log");
		ui._collectionPopup = Child<CollectionPopup>(ui, "CollectionPopup");
		ui._collectionPopup._collectionItem = Child<UITexture>(ui._collectionPopup, "Item");
		ui._collectionPopup._progressBar = Child<UISlider>(ui._collectionPopup, "Progress");
		// The popup is hidden after its children are attached, so they are inactive in the
		// hierarchy with it.
		Hidden(ui._collectionPopup);
		ui._loadingUI = Hidden(Child<UILabel>(ui, "Loading", "Loading..."));

		CollectionListView list = Child<CollectionListView>(ui, "CollectionListView");
		// This is the row template for the collection list: a sprite 100 high with image, name and
		// content children.
		GameObject row = Engine.Prefab("CollectionItem");
		row.AddComponent<UISprite>().height = 100;
		Child<UITexture>(row, "ItemImage");
		Child<UILabel>(row, "ItemName");
		Child<UILabel>(row, "ItemContent");
		list._itemObject = row;
		list._scrollview = Child<UIScrollView>(list, "ScrollView");
		// An NGUI scroll view scrolls through the UIPanel on its own object, so one is added here.
		list._scrollview.gameObject.AddComponent<UIPanel>();
		list._gridObject = Child<UIGrid>(list._scrollview, "Grid").gameObject;
		list._totalScore = Child<UILabel>(list, "TotalScore");
		ui._collectionListView = list;
		Hidden(list);

		Add<DRADAFEN_PlatformManager>("PlatformManager");
		GameObject splash = Engine.Prefab("SplashCI");
		splash.AddComponent<UI2DSprite>();
		// As with Effect, the clip is keyed by its bool name, runs for 1 second and names
		// AnimationEnd as its end event.
		splash.AddComponent<Animator>().AddClip("IsPlay", 1f, "AnimationEnd");
		splash.AddComponent<DRADAFEN_SplashAnmation>();
		Add<DRADAFEN_SplashManager>("SplashManager").PridavelCIPrefab = splash;
		Add<DRADAFEN_AdmobManager>("AdmobManager");
		Add<DRADAFEN_LeaderboardManager>("LeaderboardManager");
		Add<DRADAFEN_AchievementManager>("AchievementManager");
		Add<DRADAFEN_SoundManager>("SoundManager");
	}

	public static void BuildMain()
	{
		// Needs GameDataManager's item keys when scene 1 is built. Each prefab is named with the
		// item object prefix and stored under the prefab file name plus key, which is the path
		// GamePoolManager later loads and the name it matches when reusing papers.
		foreach(int key in GameDataManager.Instance.getItemKeyList())
		{
			GameObject paper = Engine.Prefab(GameDataManager._itemObjectFirstName + key);
			paper.tag = "Paper";
			paper.AddComponent<PaperObject>();
			paper.AddComponent<Rigidbody>();
			paper.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
			Engine.AddAsset(GameDataManager._itemPrefabFileName + key, paper);
		}
		Add<GamePoolManager>("GamePoolManager");

		GameMainManager main = Add<GameMainManager>("GameMainManager");
		main._arrowAngle = Add<ArrowAngle>("Arrow");
		main._shotPoint = Add<GameEffectAniCallback>("ShotPoint").gameObject;
		main._introObject = Hidden(Add<GameEffectAniCallback>("Intro"));
		main._missEffect = Effect("MissEffect", "isMiss", 0.5f, "missShotFinish");
		main._cleanEffect = Effect("CleanEffect", "isClean", 0.5f, "cleanShotFinish");
		main._goalPointEffect = Effect("GoalPoint", "isGoalPoint", 0.5f, "goalPointAniFinish");
		main._trashBox = Effect("TrashBox", "isBoxGoalAni", 0.5f, "trashAniFinish");
		// Unlike the other effects, the trash box stays active. Every paper is aimed at it, and
		// its trigger spans x from -0.6 to 0.6 and z from 4 to 5 around its position.
		main._trashBox.SetActive(true);
		main._trashBox.tag = "SuccessZone";
		main._trashBox.transform.position = new Vector3(0, 0, 4);
		main._trashBox.AddComponent<PaperTargetZone>();
		BoxCollider zone = main._trashBox.AddComponent<BoxCollider>();
		zone.isTrigger = true;
		zone.center = new Vector3(0, 0, 0.5f);
		zone.size = new Vector3(1.2f, 1f, 1f);
		// A box 1 high centred at y -1 puts the floor's top surface at y -0.5.
		GameObject floor = new GameObject("Floor") { tag = "Floor" };
		floor.transform.position = new Vector3(0, -1, 0);
		floor.AddComponent<BoxCollider>().size = new Vector3(40, 1, 40);
		main._backgroundObject = Add<Background>("Background").gameObject;
		main._backgroundObject.AddComponent<Animator>().AddClip("isBackFlash", 0.3f, "finishBackFlashAni");
		ParticleSortingOrder missParticle = Add<ParticleSortingOrder>("MissParticle");
		missParticle.m_ArrParticleRender = new[] { missParticle.gameObject.AddComponent<ParticleRenderer>() };
		// Stored inactive; GameMainManager.missParticle moves it and turns it on.
		main._missParticle = Hidden(missParticle);
		main._debugText = Add<Text>("DebugText");
		Hidden(main._debugText);

		DebugButton("DebugButton", "angle");
		DebugButton("CleanDebugButton", "clean");
		GameObject image = new GameObject("Image");
		// Only the wind button gets an inactive Image child.
		image.transform.parent = DebugButton("WindDebugButton", "no wind").transform;
		image.SetActive(false);
		Add<GameEffectAniCallback>("CollectionButton");
		Add<GameOverButtonTest>("GameOverButtonTest");
		Add<WYAndroidNative>("WYAndroidNative");
		Add<AudioListener>("AudioListener");
	}

	/// <summary>
	/// Each call makes a new root GameObject with the given name and one T on it.
	/// </summary>
	static T Add<T>(string name) where T : Component, new()
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// The parent may be a GameObject or a Component; anything else fails the cast and throws. A
	/// label always gets text, using an empty string when none is given.
	/// </summary>
	static T Child<T>(object parent, string name, string text = null) where T : Component, new()
	{
		T c = Add<T>(name);
		c.transform.parent = parent is GameObject go ? go.transform : ((Component)parent).transform;
		if(c is UILabel label) label.text = text ?? "";
		return c;
	}

	/// <summary>
	/// Returns the GameObject so the result can go straight into GameObject fields.
	/// </summary>
	static GameObject Hidden(Component c)
	{
		c.gameObject.SetActive(false);
		return c.gameObject;
	}

	/// <summary>
	/// Creates a hidden animated effect whose clip is keyed by boolName, lasts length seconds and
	/// names endEvent.
	/// </summary>
	static GameObject Effect(string name, string boolName, float length, string endEvent)
	{
		GameObject go = Hidden(Add<GameEffectAniCallback>(name));
		go.AddComponent<Animator>().AddClip(boolName, length, endEvent);
		return go;
	}

	/// <summary>
	/// Gives the button a hidden debugText child reading the label plus on, and a visible
	/// defaultText child reading the label plus off.
	/// </summary>
	static Component DebugButton(string name, string label)
	{
		GameEffectAniCallback button = Add<GameEffectAniCallback>(name);
		Hidden(Child<Text>(button, "debugText")).GetComponent<Text>().text = label + " on";
		Child<Text>(button, "defaultText").text = label + " off";
		return button;
	}
}
