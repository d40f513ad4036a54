/*
 * Runs one paper throw at a time. loadingGameState puts the framework into play and readies a
 * paper. A touch throws it with the arrow's angle and the round's wind, and its goal or miss comes
 * back through startBoxAni or missShotEffectAniStart. _isTouch and _isDone make sure each paper is
 * thrown once and counted once. A plain goal adds score, may raise the level and readies the next
 * paper at once; a clean goal plays extra effects instead. The per-game collection score is saved
 * when the framework reaches the game result.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMainManager : CSingletonMonobehaviour<GameMainManager>
{
	private const string TAG_INTRO_FLAG_KEY = "IntroFlag";

	public enum GameProcess
	{
		TAG_GAMEPROCESS_TOUCH_ARROW,
		TAG_GAMEPROCESS_PAPER_GOAL,
	}

	public enum GameState
	{
		TAG_GAMESTATE_RESTART,
		TAG_GAMESTATE_RECONNECT,
	}

	public ArrowAngle _arrowAngle;
	public GameObject _shotPoint;
	public GameObject _trashBox;
	public GameObject _introObject;
	public GameObject _missEffect;
	public GameObject _cleanEffect;
	public GameObject _goalPointEffect;
	public GameObject _backgroundObject;
	public GameObject _missParticle;
	public Text _debugText;

	public bool isDebugMode;
	public bool _isCleanDebug;
	public bool _isWindDebug;
	public int collectionScore;

	private PaperObject _paper;
	private GameDataManager.ItempData _item;
	private bool _isClean;
	private int _level;
	private int _wind;
	// _isTouch: the ready paper was thrown. _isDone: its goal or miss was counted.
	private bool _isTouch;
	private bool _isDone;

	void Awake()
	{
		// The delegate table is static, so the handler is added here and removed in OnDestroy; a
		// destroyed manager is then not called at game result.
		Dev1Framework.GameStateDelegates[(int)DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT] += onGameResult;
	}

	void OnDestroy()
	{
		Dev1Framework.GameStateDelegates[(int)DRADAFEN_GameState.DRADAFEN_GameState_GAME_RESULT] -= onGameResult;
	}

	void Start()
	{
		GameDataManager.Instance.setBeforeCollectionScore();
	}

	void Update()
	{
		if(isDebugMode)
		{
			_debugText.text = "angle : " + _arrowAngle.nowAngle + " wind : " + _wind;
		}
	}

	private void onGameResult()
	{
		// Saves this game's collected goals, then clears the count for the next game.
		GameDataManager.Instance.AddScorePlayerSetting(collectionScore);
		collectionScore = 0;
		GameDataManager.Instance.setBeforeCollectionScore();
	}

	public void loadingGameState(GameState state)
	{
		// A restart clears the score, the collection count and the level; a reconnect keeps them
		// and only readies a new paper.
		if(state == GameState.TAG_GAMESTATE_RESTART)
		{
			Dev1Framework.Instance.InitGame();
			collectionScore = 0;
			_level = 0;
		}
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_PLAYING);
		readyPaper();
	}

	private void readyPaper()
	{
		GameDataManager data = GameDataManager.Instance;
		GameDataManager.LevelData level = data.getLevelData(_level);
		_arrowAngle.angleSeconds = level.getAngleMoveTime;
		// The swing is symmetric: a max value of 30 gives -30 to 30.
		_arrowAngle.minAngle = -level.getAngleMaxValue;
		_arrowAngle.maxAngle = level.getAngleMaxValue;
		// The integer Random.Range excludes its top, hence the + 1: with a min of -2 and a max of
		// 2, the wind is any of -2 to 2. Wind debug forces 0.
		_wind = _isWindDebug ? 0 : Random.Range(level.windMin, level.windMax + 1);

		int[] keys = data.getItemKeyList();
		int key = keys[Random.Range(0, keys.Length)];
		_item = data.getItemData(key);
		GameObject obj = GamePoolManager.Instance.getPaperObject(key);
		obj.transform.position = _shotPoint.transform.position;
		obj.SetActive(true);
		_paper = obj.GetComponent<PaperObject>();
		_paper.setInit();
		_paper.setTargetObject(_trashBox);
		_paper.gravity = _item.getItemGravity;
		// Clearing both flags lets the new paper be thrown and counted.
		_isTouch = false;
		_isDone = false;

		// Until the first throw stores the intro flag, the arrow is also given this round's wind.
		if(!isInstroFlag())
		{
			_arrowAngle.setIntroWind(_wind);
		}
		// Stopping the arrow's running coroutines first means only the fresh start moves it.
		_arrowAngle.StopAllCoroutines();
		_arrowAngle.startArrow();
	}

	public bool isInstroFlag()
	{
		return CSingleton<DRADAFEN_Prefs>.Instance.GetInt(TAG_INTRO_FLAG_KEY, 0) == 1;
	}

	public void showIntroBG()
	{
		_introObject.SetActive(true);
	}

	public void gameProcessState(GameProcess process, float delay)
	{
		if(process == GameProcess.TAG_GAMEPROCESS_TOUCH_ARROW)
		{
			// Ignored before a paper is ready, and after this paper has been thrown, so repeated
			// taps throw only once.
			if(_paper == null || _isTouch)
			{
				return;
			}
			_isTouch = true;
			_arrowAngle.stopArrow();
			_paper.angle = _arrowAngle.nowAngle;
			_paper.wind = _wind;
			_paper.starThrowPaper();
			if(!isInstroFlag())
			{
				// The intro flag is written only on the first throw ever.
				CSingleton<DRADAFEN_Prefs>.Instance.SetInt(TAG_INTRO_FLAG_KEY, 1);
			}
		}
		else
		{
			Dev1Framework framework = Dev1Framework.Instance;
			framework.AddScore(1);
			collectionScore++;
			framework.AddObject(_item.itemAchiveMent, 1);
			if(_isClean)
			{
				framework.AccumScore(1);
			}
			// Example: if levelStepMax is 9, the goal that brings the score to 10 moves play to
			// the next level.
			if(framework.GameScore > GameDataManager.Instance.getLevelData(_level).levelStepMax)
			{
				_level++;
			}
			readyPaper();
		}
	}

	public void startBoxAni()
	{
		// Only a thrown paper that has not yet been counted gets through; a second goal or miss
		// report for it is dropped.
		if(!_isTouch || _isDone)
		{
			return;
		}
		_isDone = true;
		// _isClean is kept for the goal step, where a clean goal also calls AccumScore.
		_isClean = _paper.isClean;
		playEffect(_trashBox, "isBoxGoalAni");
		playEffect(_goalPointEffect, "isGoalPoint");
		if(_isClean)
		{
			playEffect(_backgroundObject, "isBackFlash");
			playEffect(_cleanEffect, "isClean");
		}
		else
		{
			// A plain goal is counted and the next paper readied at once.
			gameProcessState(GameProcess.TAG_GAMEPROCESS_PAPER_GOAL, 0);
		}
	}

	private void playEffect(GameObject obj, string name)
	{
		// Effects start hidden, so the object is activated before its bool is set.
		obj.SetActive(true);
		obj.GetComponent<Animator>().SetBool(name, true);
	}

	public void missParticle(GameObject paper)
	{
		// Turning it off first makes the reactivation restart it at the paper's position.
		_missParticle.SetActive(false);
		_missParticle.transform.position = paper.transform.position;
		_missParticle.SetActive(true);
	}

	public void missShotEffectAniStart()
	{
		if(!_isTouch || _isDone)
		{
			return;
		}
		_isDone = true;
		playEffect(_missEffect, "isMiss");
	}

	public void gameOver()
	{
		GameDataManager data = GameDataManager.Instance;
		// If the collection goal is reached, the collection score is recorded and the popup opens
		// for the item; otherwise play goes to game over.
		if(data.isGoalCollection())
		{
			data.setScoreLastScore(data.nowCollectionScore);
			DRADAFEN_UIManager.Instance._collectionPopup.showPopup(data.collectionItemKey);
		}
		else
		{
			collectionFail();
		}
	}

	public void collectionFail()
	{
		Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_GAME_OVER);
	}

	public void showCollectionList()
	{
		// A time scale of 0 pauses time-driven play while the list is open; closeCollectionList
		// sets it back to 1.
		Time.timeScale = 0f;
		DRADAFEN_UIManager.Instance.showCollectionList();
	}

	public void closeCollectionList()
	{
		Time.timeScale = 1f;
	}

	public void setTextAngle(bool isActive)
	{
		_debugText.gameObject.SetActive(isActive);
	}
}
