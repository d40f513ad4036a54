/*
 * UpdateUI copies the framework's current score and high score into the result labels.
 */
using UnityEngine;

public class DRADAFEN_GameResultUI : MonoBehaviour
{
	public UILabel ScoreLabel;
	public UILabel HighScoreLabel;

	public void UpdateUI()
	{
		ScoreLabel.text = Dev1Framework.Instance.GameScore.ToString();
		HighScoreLabel.text = Dev1Framework.Instance.HighScore.ToString();
	}
}
