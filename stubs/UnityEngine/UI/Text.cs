// Stand-in for the Unity engine's UI: a text label.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
