// Stand-in for the NGUI plugin: a panel; nothing is drawn here, so Refresh has nothing to rebuild.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public void Refresh()
	{
	}
}
