// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core.Graphics. The screen is not
// rebuilt: the context keeps what is bound to it and draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.Core.Graphics
{
	public enum PixelFormat { Rgba }
	public enum TextureFilterMode { Nearest }
	public enum EnableMode { Blend }
	public enum DrawMode { TriangleStrip }
	public enum VertexFormat { Float2 }

	public class PixelBuffer : IDisposable
	{
		public int Width, Height;
		public void Dispose() { }
	}

	public class Texture2D : PixelBuffer
	{
		byte[] Pixels;

		public Texture2D(string filename, bool mipmap)
		{
			Image image = new Image(filename);
			image.Decode();
			Width = image.Size.Width;
			Height = image.Size.Height;
			Pixels = image.ToBuffer();
		}

		public Texture2D(int width, int height, bool mipmap, PixelFormat format)
		{
			Width = width;
			Height = height;
			Pixels = new byte[width * height * 4];
		}

		public void SetPixels(int level, byte[] pixels) { Array.Copy(pixels, Pixels, Pixels.Length); }
		public void SetFilter(TextureFilterMode mode) { }
	}

	public class ShaderProgram
	{
		Dictionary<int, Vector4> Uniforms = new Dictionary<int, Vector4>();

		/// <summary>
		/// Only reads the file, so a missing file throws. The SDK class also loads the shader from
		/// it, and the bindings below do nothing in this stub.
		/// </summary>
		public ShaderProgram(string filename) { File.ReadAllBytes(Storage.Map(filename)); }

		public void SetUniformBinding(int index, string name) { }
		public void SetAttributeBinding(int index, string name) { }
		public void SetUniformValue(int index, ref Vector4 value) { Uniforms[index] = value; }
		public void GetUniformValue(int index, out Vector4 value) { value = Uniforms[index]; }
	}

	public class VertexBuffer
	{
		public VertexBuffer(int vertexCount, params VertexFormat[] formats) { }
		public void SetVertices(float[] vertices) { }
	}

	public class GraphicsContext
	{
		HashSet<EnableMode> Enabled = new HashSet<EnableMode> { EnableMode.Blend };
		ShaderProgram Shader;

		public void SetClearColor(float r, float g, float b, float a) { }
		public void Clear() { }
		public void SwapBuffers() { }
		public void Disable(EnableMode mode) { Enabled.Remove(mode); }
		public bool IsEnabled(EnableMode mode) { return Enabled.Contains(mode); }
		public void SetTexture(int index, Texture2D texture) { }
		public void SetShaderProgram(ShaderProgram program) { Shader = program; }
		public ShaderProgram GetShaderProgram() { return Shader; }
		public void SetVertexBuffer(int index, VertexBuffer buffer) { }
		public void DrawArrays(DrawMode mode, int first, int count) { }
	}
}
