using UnityEngine;

public class GameOverButtonTest : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Both buttons reload the game state: this one restarts, flowButton reconnects.
    /// </summary>
    public void refreshButton(){
        GameMainManager.Instance.loadingGameState(GameMainManager.GameState.TAG_GAMESTATE_RESTART);
    }

    public void flowButton(){
        GameMainManager.Instance.loadingGameState(GameMainManager.GameState.TAG_GAMESTATE_RECONNECT);
    }
}
