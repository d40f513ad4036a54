/*
 * Static wrappers forward calls by method name to one Android-side class through
 * WYAndroidBridge.CallStatic and pass their arguments through unchanged. TestShareScreenShot
 * captures the current screen once rendering is done, encodes it as PNG and then as Base64, and
 * passes that string to StartShareScreenShot as the media argument.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class WYAndroidNative : MonoBehaviour {

    private const string CLASS_NAME = "com.welnoria.common.unityplugin.AndroidUtilManager";

	/// <summary>
	/// Every wrapper goes through here, so the method name string is the only link to the native
	/// side and a typo fails only at run time.
	/// </summary>
	private static void CallActivityFunction(string methodName, params object[] args) {
		WYAndroidBridge.CallStatic(CLASS_NAME, methodName, args);
	}
	
	public static void ShowDialog(string title, string message, string yes, string no)  {
		CallActivityFunction("showDialog",  title, message, yes, no);			
	}


	public static void checkPermission()  {
		CallActivityFunction("checkPermission",  "aaa");
	}


	public static void StartShareScreenShot(string caption, string message, string subject, string media, string filters, bool saveImageToGallery = false) {
        CallActivityFunction("startShareScreenShot", caption, message, subject, media, filters, saveImageToGallery);
    }


	public void TestShareScreenShot()
	{
		StartCoroutine(PostScreenshot());
	}

	IEnumerator PostScreenshot()
	{
		// We should only read the screen buffer after rendering is complete
		yield return new WaitForEndOfFrame();
		
		//START-Only for testing
		int width  = Screen.width;
		int height = Screen.height;
		// RGB24 without mipmaps, sized to the full screen so that ReadPixels copies the whole
		// frame.
		Texture2D tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		
		// Read screen contents into the texture
		tex.ReadPixels( new Rect(0, 0, width, height), 0, 0 );
		tex.Apply();
		
		// Encode texture into PNG
		byte[] bytes = tex.EncodeToPNG();		
		string bytesString = System.Convert.ToBase64String(bytes);
		//END-Only for testing
		
		StartShareScreenShot("Hello Share Intent", "This is my text to share", string.Empty, bytesString,
                                 string.Empty, false);

		// The texture is destroyed once its bytes are encoded, because a texture's native memory
		// is not freed by garbage collection alone.
		Destroy(tex);
	}
}
