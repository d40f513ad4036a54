// Stand-in for the NGUI plugin: a scroll view that keeps its drag amount.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public Vector2 dragAmount;

	public void ResetPosition()
	{
		dragAmount = new Vector2(0f, 0f);
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		dragAmount = new Vector2(x, y);
	}
}
