/*
 * Game-wide enumerations for achievement kinds, the overall game state flow and the active UI
 * screen.
 */
using System;

public enum ACHIEVEMENT_TYPE
{
	PLAYCOUNT = 0,
	SCORE = 1,
	ACCUM_SCORE = 2,
	ACCUM_OBJECT = 3,
}

[Serializable]
public enum DRADAFEN_GameState
{
	DRADAFEN_GameState_NONE = -1,
	DRADAFEN_GameState_INIT = 0,
	DRADAFEN_GameState_INTRO = 1,
	DRADAFEN_GameState_PROMOTION = 2,
	DRADAFEN_GameState_TITLE = 3,
	DRADAFEN_GameState_LOGIN = 4,
	DRADAFEN_GameState_GAME_PLAYING = 5,
	DRADAFEN_GameState_GAME_OVER = 6,
	DRADAFEN_GameState_GAME_RESULT = 7,
	/// <summary>
	/// STATE_MAX equals the count of real states 0 through 7; NONE is -1, so it falls outside that
	/// range.
	/// </summary>
	DRADAFEN_GameState_STATE_MAX = 8,
}

public enum DRADAFEN_UIState
{
	DRADAFEN_UIState_Init = 0,
	DRADAFEN_UIState_TitleUI = 1,
	DRADAFEN_UIState_IngameUI = 2,
	DRADAFEN_UIState_IngamePopupUI = 3,
	DRADAFEN_UIState_ResultUI = 4,
}
