// Stand-in for the native UI plugin: a yes/no dialog that stays open until the host answers it.
using System;
using UnityEngine;

public class MobileNativeDialog
{
	public static MobileNativeDialog Current;
	public Action<AndroidDialogResult> OnComplete;

	public MobileNativeDialog(string title, string message)
	{
		Debug.Log("[Dialog] " + title + ": " + message);
		Current = this;
	}

	public void Answer(AndroidDialogResult result)
	{
		Current = null;
		OnComplete?.Invoke(result);
	}
}
