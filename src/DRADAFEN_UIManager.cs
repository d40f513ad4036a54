/*
 * Persistent singleton that switches the game's screens. Setting uiState or calling SetUIState
 * records the state, turns the matching panels and background on or off, and then calls UpdateUI
 * so the newly visible panel refreshes its contents. Each panel reference is null-checked, so
 * unassigned panels are skipped instead of throwing. Other systems also use this class for the
 * loading overlay, the collection list and debug logging.
 */
using UnityEngine;

public class DRADAFEN_UIManager : CSingletonMonobehaviour<DRADAFEN_UIManager> 
{
	private DRADAFEN_UIState mUIState;

	[Header("[UI Objects]")]
	public GameObject Background;
	public DRADAFEN_TitleUI TitleUI;
	public DRADAFEN_IngameUI IngameUI;
	public DRADAFEN_IngamePopupUI IngamePopupUI;
	public DRADAFEN_GameResultUI GameResultUI;
	public DRADAFEN_DebugUI DebugUI;
	public CollectionPopup _collectionPopup;
	public GameObject _loadingUI;
	public CollectionListView _collectionListView;

	/// <summary>
	/// Assigning the property runs the full SetUIState switch with the banner flag left false;
	/// reading it returns the last state set.
	/// </summary>
	public DRADAFEN_UIState uiState
	{
		get{return mUIState;}
		set{SetUIState(value);}
	}

	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}

	private void CachingUIObjects()
	{
	}

	// Use this for initialization
	private void Start () 
	{
		SetUIState (DRADAFEN_UIState.DRADAFEN_UIState_Init);
	}

	public void SetUIState (DRADAFEN_UIState state, bool IsDisableBanner=false)
	{
		mUIState = state;
		switch(mUIState)
		{
		// Init hides all four game panels and is the only state that turns the debug panel on; the
		// other states leave the debug panel as it is.
		case DRADAFEN_UIState.DRADAFEN_UIState_Init:
			SetBackground(false, false);
			if(TitleUI != null) SetActiveUI(TitleUI.gameObject, false);
			if(IngameUI != null) SetActiveUI(IngameUI.gameObject, false);
			if(IngamePopupUI != null) SetActiveUI(IngamePopupUI.gameObject, false);
			if(GameResultUI != null) SetActiveUI(GameResultUI.gameObject, false);
			if(DebugUI != null) SetActiveUI(DebugUI.gameObject, true);
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_TitleUI:
			SetBackground(true, true);
			if (TitleUI != null)SetActiveUI (TitleUI.gameObject, true);
			if (IngameUI != null)SetActiveUI (IngameUI.gameObject, false);
			if (IngamePopupUI != null)SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null)SetActiveUI (GameResultUI.gameObject, false);
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_IngameUI:
			SetBackground(false, false);
			if(TitleUI != null) SetActiveUI(TitleUI.gameObject, false);
			if (IngameUI != null)SetActiveUI (IngameUI.gameObject, true);
			if (IngamePopupUI != null)SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null)SetActiveUI (GameResultUI.gameObject, false);
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI:
			// The popup state keeps the in-game panel visible under the popup and calls
			// showProgress before UpdateUI runs.
			SetBackground(true, true);
			if(TitleUI != null) SetActiveUI(TitleUI.gameObject, false);
			if (IngameUI != null)SetActiveUI (IngameUI.gameObject, true);
			if (IngamePopupUI != null)
			{
				SetActiveUI (IngamePopupUI.gameObject, true);
				IngamePopupUI.showProgress ();
			}
			if (GameResultUI != null)SetActiveUI (GameResultUI.gameObject, false);
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_ResultUI:
			SetBackground(true, true);
			if (TitleUI != null)SetActiveUI (TitleUI.gameObject, false);
			if (IngameUI != null)SetActiveUI (IngameUI.gameObject, false);
			if (IngamePopupUI != null)SetActiveUI (IngamePopupUI.gameObject, false);
			if (GameResultUI != null)SetActiveUI (GameResultUI.gameObject, true);
			break;
		}

		UpdateUI (mUIState);
	}

	/// <summary>
	/// Refreshes only the panel for the given state; Init has no case here and refreshes nothing.
	/// </summary>
	public void UpdateUI(DRADAFEN_UIState state)
	{
		switch(state)
		{
		case DRADAFEN_UIState.DRADAFEN_UIState_TitleUI:
			if(TitleUI != null)
			{
				DRADAFEN_TitleUI title = TitleUI.GetComponent<DRADAFEN_TitleUI>();
				if (title!=null)
				{
					title.UpdateUI();
				}
			}
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_IngameUI:
			if(IngameUI!=null)
			{
				DRADAFEN_IngameUI ingame = IngameUI.GetComponent<DRADAFEN_IngameUI>();
				if(ingame!=null)
				{
					ingame.UpdateUI();
				}
			}
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_IngamePopupUI:
			if(IngamePopupUI!=null)
			{
				DRADAFEN_IngamePopupUI ingamepopup = IngamePopupUI.GetComponent<DRADAFEN_IngamePopupUI>();
				if(ingamepopup!=null)
				{
					ingamepopup.UpdateUI();
				}
			}
			break;
		case DRADAFEN_UIState.DRADAFEN_UIState_ResultUI:
			if(GameResultUI!=null)
			{
				DRADAFEN_GameResultUI gameresult = GameResultUI.GetComponent<DRADAFEN_GameResultUI>();
				if(gameresult!=null)
				{
					gameresult.UpdateUI();
				}
			}
			break;
		}
	}

	/// <summary>
	/// With isTransparent the sprite is white with alpha 1/255 (about 0.004), which is nearly
	/// invisible while the object stays active; otherwise it is opaque black. Every state in
	/// SetUIState passes the same value for both flags, so an active background there is always the
	/// near-transparent one.
	/// </summary>
	public void SetBackground(bool isActive, bool isTransparent)
	{
		if(Background != null)
		{
			Background.SetActive(isActive);
			if(isActive)
			{
				if(isTransparent)
				{
					UISprite background = Background.GetComponent<UISprite>();
					if(background != null)
					{
						background.color = new Color(1.0f, 1.0f, 1.0f, 1.0f/255.0f);
					}
				}
				else
				{
					UISprite background = Background.GetComponent<UISprite>();
					if(background != null)
					{
						background.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
					}
				}
			}
		}
	}

	public void SetActiveUI(GameObject UIObject, bool isActive)
	{
		if(UIObject != null)
		{
			UIObject.SetActive(isActive);
		}
	}

	/// <summary>
	/// Forwards the message to the debug panel when one is assigned; otherwise the message is
	/// dropped.
	/// </summary>
	public void Log(string msg)
	{
		if (DebugUI != null) {
			DebugUI.Log(msg);
		}
	}

	public void showLoadingUI(bool isActive)
	{
		// Unlike the other panel methods, this one has no null check, so _loadingUI must be
		// assigned.
		_loadingUI.SetActive (isActive);
	}

	public void showCollectionList()
	{
		DRADAFEN_SoundManager.Instance.PlaySE ("FX_UI_BUTTON");
		
		// The button sound plays even when no list view is assigned; with one assigned, the list
		// is shown and told to fill its collection items.
		if (_collectionListView != null) {
			_collectionListView.gameObject.SetActive (true);
			_collectionListView.GetComponent<CollectionListView>().setItemCollection(true);
		}
	}
}
