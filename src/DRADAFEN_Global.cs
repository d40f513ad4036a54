/*
 * Shared helpers: preference keys, reading a stored on/off option, toggling active audio listeners
 * and logging gated by the framework's debug switches.
 */
using UnityEngine;

public class DRADAFEN_Global : MonoBehaviour {

	public static readonly string HIGHSCORE = "HighScore";
	public static readonly string SOUND_ENABLE = "SoundEnable";
	public static readonly string RECORD_ENABLE = "RecordEnable";

	/// <summary>
	/// A stored value of exactly 1 means on; anything else, including the default 0, means off.
	/// </summary>
	public static bool IsOptionEnable(string optionName, int defaultValue = 0)
	{
		bool result = false;
		int value = CSingleton<DRADAFEN_Prefs>.Instance.GetInt(optionName, defaultValue);
		if(value == 1)
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}


	public static void SetAudioListener(bool isEnable)
	{
		AudioListener[] listeners = FindObjectsOfType(typeof(AudioListener)) as AudioListener[];
		if(listeners != null)
		{
			for ( int index = 0; index < listeners.Length; index++ )
			{
				// Destroyed or inactive listeners are left untouched.
				if( listeners[index] && listeners[index].gameObject.activeInHierarchy )
				{
					listeners[index].enabled = isEnable;
				}
			}
		}
	}


	public static void Log(string msg)
	{
		if(!Dev1Framework.Instance.IsShowLogMessage)
			return;

		Debug.Log(msg);

		//ProcessGameState보다 우선됨 예외처리
		if(Dev1Framework.Instance.gameState < DRADAFEN_GameState.DRADAFEN_GameState_INIT)
			return;
		
		if(Dev1Framework.Instance.IsShowScreenLogMessage)
		{
			DRADAFEN_UIManager.Instance.Log(msg);
		}
	}
}
