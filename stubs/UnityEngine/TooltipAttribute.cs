// Stand-in for the Unity engine: an inspector tooltip.
namespace UnityEngine
{
	public class TooltipAttribute : System.Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}
}
