// Stand-in for the native UI plugin: the share sheet.
using UnityEngine;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture = null)
	{
		Debug.Log("[Share] " + caption + ": " + message + (texture != null ? " [image " + texture.width + "x" + texture.height + "]" : ""));
	}
}
