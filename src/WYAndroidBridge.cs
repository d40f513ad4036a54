/*
 * Calls a static Java method by class name through Unity's Android bridge.
 */
using UnityEngine;

public static class WYAndroidBridge
{
	public static void CallStatic(string className, string methodName, params object[] args)
	{
		new AndroidJavaClass(className).CallStatic(methodName, args);
	}
}
