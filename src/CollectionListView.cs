/*
 * Builds and refreshes a scrollable grid of collection items, showing each item's thumbnail when
 * it is unlocked, or a lock image with its unlock score. On its first call, setItemCollection
 * creates one row per entry of the game data's item dictionary and caches each row's texture and
 * label components; later calls only rewrite those cached widgets. The close button and the Escape
 * key both play a sound, wait out its length, hide the view and then notify the main manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//-------------------------------------------
// CollectionListView class                 
//-------------------------------------------
public class CollectionListView : CSingletonMonobehaviour<CollectionListView>
{
	const string TAG_ITEM_COLLECTION_PATH = "Textures/CollectionItems/item_thumbnail_";
	const string TAG_ITEM_COLLECTION_PATH_LOCK = "Textures/CollectionItems/item_thumbnail_lock";

	/// <summary>
	/// Fetched only on the first setItemCollection call, and iterated in the same order on later
	/// calls, so each entry lines up with _itemInfoList by index.
	/// </summary>
	Dictionary<int, GameDataManager.ItempData> _itemList;

	public GameObject 	_itemObject;
	public GameObject		_gridObject;
	public UIScrollView		_scrollview;
	public UILabel			_totalScore;
	/// <summary>
	/// False until the first setItemCollection call completes; it guards row creation so that
	/// repeated calls reuse the existing rows instead of adding more children to the grid.
	/// </summary>
	bool isSetting;

	struct ItemInfoList
	{
		public	UITexture _itemImg;
		public	UILabel _itemContent;
		public	UILabel _itemName;
	}
	ItemInfoList[] _itemInfoList;

	/// <summary>
	/// Height of the item background sprite, used to lift any image that is taller than the
	/// background.
	/// </summary>
	int _itemBackHeight;

	void Awake()
	{
		isSetting = false;
		DontDestroyOnLoad(gameObject);
		_itemBackHeight = _itemObject.GetComponent<UISprite>().height;
	}

	void Start () 
	{
	}

	public void setItemCollection(bool isMain = false)
	{
		_totalScore.text = "MyScore : " +  GameDataManager.Instance.getCollectionScore();

		// In main mode the shown score adds the main manager's collectionScore to the stored
		// score, e.g. 120 stored plus 30 gives "MyScore : 150".
		if(isMain) _totalScore.text = "MyScore : " +  ( GameDataManager.Instance.getCollectionScore() + GameMainManager.Instance.collectionScore );
		
		//첫 셋팅
		if( !isSetting )
		{
			_itemList = GameDataManager.Instance.getItemData();
			_itemInfoList = new ItemInfoList[_itemList.Count];
		}

		int idx = 0;

		foreach(KeyValuePair<int, GameDataManager.ItempData> element in _itemList)
		{
			//첫 셋팅
			if( !isSetting )
			{
				//아이템 만들기
				GameObject item = NGUITools.AddChild(_gridObject, _itemObject);
				Transform _itemImgTransform = item.transform.FindChild("ItemImage");
				Transform _itemNameTransform = item.transform.FindChild("ItemName").transform;
				Transform _itemContentTransform = item.transform.FindChild("ItemContent").transform;

				_itemInfoList[idx]._itemImg = _itemImgTransform.GetComponent<UITexture>();
				_itemInfoList[idx]._itemName = _itemNameTransform.GetComponent<UILabel>();
				_itemInfoList[idx]._itemContent = _itemContentTransform.GetComponent<UILabel>();
			}

			string _path = null;
			string _content = null;
			bool isOpen = false;
			if( isMain )
			{
				// Main mode asks a separate unlock check, so the same item can show as locked in
				// one mode and open in the other.
				isOpen = GameDataManager.Instance.isMainCollectionOpen(element.Key);
			}else{
				isOpen = GameDataManager.Instance.isCollectionOpen(element.Key);
			}


			//아이템 if
			if( isOpen == true)
			{
				_path = TAG_ITEM_COLLECTION_PATH + element.Key;
				_content = "UNLOCKED";
			}else{
				_path = TAG_ITEM_COLLECTION_PATH_LOCK;
				_content = "Unlock Score : "+ element.Value.collectionScore;
			}

			_itemInfoList[idx]._itemImg.mainTexture = Resources.Load(_path) as Texture;
			_itemInfoList[idx]._itemImg.MakePixelPerfect();		
			_itemInfoList[idx]._itemName.text = element.Value.itemName;
			_itemInfoList[idx]._itemContent.text = _content;

			int _itemImageHeight = _itemInfoList[idx]._itemImg.mainTexture.height;
			// A tall image is shifted up by its overflow: a 140-pixel texture on a 100-pixel
			// background gets local y 40. Shorter images keep their current position.
			if (_itemImageHeight > _itemBackHeight) {
				_itemInfoList[idx]._itemImg.transform.localPosition = new Vector3(_itemInfoList[idx]._itemImg.transform.localPosition.x, _itemImageHeight - _itemBackHeight, 0);
			}

			idx++;
		}

		isSetting = true;

		// Layout and scroll reset run after every row is filled, so the list is arranged with its
		// new contents and starts at its top.
		_gridObject.GetComponent<UIGrid>().Reposition();

		_scrollview.ResetPosition();
		_scrollview.SetDragAmount(0,0,false);
		_scrollview.GetComponent<UIPanel>().Refresh();
	}

	public void ClickedCollectionCloseButton(){
		StartCoroutine(ClickedCollectionCloseCoroutine());
	}

	IEnumerator ClickedCollectionCloseCoroutine()
	{
		float clipLength = DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");
		
		float timeElapsed = 0f;
		// Counts unscaled time so the wait still ends when Time.timeScale is zero.
		while (timeElapsed < clipLength)
		{
			timeElapsed += Time.unscaledDeltaTime;
			yield return null;
		}

		gameObject.SetActive(false);
		//호출
		GameMainManager.Instance.closeCollectionList();
	}

	void Update () {
		//back key touch
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			ClickedCollectionCloseButton();
		}
	}
}
