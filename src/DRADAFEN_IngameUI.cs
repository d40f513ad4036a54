/*
 * Shows the current score followed by the framework's score unit.
 */
using UnityEngine;

public class DRADAFEN_IngameUI : MonoBehaviour
{
	public UILabel ScoreLabel;

	public void UpdateUI()
	{
		ScoreLabel.text = Dev1Framework.Instance.GameScore + Dev1Framework.Instance.ScoreUnit;
	}
}
