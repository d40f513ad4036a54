using UnityEngine;

public class CSingletonMonobehaviour<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			// A destroyed instance compares equal to null, so the scene is searched again.
			if(mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(T)) as T;
				if(mInstance == null)
				{
					mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return mInstance;
		}
	}
}
