// Stand-in for the NGUI plugin: helper functions.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return Object.Instantiate(prefab, parent.transform) as GameObject;
	}
}
