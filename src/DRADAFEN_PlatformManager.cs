/*
 * Persistent singleton that connects the game to platform services. It connects to the game
 * service, and when a player connects or disconnects it syncs the high score and runs first-login
 * setup through CheckFirstLogin. Update watches the back key: while the key is enabled and no
 * title popup is open, it pauses time and music and opens a native exit dialog whose answer
 * arrives in OnBackKeyComplete. mMobileNativeDialog is the shared guard, non-null while a dialog
 * is open, so repeated Escape presses don't stack dialogs. Sharing, store navigation and the
 * preloader are thin wrappers over plugin or Android intent calls.
 */
using UnityEngine;
using System.Collections;

public class DRADAFEN_PlatformManager : CSingletonMonobehaviour<DRADAFEN_PlatformManager>
{
	private MobileNativeDialog mMobileNativeDialog;
	private Texture2D mShareTexture;
	/// <summary>
	/// Set once the player confirms exit, just before Application.Quit, so the pause and focus
	/// callbacks return early during shutdown.
	/// </summary>
	private bool bQuit;

	void Awake()
	{
		// Kept across scene loads so this object and its event subscriptions survive the switch
		// away from the splash scene.
		DontDestroyOnLoad(gameObject);
		bQuit = false;
	}

	// Use this for initialization
	void Start ()
	{
		mMobileNativeDialog = null;
	}

	public void InitPlatform()
	{
		DRADAFEN_Global.Log("DRADAFEN_PlatformManager.InitPlatform()");
		GoogleAnalytics.StartTracking();
	}

	public void Login()
	{
		DRADAFEN_Global.Log("DRADAFEN_PlatformManager.Login()");
		UM_GameServiceManager.Instance.Disconnect();
		// The handlers are attached before Connect so that an event raised by the connection
		// attempt reaches them.
		UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		UM_GameServiceManager.Instance.Connect();
		// If the service already reports connected after Connect, the handler runs directly so the
		// high-score sync and first-login setup still happen.
		if(IsLogIn())
		   OnPlayerConnected();
	}

	public bool IsLogIn()
	{
		// Only STATE_CONNECTED counts; any other connection state reads as logged out.
		return UM_GameServiceManager.Instance.ConnectionSate == GPConnectionState.STATE_CONNECTED;
	}

	public void ShareGameResult(int score)
	{		
		DRADAFEN_Global.Log("ShareGameResult");
		UM_ShareUtility.ShareMedia("Share your score!!", "OMG! I got "+score+" scores in TrashKing\nDownLoad Link : https://play.google.com/store/apps/details?id=com.pridavel.a00trashcan");
	}

	IEnumerator PostScreenshot(int score)
	{
		// ReadPixels needs the finished frame, so the capture waits for the end of the frame.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		
		tex.Apply();

		// On Android only the text is shared and the captured texture is passed as null; elsewhere
		// the screenshot is shared with empty text.
		if(Application.platform == RuntimePlatform.Android)
		   UM_ShareUtility.ShareMedia("Share your score!!", "OMG! I got "+score+" scores in Trash King \nDownLoad Link : https://play.google.com/store/apps/details?id=com.pridavel.a00trashcan", null);
		else
		   UM_ShareUtility.ShareMedia("Share your score!!", string.Empty, tex);

		// The capture is destroyed once the share call returns, so it isn't kept past this
		// coroutine.
		Destroy(tex);

		SetPreloader(false);
	}
	
	public void ShareImageFromFile (string path){
		// Builds an ACTION_SEND intent for a PNG, wraps it in a chooser and starts it from Unity's
		// current activity; on other platforms the call does nothing.
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
			intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject> ("setType", "image/png");
			AndroidJavaClass uriClass = new AndroidJavaClass ("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject> ("parse", "file://" + path);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), "SUBJECT");//optional
			intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), "Text here.");
			AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
			AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share apps!!");
			currentActivity.Call ("startActivity", chooser);
		}
	}

	public void GoToPlayStore()
	{
		if(Application.platform == RuntimePlatform.Android)
           DRADAFEN_AOS_SocialSharingProxy.GoToPlayStore();
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		   Application.OpenURL("itms://itunes.com/apps/Pridavel");
	}

	void OnPlayerConnected()
	{
		DRADAFEN_Global.Log("DRADAFEN_PlatformManager.OnPlayerConnected()");
		// Each handler removes itself, so it runs at most once per subscription; Login adds it
		// again on its next call.
		UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
		DRADAFEN_LeaderboardManager.Instance.SynchronizeHighScore();
		CheckFirstLogin();
	}

	void OnPlayerDisconnected()
	{
		DRADAFEN_Global.Log("DRADAFEN_PlatformManager.OnPlayerDisconnected()");
		UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
		// A disconnect also runs CheckFirstLogin, so first-login setup and hiding the loading UI
		// still happen when sign-in does not succeed.
		CheckFirstLogin();
	}

	// Update is called once per fram
	void Update ()
	{
		if(Dev1Framework.Instance.IsEnableBackKey)
		{
			// While the guide or collection popup is open, the back key is left to that popup.
			if(DRADAFEN_UIManager.Instance.TitleUI.IsOpenedGameGuidePopup() || DRADAFEN_UIManager.Instance.TitleUI.IsOpenedCollectionPopup()) return;
			if(Input.GetKeyUp(KeyCode.Escape ) && mMobileNativeDialog == null)
			{
				// Time stays frozen and music paused while the dialog waits; only a NO answer
				// restores both.
				Time.timeScale = 0;
				DRADAFEN_SoundManager.Instance.PauseBGM(true);
				mMobileNativeDialog = new MobileNativeDialog("Exit Game", "Do you want to exit the game?");
				if (mMobileNativeDialog!=null) mMobileNativeDialog.OnComplete += OnBackKeyComplete;
			}

		}
	}
	
	private void OnBackKeyComplete( AndroidDialogResult result) 
	{
		//parsing result
		mMobileNativeDialog = null;
		// Clearing the dialog field first lets Update open a new dialog after the player answers.
		switch(result) { 
		case AndroidDialogResult.YES: 
			DRADAFEN_Global.Log("Pressed YES Button.");
			bQuit=true;
			Application.Quit();
			break; 
		case AndroidDialogResult.NO: 
			DRADAFEN_Global.Log("Pressed NO Button.");
			DRADAFEN_SoundManager.Instance.PauseBGM(false);
			Time.timeScale = 1;
			break; 
		} 
	} 
	 
	/// <summary>
	/// The preloader title is fixed to LOADING; only the message can be changed.
	/// </summary>
	public void SetPreloader(bool isShow, string LoadingMessage = "Loading... Please Wait")
	{
		if(isShow)
		{
            MNP.ShowPreloader("LOADING", LoadingMessage);
		}
		else
		{
			MNP.HidePreloader();
		}
	}

	// 최초 로그인시 배너 키기
	public void CheckFirstLogin()
	{
		// The banner is refreshed on every call, while the block below runs only in the login
		// state with IsFirstLogin set, and it clears that flag so it runs once.
		DRADAFEN_AdmobManager.Instance.RefreshBanner();
		if (Dev1Framework.Instance.gameState == DRADAFEN_GameState.DRADAFEN_GameState_LOGIN && Dev1Framework.Instance.IsFirstLogin) 
		{			
			Dev1Framework.Instance.IsFirstLogin = false;
			Dev1Framework.Instance.IsEnableBackKey = true;
			
			if (Application.internetReachability == NetworkReachability.NotReachable)
				DRADAFEN_UIManager.Instance.showLoadingUI (false);
				
			DRADAFEN_SoundManager.Instance.PlayBGM ("bgm_sound");
		}
		
		// Whatever the login state, a game service that is not connected also hides the loading
		// UI, so the player is not left on the loading screen.
		if (!UM_GameServiceManager.Instance.IsConnected)
			DRADAFEN_UIManager.Instance.showLoadingUI (false);	
	}
	
	public void OnApplicationPause(bool pauseStatus) 
	{
		if (bQuit) return;
	}
	
	private void OnApplicationFocus(bool focusStatus)
	{
		if (bQuit) return;
	}
}
