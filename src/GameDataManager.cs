/*
 * Loads game balancing data from a JSON text resource into a level table and an item table, once,
 * on first access to the singleton, and tracks progress on collection items. Level records keep
 * their order from the file, and item records are keyed by item id. Collection scores are kept in
 * DRADAFEN_Prefs under two keys: a running total and a last recorded score. The unlock checks
 * compare each item's threshold against these values. Many int fields here are stored through
 * DRADAFEN_XORValue's IntToXor and read back through XorToInt, so code must use the properties and
 * not the raw fields.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;


public class GameDataManager {

	public const string _itemObjectFirstName = "item_object_";
	private const string _balancingJsonFileName = "GameBalancingData/GameBalancing"; //JSON
	public const string _itemPrefabFileName = "Prefabs/ShootObjects/item_object_";

	private const string TAG_COLLECTION_SCORE_KEY = "CollectionKey"; //수집아이템의 수집점수
	private const string TAG_COLLECTION_SCORE_LAST_KEY = "LastCollectionScore"; //수집아이템의 마지막 수집점수 (메인용)

	// ------------------------------------------------------
	// --json data parsing
	// ------------------------------------------------------
	LevelData[] _levelDataList;
	/// <summary>
	/// Keyed by each item's itemId and filled only by parsingBalancing.
	/// </summary>
	Dictionary<int,ItempData> _itemList;

	// ------------------------------------------------------
	// --item
	// ------------------------------------------------------
	private int _nowCollectionScore;
	private int _nextCollectionScore;
	/// <summary>
	/// Snapshot taken by setBeforeCollectionScore and read by isMainCollectionOpen.
	/// </summary>
	private int _beforeCollectionScore;

	/// <summary>
	/// Set by isGoalCollection to the key of the matched item.
	/// </summary>
	private int _collectionItemKey;

	// ------------------------------------------------------
	// --property
	// ------------------------------------------------------
	public int nowCollectionScore
	{
		// The field holds IntToXor's result and the getter returns XorToInt of it, so writes must
		// go through the setter to read back consistently.
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_nowCollectionScore); }
		set { _nowCollectionScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int nextCollectionScore
	{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_nextCollectionScore); }
		set { _nextCollectionScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int beforeCollectionScore
	{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_beforeCollectionScore); }
		set { _beforeCollectionScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}
	public int collectionItemKey
	{
		get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_collectionItemKey); }
		set { _collectionItemKey = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
	}

	// ------------------------------------------------------
	// --singleton
	// ------------------------------------------------------
	private static GameDataManager _instance = null;
	private GameDataManager ()
	{
		// Parsing runs once, inside the constructor, so both tables are filled by the time
		// Instance first returns.
		parsingBalancing();
	}
	public static GameDataManager Instance
	{
		get
		{
			if( _instance == null )
			{
				_instance = new GameDataManager();
			}
			return _instance;
		}
	}

	// ------------------------------------------------------
	// --parsing
	// ------------------------------------------------------
	void parsingBalancing()
	{
		// The path is relative to a Resources folder and has no file extension; if the asset is
		// missing, both tables stay null.
		TextAsset jsonTextFile = (TextAsset)Resources.Load( _balancingJsonFileName );

		if(jsonTextFile != null) 
		{
			string jsonText = jsonTextFile.ToString();
			if (jsonText != null) 
			{
				var jsonData = JsonMapper.ToObject(jsonText);
				var balanceData = jsonData["balancing_data"];


				// ------------------------------------------------------
				// --levelData
				// ------------------------------------------------------
				var levelDataData = balanceData["LevelData"];
				_levelDataList = new LevelData[ levelDataData.Count ];

				for (int i=0; i < levelDataData.Count; ++i)
				{
					// Each element is written back to JSON text and then mapped onto the typed
					// class, so LitJson fills the public fields and property setters by matching
					// names.
					string levelJsonData = JsonMapper.ToJson( levelDataData[i] );
					_levelDataList[i] = JsonMapper.ToObject<LevelData>(levelJsonData);
				}

				// ------------------------------------------------------
				// --itemData
				// ------------------------------------------------------
				var itemData = balanceData["ItemData"];
				_itemList = new Dictionary<int, ItempData>();

				for (int i=0; i < itemData.Count; ++i)
				{
					string itemJsonData = JsonMapper.ToJson( itemData[i] );
					ItempData item = JsonMapper.ToObject<ItempData>(itemJsonData);
					// Dictionary.Add throws on a duplicate key, so every itemId in ItemData must
					// be unique.
					_itemList.Add( item.itemId, item );
				}
			}
		}
	}


	//--------------------
	//-함수
	//--------------------
	//LEVEL
	public LevelData getLevelData( int idx )
	{
		// Any index at or past the end is clamped to the last entry: with 10 levels, idx 12
		// returns entry 9.
		if( _levelDataList.Length <= idx )
		{
			// 레벨의 마지막 데이터를 사용하게 한다 
			return _levelDataList[ _levelDataList.Length-1 ];
		}

		// 리턴
		return _levelDataList[ idx ];
	}

	//ITEM
	public Dictionary<int,ItempData> getItemData()
	{
		return _itemList;
	}
	public ItempData getItemData( int key )
	{
		// The dictionary indexer throws KeyNotFoundException for an unknown key.
		return _itemList[key];
	}
	public int[] getItemKeyList()
	{
		// Keys come out in the dictionary's enumeration order.
		int[] keyList = new int[_itemList.Count];
		int cntIdx = 0;

		foreach (KeyValuePair<int, ItempData> item in _itemList)
		{
			keyList[cntIdx] = item.Key;
			++cntIdx;
		}
		
		return keyList;
	}

	// ------------------------------------------------------
	// --수집 아이템 시스템
	// ------------------------------------------------------
	// 수집 성공여부를 반환한다 
	public bool isGoalCollection()
	{
		// Adds the stored total to the current run's score from GameMainManager; this method does
		// not save the sum.
		int nowScore = this.getCollectionScore() + GameMainManager.Instance.collectionScore;
		int lastScore = this.getScoreLastScore();
		bool isGoal = false;

		foreach (KeyValuePair<int, ItempData> item in _itemList)
		{
			// An item counts only when the combined score reaches its threshold and the last
			// recorded score was below it. For example, stored 80 plus run 30 gives 110 with a
			// last score of 90, so an item needing 100 matches but one needing 50 does not. If
			// several items match, the fields keep the last one the loop visits.
			if( nowScore >= item.Value.collectionScore &&
			    lastScore < item.Value.collectionScore)
			{
				//업적달성!
				this.nowCollectionScore = nowScore;
				this.nextCollectionScore = item.Value.collectionScore;
				this.collectionItemKey = item.Key;
				isGoal = true;
			}
		}

		return isGoal;
	}

	public void setBeforeCollectionScore()
	{
		// Copies the saved total so that isMainCollectionOpen compares against this snapshot
		// instead of the live total.
		this.beforeCollectionScore = this.getCollectionScore();
	}

	//득점이 만족되어 있는 수집아이템을 반환한다.
	public List<int> getCollectionItemList()
	{
		List<int> returnItemList = new List<int>();
		int nowScore = this.getCollectionScore();

		foreach (KeyValuePair<int, ItempData> item in _itemList)
		{
			// The threshold is inclusive: a score equal to collectionScore counts as reached.
			if( nowScore >= item.Value.collectionScore)
			{
				returnItemList.Add( item.Key );
			}
		}
		return returnItemList;
	}
	//(수집아이템 콜랙션 팝업용-스코어 확장아이템)
	public bool isCollectionOpen(int key)
	{
		ItempData nowItemData = this.getItemData(key);
		
		// Uses only the saved total; unlike isGoalCollection, it leaves out the current run's
		// score.
		if( nowItemData.collectionScore <= this.getCollectionScore() )
		{
			return true;
		}
		
		return false;
	}

	// 메인 화면에서 오픈한 수집 아이템을 반환한다 
	public bool isMainCollectionOpen(int key)
	{
		ItempData nowItemData = this.getItemData(key);
		
		// Compares against the snapshot from setBeforeCollectionScore, so items unlocked after
		// that snapshot still read as closed here.
		if( nowItemData.collectionScore <= this.beforeCollectionScore )
		{
			return true;
		}
		
		return false;
	}

	// 유저 정보 저장하기(TAG_COLLECTION_SCORE_KEY)
	public void AddScorePlayerSetting( int score )
	{
		// Reads the saved total, adds to it and writes it back; there is no upper bound, and in
		// C#'s default unchecked context an int overflow wraps.
		int nScore = getCollectionScore();
		nScore = nScore + score;
		CSingleton<DRADAFEN_Prefs>.Instance.SetInt(TAG_COLLECTION_SCORE_KEY, nScore);
	}
	public void setScorePlayerSetting(  int score )
	{
		CSingleton<DRADAFEN_Prefs>.Instance.SetInt(TAG_COLLECTION_SCORE_KEY, score);
	}
	public int getCollectionScore()
	{
		// Passes 0 as the default value for the collection score key.
		return CSingleton<DRADAFEN_Prefs>.Instance.GetInt(TAG_COLLECTION_SCORE_KEY, 0);
	}
	// 수집스코어의 마지막 데이터를 저장/반환한다 
	public void setScoreLastScore( int score )
	{
		CSingleton<DRADAFEN_Prefs>.Instance.SetInt(TAG_COLLECTION_SCORE_LAST_KEY, score);
	}
	public int getScoreLastScore()
	{
		return CSingleton<DRADAFEN_Prefs>.Instance.GetInt(TAG_COLLECTION_SCORE_LAST_KEY, 0);
	}
	
	// ------------------------------------------------------
	// --json data class
	// ------------------------------------------------------
	// JSON-레벨 데이터
	public class LevelData
	{
		/// <summary>
		/// These are public doubles so LitJson can fill them; the float properties below narrow
		/// them for Unity use.
		/// </summary>
		public double angleMoveTime = 0.0;
		public double shootTime = 0.0;
		public double angleMaxValue = 0.0;
		
		/// <summary>
		/// Set only through the properties below, which LitJson calls by name during mapping.
		/// </summary>
		int _levelStepMin = 0;
		int _levelStepMax = 0;
		int _levelIndex = 0;
		int _windMin = 0;
		int _windMax = 0;
		
		public LevelData(){}
		
		public float getAngleMoveTime{
			get { return (float)angleMoveTime; }
		}
		public float getShootTime{
			get { return (float)shootTime; }
		}
		public float getAngleMaxValue{
			get { return (float)angleMaxValue; }
		}
		
		public int levelStepMin{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_levelStepMin); }
			set { _levelStepMin = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
		public int levelStepMax{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_levelStepMax); }
			set { _levelStepMax = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
		public int levelIndex{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_levelIndex); }
			set { _levelIndex = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
		public int windMin{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_windMin); }
			set { _windMin = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
		public int windMax{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_windMax); }
			set { _windMax = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
	}
	
	// JSON-아이템 데이터
	public class ItempData
	{
		int _itemId;
		/// <summary>
		/// Filled by LitJson as a double and exposed as a float through getItemGravity.
		/// </summary>
		public double itemGravity = 0.0;
		int _collectionScore = 0;
		
		
		public ItempData(){}
		
		public int itemId{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_itemId); }
			set { _itemId = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
		public float getItemGravity{
			get { return (float)itemGravity; }
		}
		/// <summary>
		/// Plain auto-properties; unlike the int properties, their values are stored as given.
		/// </summary>
		public string itemAchiveMent { get; set; }
		public string itemName { get; set; }
		public int collectionScore{
			get { return CSingleton<DRADAFEN_XORValue>.Instance.XorToInt(_collectionScore); }
			set { _collectionScore = CSingleton<DRADAFEN_XORValue>.Instance.IntToXor(value); }
		}
	}
}
