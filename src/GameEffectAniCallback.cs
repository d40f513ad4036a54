/*
 * Collects animation-event and UI-button callbacks for GameMainManager. Each animation-finish
 * handler resets its Animator bool so the clip does not replay. The miss clip leads to gameOver
 * and the clean clip moves play to the paper-goal state. The debug handlers swap the visible child
 * label and mirror the new state into a manager flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEffectAniCallback : MonoBehaviour {

    public void missShotFinish(){
        this.gameObject.GetComponent<Animator>().SetBool("isMiss", false);
        GameMainManager.Instance.gameOver();
    }

    /// <summary>
    /// The clean-shot clip ending moves the game on to the paper-goal process.
    /// </summary>
    public void cleanShotFinish(){
        this.gameObject.GetComponent<Animator>().SetBool("isClean", false);
        GameMainManager.Instance.gameProcessState(GameMainManager.GameProcess.TAG_GAMEPROCESS_PAPER_GOAL, 0);
    }

    /// <summary>
    /// The object is deactivated as well, so it stays hidden until it is activated again.
    /// </summary>
    public void goalPointAniFinish(){
        this.gameObject.GetComponent<Animator>().SetBool("isGoalPoint", false);
        this.gameObject.SetActive(false);
    }

    public void trashAniFinish(){ 
        this.gameObject.GetComponent<Animator>().SetBool("isBoxGoalAni", false);
    }

    /// <summary>
    /// The new state is the opposite of debugText's current visibility. Children named debugText
    /// and defaultText with Text components must exist, or FindChild returns null and the call
    /// throws.
    /// </summary>
    public void isDebug(){
        Transform debugText = this.gameObject.transform.FindChild("debugText");
        bool isOn = !debugText.GetComponent<Text>().gameObject.activeSelf;
        
        debugText.GetComponent<Text>().gameObject.SetActive(isOn);
        Transform defaultText = this.gameObject.transform.FindChild("defaultText");
        defaultText.GetComponent<Text>().gameObject.SetActive(!isOn);
        
        GameMainManager.Instance.isDebugMode = isOn;
        // The same on/off value also switches the angle text display.
        GameMainManager.Instance.setTextAngle(isOn);
    }

    public void isCleanDebug(){
        Transform debugText = this.gameObject.transform.FindChild("debugText");
        bool isOn = !debugText.GetComponent<Text>().gameObject.activeSelf;
        
        debugText.GetComponent<Text>().gameObject.SetActive(isOn);
        Transform defaultText = this.gameObject.transform.FindChild("defaultText");
        defaultText.GetComponent<Text>().gameObject.SetActive(!isOn);
        
        GameMainManager.Instance._isCleanDebug = isOn;
    }

    /// <summary>
    /// Works like isDebug but also shows or hides the child named Image along with the label.
    /// </summary>
    public void isWindDebug(){
        Transform debugText = this.gameObject.transform.FindChild("debugText");
        bool isOn = !debugText.GetComponent<Text>().gameObject.activeSelf;
        
        debugText.GetComponent<Text>().gameObject.SetActive(isOn);
        Transform defaultText = this.gameObject.transform.FindChild("defaultText");
        defaultText.GetComponent<Text>().gameObject.SetActive(!isOn);
        
        Transform Image = this.gameObject.transform.FindChild("Image");
        Image.gameObject.SetActive(isOn);

        GameMainManager.Instance._isWindDebug = isOn;
    }

    /// <summary>
    /// Dismissing the intro hides this overlay and starts the arrow-touch process.
    /// </summary>
    public void introClick(){
        this.gameObject.SetActive(false);
        GameMainManager.Instance.gameProcessState(GameMainManager.GameProcess.TAG_GAMEPROCESS_TOUCH_ARROW, 0f);
    }

    public void shotPointClick(){
        // A tap counts only when the intro flag is set and the collection list is closed, so taps
        // behind the list are ignored.
        if(GameMainManager.Instance.isInstroFlag()
           && !DRADAFEN_UIManager.Instance._collectionListView.gameObject.activeSelf){
            GameMainManager.Instance.gameProcessState(GameMainManager.GameProcess.TAG_GAMEPROCESS_TOUCH_ARROW, 0f);
        }
    }

    public void showCollectionItemList(){
        GameMainManager.Instance.showCollectionList();
    }
}
