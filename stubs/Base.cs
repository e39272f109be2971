// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.HighLevel.GameEngine2D.Base.
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public struct Vector2i
	{
		public int X, Y;
		public Vector2i(int x, int y) { X = x; Y = y; }
	}

	public struct Bounds2
	{
		public Vector2 Min, Max;
		public Bounds2(Vector2 min, Vector2 max) { Min = min; Max = max; }
		public float Aspect { get { return (Max.X - Min.X) / (Max.Y - Min.Y); } }
	}

	// A quad: T its corner, R the unit direction of its X side, S its size.
	public struct TRS
	{
		public Vector2 T, R, S;
	}

	public static class Colors
	{
		public static Vector4 White = new Vector4(1, 1, 1, 1);
		public static Vector4 Black = new Vector4(0, 0, 0, 1);
		public static Vector4 Blue = new Vector4(0, 0, 1, 1);
		public static Vector4 Green = new Vector4(0, 1, 0, 1);
		public static Vector4 Red = new Vector4(1, 0, 0, 1);
		public static Vector4 Magenta = new Vector4(1, 0, 1, 1);
		public static Vector4 Yellow = new Vector4(1, 1, 0, 1);
		public static Vector4 Cyan = new Vector4(0, 1, 1, 1);
		public static Vector4 Pink = new Vector4(1, 0.75f, 0.8f, 1);
		public static Vector4 Purple = new Vector4(0.5f, 0, 0.5f, 1);
		public static Vector4 LightBlue = new Vector4(0.68f, 0.85f, 0.9f, 1);
		public static Vector4 Lime = new Vector4(0.75f, 1, 0, 1);
		public static Vector4 Orange = new Vector4(1, 0.65f, 0, 1);
		public static Vector4 LightCyan = new Vector4(0.88f, 1, 1, 1);
		public static Vector4 Grey20 = new Vector4(0.2f, 0.2f, 0.2f, 1);
		public static Vector4 Grey60 = new Vector4(0.6f, 0.6f, 0.6f, 1);
		public static Vector4 Grey90 = new Vector4(0.9f, 0.9f, 0.9f, 1);
	}

	public static class Common
	{
		public static void Assert(bool condition)
		{
			if (!condition) throw new InvalidOperationException("Assert failed");
		}
	}

	public static class Math
	{
		public static Vector3 _001 = new Vector3(0, 0, 1);

		// The transform of an eye at eye looking at center: the inverse of the view matrix.
		public static Matrix4 LookAt(Vector3 eye, Vector3 center, Vector3 up)
		{
			Vector3 back = (eye - center).Normalize();
			Vector3 right = up.Cross(back).Normalize();
			return new Matrix4(new Vector4(right, 0), new Vector4(back.Cross(right), 0), new Vector4(back, 0), new Vector4(eye, 1));
		}
	}

	public class Frustum
	{
		public float FovY = FMath.Radians(45.0f);
		public float Aspect = 1.0f;
		float Near = 0.1f, Far = 1000.0f;

		public Matrix4 Matrix
		{
			get
			{
				float f = 1.0f / FMath.Tan(0.5f * FovY);
				return new Matrix4(new Vector4(f / Aspect, 0, 0, 0), new Vector4(0, f, 0, 0),
					new Vector4(0, 0, (Far + Near) / (Near - Far), -1), new Vector4(0, 0, 2 * Far * Near / (Near - Far), 0));
			}
		}
	}

	// Node transforms: rows of a matrix that takes row vectors, Z holding the translation.
	public struct Matrix3
	{
		public Vector3 X, Y, Z;

		public static Matrix3 Translation(Vector2 t)
		{
			return new Matrix3 { X = new Vector3(1, 0, 0), Y = new Vector3(0, 1, 0), Z = new Vector3(t.X, t.Y, 1) };
		}
	}

	public class MatrixStack
	{
		List<Matrix4> Stack = new List<Matrix4> { Matrix4.Identity };

		public int Size { get { return Stack.Count; } }
		public Matrix4 Get() { return Stack[Stack.Count - 1]; }
		public void Push() { Stack.Add(Get()); }
		public void Pop() { Common.Assert(Stack.Count > 1); Stack.RemoveAt(Stack.Count - 1); }
		public void Set(Matrix4 m) { Stack[Stack.Count - 1] = m; }
		public void Set1(Matrix4 m) { Set(m); }
	}

	public class GraphicsContextAlpha
	{
		public GraphicsContext Context;
		public MatrixStack ProjectionMatrix = new MatrixStack();
		public MatrixStack ViewMatrix = new MatrixStack();
		public MatrixStack ModelMatrix = new MatrixStack();

		public GraphicsContextAlpha(GraphicsContext context) { Context = context; }

		// The device's screen, 960 by 544 pixels.
		public Bounds2 GetViewportf() { return new Bounds2(new Vector2(0, 0), new Vector2(960, 544)); }
	}

	public class DrawHelpers
	{
		/// <summary>
		/// The context is ignored and nothing is set up; in GameEngine2D, DrawHelpers keeps the
		/// context to draw lines and shapes with it.
		/// </summary>
		public DrawHelpers(GraphicsContextAlpha gl) { }
	}

	public class TextureInfo : IDisposable
	{
		public Texture2D Texture;
		public Vector2i NumTiles = new Vector2i(1, 1);

		public TextureInfo(Texture2D texture) { Texture = texture; }
		/// <summary>
		/// Only the tile counts are stored; GameEngine2D's TextureInfo also works out each tile's
		/// UV rectangle here.
		/// </summary>
		public TextureInfo(Texture2D texture, Vector2i numTiles) { Texture = texture; NumTiles = numTiles; }

		public Vector2 TextureSizef { get { return new Vector2(Texture.Width, Texture.Height); } }
		public Vector2 TileSizeInPixelsf { get { return new Vector2(Texture.Width / NumTiles.X, Texture.Height / NumTiles.Y); } }

		public void Dispose() { Texture.Dispose(); }
	}
}
