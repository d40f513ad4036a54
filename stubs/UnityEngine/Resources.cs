// Stand-in for the Unity engine: the host's registered assets, else the files under the output's
// Resources folder (.json or .txt text, .png textures, .wav clips).
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			if(Engine.assets.TryGetValue(path, out Object asset)) return asset;
			string file = new[] { ".json", ".txt", ".png", ".wav" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
			if(file == null) return null;
			byte[] bytes = File.ReadAllBytes(file);
			switch(Path.GetExtension(file))
			{
			case ".png": asset = new Texture2D(ReadInt(bytes, 16, true), ReadInt(bytes, 20, true)); break;
			case ".wav": asset = new AudioClip { length = (float)ReadInt(bytes, 40, false) / ReadInt(bytes, 28, false) }; break;
			default: asset = new TextAsset(File.ReadAllText(file)); break;
			}
			asset.name = Path.GetFileName(path);
			return Engine.assets[path] = asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path) as T;
		}

		static int ReadInt(byte[] b, int at, bool bigEndian)
		{
			return bigEndian ? b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3] : b[at] | b[at + 1] << 8 | b[at + 2] << 16 | b[at + 3] << 24;
		}
	}
}
