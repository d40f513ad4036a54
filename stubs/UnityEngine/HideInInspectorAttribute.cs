// Stand-in for the Unity engine: a field the inspector hides.
namespace UnityEngine
{
	public class HideInInspectorAttribute : System.Attribute
	{
	}
}
