/*
 * Wraps the mobile ad plugins behind one persistent object. Start initializes the ad manager,
 * hooks the interstitial callbacks and creates a bottom smart banner that stays hidden until
 * FocusIn shows it. Interstitial state is tracked in IsInterstitalLoaded, which LoadInterstitialAd
 * clears and the loaded callback sets. An opened interstitial during the promotion state moves the
 * game on to the title.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_AdmobManager : CSingletonMonobehaviour<DRADAFEN_AdmobManager>
{
	
	public bool IsInterstitalLoaded = false;    // 전면 광고 Load 성공 여부

	GoogleMobileAdBanner banner;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);	// 장면이 바뀌어도 계속 유지
	}

	void Start()
	{
		UM_AdManager.Init();

		// Google Mobile Ad Events
		GoogleMobileAd.OnInterstitialLoaded += CB_InterstitialLoaded;
		GoogleMobileAd.OnInterstitialOpened += CB_InterstitialOpened;

		// The banner may be null, so every banner method below checks it first.
		banner = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		if(banner != null)
		{
			banner.ShowOnLoad = false;
		}
	}

	public void RefreshBanner()
	{
		if(banner != null)
		{
			FocusIn();
			StartCoroutine(UpdateBanner());
		}
	}

	/// <summary>
	/// Polls once per frame until the banner reports loaded, then refreshes it once and ends.
	/// </summary>
	IEnumerator UpdateBanner()
	{
		while(true)
		{
			if(banner.IsLoaded)
			{
				banner.Refresh();
				break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Callers decide on loading or showing an interstitial from this result; with false both of
	/// their branches are passed over.
	/// </summary>
	public bool IsShowInterstitialAD()
	{
		return false;
	}

	// 전면 광고 로드하기
	public void LoadInterstitialAd()
	{
		DRADAFEN_Global.Log("LoadInterstitialAd");

		// Cleared before the request so a loaded flag left from an earlier ad cannot be mistaken
		// for the new one.
		IsInterstitalLoaded = false;

		UM_AdManager.LoadInterstitialAd();
	}

	// 전면 광고가 Load 되었을 때 실행되는 함수
	void CB_InterstitialLoaded()
	{
		DRADAFEN_Global.Log("CB_InterstitialLoaded");
		IsInterstitalLoaded = true;
	}

	// 전면 광고 보여주기
	public void ShowInterstitialAd()
	{
		UM_AdManager.ShowInterstitialAd();
	}

	/// <summary>
	/// Waits frame by frame for the loaded flag, then hides the preloader and shows the ad.
	/// </summary>
	IEnumerator CheckInterstitalLoad()
	{
		while(!IsInterstitalLoaded)
		{
			DRADAFEN_Global.Log("CheckInterstitalLoading...");
			yield return null;
		}
		DRADAFEN_PlatformManager.Instance.SetPreloader(false, "Loading... Please Wait");
		ShowInterstitialAd();
	}

	void CB_InterstitialOpened()
	{
		//전면광고 보여진 상태 = 프로모션
		if(Dev1Framework.Instance.gameState == DRADAFEN_GameState.DRADAFEN_GameState_PROMOTION)
		{
			Dev1Framework.Instance.ProcessGameState(DRADAFEN_GameState.DRADAFEN_GameState_TITLE);
		}
	}

	public void FocusOut()
	{
		if(banner != null)
		{
			banner.Hide();
		}
	}

	public void FocusIn()
	{
		if(banner != null)
		{
			banner.Show();
		}
	}
	
}
