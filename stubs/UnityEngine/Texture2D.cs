// Stand-in for the Unity engine: an RGB texture. The stand-in renders nothing, so what ReadPixels
// reads off the screen is blank; EncodeToPNG writes the texture's pixels as a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = false)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// Unity copies the given rectangle of the active render target into the texture; this stub
		/// ignores its arguments and only zeroes every pixel.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Array.Clear(pixels, 0, pixels.Length);
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using(var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				for(int row = height - 1; row >= 0; row--)
				{
					z.WriteByte(0);
					z.Write(pixels, row * width * 3, width * 3);
				}
			}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Big((uint)width).Concat(Big((uint)height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] Big(uint v)
		{
			return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach(byte b in body)
			{
				crc ^= b;
				for(int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(Big((uint)data.Length));
			s.Write(body);
			s.Write(Big(~crc));
		}
	}
}
