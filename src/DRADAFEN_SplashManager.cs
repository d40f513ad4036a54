/*
 * Runs the splash sequence. It spawns the splash prefab under this object, and when that prefab's
 * animation raises its end event, it shows the loading UI and loads scene index 1 asynchronously,
 * then deactivates the splash object once loading finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DRADAFEN_SplashManager : CSingletonMonobehaviour<DRADAFEN_SplashManager>
{
	public GameObject PridavelCIPrefab;

	AsyncOperation SceneAsyncOperation = null;

	// Use this for initialization
	public void StartSplash () 
	{
		DRADAFEN_Global.Log ("StartSplash");

		SceneAsyncOperation = null;

		GameObject splashCIObj = NGUITools.AddChild (gameObject, PridavelCIPrefab);
		if (splashCIObj != null) {
			DRADAFEN_SplashAnmation splashCIAni = splashCIObj.GetComponent<DRADAFEN_SplashAnmation>();
			if(splashCIAni != null)
			{
				// The end event is static, so the handler is attached through the class rather
				// than through the spawned instance.
				DRADAFEN_SplashAnmation.OnActionSplashEnd += LoadingNextScene;
				splashCIAni.StartSplash();
			}
		}

	}
    
	public void LoadingNextScene()
	{
		DRADAFEN_Global.Log ("LoadingNextScene");
		
		DRADAFEN_UIManager.Instance.showLoadingUI(true);
		StartCoroutine(SceneLoadingCoroutine());

	}

	IEnumerator SceneLoadingCoroutine()
	{
        SceneAsyncOperation = Application.LoadLevelAsync(1);
	
		while(!SceneAsyncOperation.isDone)
		{
			yield return new WaitForSeconds(0.0f);
		}
		
		gameObject.SetActive(false);
		yield return SceneAsyncOperation;
	}

}
