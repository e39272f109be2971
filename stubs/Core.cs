// Stand-in for the PlayStation Mobile SDK: Sce.PlayStation.Core, the maths that the game's rules rest on.
using System;
using System.Runtime.InteropServices;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X, Y;

		public Vector2(float x, float y) { X = x; Y = y; }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }
		public static Vector2 operator *(Vector2 a, float s) { return new Vector2(a.X * s, a.Y * s); }
		public static Vector2 operator *(float s, Vector2 a) { return new Vector2(a.X * s, a.Y * s); }
		public static Vector2 operator /(Vector2 a, float s) { return new Vector2(a.X / s, a.Y / s); }

		public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }
		public float Distance(Vector2 b) { return (this - b).Length(); }
		public Vector2 Normalize() { float l = Length(); return l == 0 ? this : this / l; }
		public Vector3 Xy0 { get { return new Vector3(X, Y, 0); } }

		// Unit vector at angle radians from the X axis.
		public static Vector2 Rotation(float angle) { return new Vector2(FMath.Cos(angle), FMath.Sin(angle)); }

		// Turns this vector toward b by the fraction t of the angle between them, its length
		// moving by the same fraction.
		public Vector2 Slerp(Vector2 b, float t)
		{
			float from = FMath.Atan2(Y, X);
			float turn = FMath.Atan2(b.Y, b.X) - from;
			if (turn > FMath.PI) turn -= 2 * FMath.PI;
			if (turn < -FMath.PI) turn += 2 * FMath.PI;
			float length = Length() + (b.Length() - Length()) * t;
			return Rotation(from + turn * t) * length;
		}
	}

	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator *(float s, Vector3 a) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }

		public float Length() { return (float)Math.Sqrt(Dot(this)); }
		public float Dot(Vector3 b) { return X * b.X + Y * b.Y + Z * b.Z; }
		public Vector3 Cross(Vector3 b) { return new Vector3(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X); }
		public Vector3 Normalize() { float l = Length(); return l == 0 ? this : (1 / l) * this; }
	}

	// A colour keeps red, green, blue and alpha in X Y Z W; A names W.
	[StructLayout(LayoutKind.Explicit)]
	public struct Vector4
	{
		[FieldOffset(0)] public float X;
		[FieldOffset(4)] public float Y;
		[FieldOffset(8)] public float Z;
		[FieldOffset(12)] public float W;
		[FieldOffset(12)] public float A;

		public Vector4(float x, float y, float z, float w) : this() { X = x; Y = y; Z = z; W = w; }
		public Vector4(Vector3 v, float w) : this(v.X, v.Y, v.Z, w) { }

		public static Vector4 operator +(Vector4 a, Vector4 b) { return new Vector4(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W); }
		public Vector3 Xyz { get { return new Vector3(X, Y, Z); } }
	}

	// Rows of a matrix that takes row vectors: RowW holds the translation.
	public struct Matrix4
	{
		public Vector4 RowX, RowY, RowZ, RowW;

		public Matrix4(Vector4 x, Vector4 y, Vector4 z, Vector4 w) { RowX = x; RowY = y; RowZ = z; RowW = w; }

		public static Matrix4 Identity
		{
			get { return new Matrix4(new Vector4(1, 0, 0, 0), new Vector4(0, 1, 0, 0), new Vector4(0, 0, 1, 0), new Vector4(0, 0, 0, 1)); }
		}

		// Inverse of a rotation plus translation: the rotation transposed, the translation turned back.
		public Matrix4 InverseOrthonormal()
		{
			Vector3 x = RowX.Xyz, y = RowY.Xyz, z = RowZ.Xyz, t = RowW.Xyz;
			return new Matrix4(new Vector4(x.X, y.X, z.X, 0), new Vector4(x.Y, y.Y, z.Y, 0), new Vector4(x.Z, y.Z, z.Z, 0),
				new Vector4(-t.Dot(x), -t.Dot(y), -t.Dot(z), 1));
		}
	}

	public static class FMath
	{
		public const float PI = (float)Math.PI;
		public static float Sin(float x) { return (float)Math.Sin(x); }
		public static float Cos(float x) { return (float)Math.Cos(x); }
		public static float Tan(float x) { return (float)Math.Tan(x); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Radians(float degrees) { return degrees * PI / 180.0f; }
		public static float Degrees(float radians) { return radians * 180.0f / PI; }
	}
}
