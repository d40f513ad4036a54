/*
 * Shows the ten latest log messages in the label, oldest first, one per line; older messages are
 * dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRADAFEN_DebugUI : MonoBehaviour
{
	private const int MAX_LINE = 10;

	public UILabel LogLabel;

	private Queue<string> mLines = new Queue<string>();

	public void Log(string msg)
	{
		mLines.Enqueue(msg);
		if(mLines.Count > MAX_LINE)
		{
			mLines.Dequeue();
		}
		LogLabel.text = string.Join("\n", mLines);
	}
}
