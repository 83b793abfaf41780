/*
 * Stand-in for the Unity engine (not Unity itself): vectors, rotations, rectangles, curves and the
 * fixed frame time that the scripts in src/ use. Rotations are computed with System.Numerics.
 */
using System;
using System.Globalization;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);

		/// <summary>
		/// Any index other than 0 or 1 gives z here, and the indexer cannot be set; Unity's Vector3
		/// indexer can be set and throws for an index outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// Only a length of exactly 0 gives zero here; Unity also returns zero for lengths up to
		/// 1e-5.
		/// </summary>
		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		Num.Quaternion N => new Num.Quaternion(x, y, z, w);
		static Quaternion From(Num.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => From(Num.Quaternion.Lerp(a.N, b.N, Math.Clamp(t, 0, 1)));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => From(Num.Quaternion.Slerp(a.N, b.N, Math.Clamp(t, 0, 1)));

		/// <summary>The rotation whose z axis is forward and whose y axis leans to world up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			return From(Num.Quaternion.Normalize(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(
				r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1))));
		}

		/// <summary>Degrees turned about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = MathF.PI / 180;
			return From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitY, y * rad)
				* Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitX, x * rad)
				* Num.Quaternion.CreateFromAxisAngle(Num.Vector3.UnitZ, z * rad));
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)),
					Degrees(MathF.Atan2((this * Vector3.right).y, (this * Vector3.up).y)));
			}
		}

		static float Degrees(float a)
		{
			float d = a * 180 / MathF.PI;
			return d < 0 ? d + 360 : d;
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(Num.Vector3.Transform(v.N, q.N));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>A straight curve from one key to another, level before the first and after the last.</summary>
	public class AnimationCurve
	{
		float t0, v0, t1, v1;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
			=> new AnimationCurve { t0 = timeStart, v0 = valueStart, t1 = timeEnd, v1 = valueEnd };

		public float Evaluate(float time) => t1 <= t0 ? v0 : v0 + (v1 - v0) * Math.Clamp((time - t0) / (t1 - t0), 0, 1);
	}

	/// <summary>
	/// deltaTime stays 0.02 on every frame here, whereas in Unity it is the measured length of the
	/// last frame, and 0.02 is only the default fixed step.
	/// </summary>
	public static class Time
	{
		/// <summary>Every frame is one fixed step of 0.02 s.</summary>
		public static float deltaTime => 0.02f;
	}
}
