// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core.Imaging. PNG files are decoded by
// StbImageSharp.
using System;
using System.IO;
using Sce.PlayStation.Core.Environment;
using StbImageSharp;

namespace Sce.PlayStation.Core.Imaging
{
	public struct ImageSize
	{
		public int Width, Height;
	}

	public class Image : IDisposable
	{
		byte[] File;
		ImageResult Decoded;

		// Reads the file now, so a missing file throws here as on the device.
		public Image(string filename) { File = System.IO.File.ReadAllBytes(Storage.Map(filename)); }

		public void Decode() { Decoded = ImageResult.FromMemory(File, ColorComponents.RedGreenBlueAlpha); }

		public ImageSize Size
		{
			get
			{
				if (Decoded != null) return new ImageSize { Width = Decoded.Width, Height = Decoded.Height };
				ImageInfo info = ImageInfo.FromStream(new MemoryStream(File)).Value;
				return new ImageSize { Width = info.Width, Height = info.Height };
			}
		}

		// RGBA bytes, top row first.
		public byte[] ToBuffer() { return (byte[])Decoded.Data.Clone(); }

		public void Dispose() { Decoded = null; }
	}
}
