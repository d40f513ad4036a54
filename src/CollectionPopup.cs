/*
 * Shows a collection item thumbnail and counts down _closeWaitTime seconds on a progress bar.
 * Running out of time counts as declining. Yes plays an ad when one is ready and otherwise falls
 * through to No. No hides the popup and reports collectionFail. _isTimeOver is true only while the
 * countdown runs, and both buttons clear it so the coroutine ends.
 */
using UnityEngine;
using System.Collections;

public class CollectionPopup : MonoBehaviour {
    private const string TAG_ITEM_COLLECTION_PATH = "Textures/CollectionItems/item_thumbnail_";
    public UITexture _collectionItem;
    public UISlider _progressBar;

    private bool _isTimeOver;
    private float _startTime;
    private float _moveTime;
    public float _closeWaitTime = 5f;


    public void showPopup(int key){
        this.gameObject.SetActive(true);
        // The key is appended to the path, so key 3 loads
        // "Textures/CollectionItems/item_thumbnail_3". MakePixelPerfect then sizes the widget to
        // that texture.
        this._collectionItem.mainTexture = (Texture)Resources.Load(TAG_ITEM_COLLECTION_PATH + key);
        this._collectionItem.MakePixelPerfect();

        this._isTimeOver = true;
        StartCoroutine(this.startTimeOver());
    }

    //タイムオーバーになるまでのカウント行う処理
    private IEnumerator startTimeOver(){
        this._startTime = Time.time;

        while(this._isTimeOver){
            // Example: with a wait of 5 seconds and 2 seconds elapsed, 3 seconds remain, percent
            // is 60 and the bar is 0.6.
            this._moveTime = this._closeWaitTime - (Time.time - this._startTime) * 1f;
            float percent = this._moveTime / this._closeWaitTime * 100;
            this._progressBar.value = percent * 0.01f;

            // On expiry the popup is closed exactly as if No were pressed.
            if(this._moveTime <= 0){
                this._isTimeOver = false;
                ClickedNoButton();
                this._moveTime = this._closeWaitTime;
            }

            yield return new WaitForFixedUpdate();
        }
    }
                            
	public void ClickedYesButton(){
		this._isTimeOver = false;

		// The ad plays only when the manager is initialized and ready, so both failure cases end
		// in the same way as declining.
		if (DRADAFEN_UnityAdsManager.isInitialized && DRADAFEN_UnityAdsManager.IsReady()){
            //SE start
            DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

            this.gameObject.SetActive(false);

            // Collection でコンティニューの場合のflag上げる
            DRADAFEN_UnityAdsManager._isCollectionFlag = true;
            DRADAFEN_UnityAdsManager.ShowAd();
		}else{
			ClickedNoButton();
        }
	}

    public void ClickedNoButton(){
        this._isTimeOver = false;

        //SE start
        DRADAFEN_SoundManager.Instance.PlaySE("FX_UI_BUTTON");

        this.gameObject.SetActive(false);
        GameMainManager.Instance.collectionFail();
    }
}
