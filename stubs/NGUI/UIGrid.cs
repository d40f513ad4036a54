// Stand-in for the NGUI plugin: lays its active children out in a column.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 200f;

	public void Reposition()
	{
		for(int i = 0, n = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if(child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(0f, -n++ * cellHeight, 0f);
			}
		}
	}
}
