// Stand-in for the Unity engine: float maths.
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Sqrt(float f)
		{
			return (float)System.Math.Sqrt(f);
		}
	}
}
