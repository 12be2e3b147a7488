// Stand-in for Unity's math types (the engine is not available here); System.Numerics does the
// quaternion and matrix work. Unity's Euler order: Z, then X, then Y.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	/// <summary>
	/// Equality here is exact, from the record struct, while Unity's == on Vector3 treats nearly
	/// equal vectors as equal.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		/// <summary>
		/// Any index other than 0 or 1 gives z here; Unity throws for indices outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
		public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new(0, 0, 0, 1);
		N.Quaternion Q => new(x, y, z, w);
		static Quaternion Of(N.Quaternion q) => new(q.X, q.Y, q.Z, q.W);
		public static Quaternion Euler(float x, float y, float z) =>
			Of(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.Q * b.Q);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Q);
			return new(r.X, r.Y, r.Z);
		}
		public Vector3 eulerAngles => new(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = 2 * MathF.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(from.Q, to.Q)), 1)) * Mathf.Rad2Deg;
			return angle <= maxDegreesDelta ? to : Of(N.Quaternion.Slerp(from.Q, to.Q, maxDegreesDelta / angle));
		}
		public override string ToString() => eulerAngles.ToString();
	}

	/// <summary>Held transposed, as System.Numerics multiplies row vectors.</summary>
	public struct Matrix4x4
	{
		internal N.Matrix4x4 m;
		public float m00 => m.M11;
		public static Matrix4x4 Scale(Vector3 v) => new() { m = N.Matrix4x4.CreateScale(v.x, v.y, v.z) };
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => new() { m = b.m * a.m };
		public override string ToString() => m.ToString();
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Atan2(float y, float x) => MathF.Atan2(y, x);
		public static float Abs(float f) => Math.Abs(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Max(float a, float b) => Math.Max(a, b);
	}
}
