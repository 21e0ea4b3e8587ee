// Engine stand-in (not Unity's code): the value types of UnityEngine that the scripts use.
// Vector, quaternion and matrix maths hand on to System.Numerics.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
		internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public float magnitude { get { return N.Length(); } }
		public float sqrMagnitude { get { return N.LengthSquared(); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return From(Num.Vector3.Cross(a.N, b.N)); }
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength) { return v.magnitude > maxLength ? v.normalized * maxLength : v; }
		public static Vector3 Reflect(Vector3 v, Vector3 n) { return v - 2f * Dot(v, n) * n; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f)
				return target;
			return current + d / m * maxDistanceDelta;
		}

		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal Num.Quaternion N { get { return Num.Quaternion.Normalize(new Num.Quaternion(x, y, z, w)); } }
		static Quaternion From(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		/// <summary>
		/// Both factors are normalized first, unlike Unity, which multiplies the quaternions as
		/// given.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.N * b.N); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }
		internal Quaternion inverse { get { return From(Num.Quaternion.Inverse(N)); } }

		static Quaternion AngleAxis(float degrees, Vector3 axis) { return From(Num.Quaternion.CreateFromAxisAngle(axis.N, degrees * Mathf.Deg2Rad)); }

		// Unity turns about z, then x, then y.
		public static Quaternion Euler(Vector3 e)
		{
			return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, Vector3.forward);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * Vector3.up;
				float ex = Mathf.Asin(Mathf.Clamp(-f.y, -1f, 1f)), ey = Mathf.Atan2(f.x, f.z), ez = Mathf.Atan2(r.y, u.y);
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		static float Deg(float radians) { float d = radians * Mathf.Rad2Deg; return d < 0 ? d + 360f : d; }

		// +z turns toward forward, +y as near to upwards as it can be.
		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0f)
				return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.sqrMagnitude == 0f)
				r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			Num.Matrix4x4 m = new Num.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1);
			return From(Num.Quaternion.CreateFromRotationMatrix(m));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(Num.Quaternion.Slerp(a.N, b.N, Mathf.Clamp01(t))); }
	}

	// Unity's column-vector convention on top of System.Numerics' row vectors: a * b here is b * a there.
	public struct Matrix4x4
	{
		internal Num.Matrix4x4 m;
		internal Matrix4x4(Num.Matrix4x4 m) { this.m = m; }

		internal static Matrix4x4 TRS(Vector3 p, Quaternion q, Vector3 s)
		{
			return new Matrix4x4(Num.Matrix4x4.CreateScale(s.N) * Num.Matrix4x4.CreateFromQuaternion(q.N) * Num.Matrix4x4.CreateTranslation(p.N));
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) { return new Matrix4x4(b.m * a.m); }
		public Matrix4x4 inverse { get { Num.Matrix4x4 i; Num.Matrix4x4.Invert(m, out i); return new Matrix4x4(i); } }
		public Vector3 MultiplyPoint(Vector3 p) { return Vector3.From(Num.Vector3.Transform(p.N, m)); }
		public Vector3 MultiplyVector(Vector3 v) { return Vector3.From(Num.Vector3.TransformNormal(v.N, m)); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)System.Math.PI / 180f;
		public const float Rad2Deg = 180f / (float)System.Math.PI;

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Asin(float f) { return (float)System.Math.Asin(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }

		public static float PingPong(float t, float length)
		{
			// C#'s % keeps the sign of t, where Unity wraps t into the range first: for t = -0.5
			// and length = 1, m is -0.5 and the result is -0.5 here, but 0.5 in Unity.
			float m = t % (length * 2f);
			return length - System.Math.Abs(m - length);
		}
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();

		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
