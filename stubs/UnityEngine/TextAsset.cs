// Stand-in for the Unity engine: a text file of the Resources folder.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}
}
