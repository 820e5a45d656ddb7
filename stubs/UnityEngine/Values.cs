// Stand-in for the Unity engine (not Unity itself): the value types and assets that the game's scripts
// use, with only the members they call. Assets hold a name and their sizes: there is no art or sound.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public float magnitude
		{
			get { return (float) Math.Sqrt(x * x + y * y + z * z); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator /(Vector3 a, float d)
		{
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public override string ToString()
		{
			return "(" + Driver.Text(x) + ", " + Driver.Text(y) + ", " + Driver.Text(z) + ")";
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		/// Rotates the point: v + 2w(q x v) + 2q x (q x v).
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Vector3 q = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 t = Cross(q, point) * 2;
			return point + t * rotation.w + Cross(q, t);
		}

		private static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white
		{
			get { return new Color(1, 1, 1, 1); }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float) Math.Sin(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		private static readonly System.Random source = new System.Random();

		/// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float) (source.Next(int.MaxValue) / (double) (int.MaxValue - 1));
		}

		/// The upper end is left out.
		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}
	}

	public class Texture : Object
	{
		public int width { get; }
		public int height { get; }

		/// Driver member: a blank placeholder of the given size.
		public Texture(string name, int width, int height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		internal Material Clone()
		{
			return (Material) MemberwiseClone();
		}
	}

	public sealed class Mesh : Object
	{
		public Bounds bounds;
	}

	public sealed class AudioClip : Object
	{
		public float length { get; }

		/// Driver member: a silent clip of the given length in seconds.
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public sealed class GUISkin : Object
	{
	}

	public sealed class Collision
	{
		public Vector3 relativeVelocity { get; }

		internal Collision(Vector3 relativeVelocity)
		{
			this.relativeVelocity = relativeVelocity;
		}
	}

	public struct RaycastHit
	{
		public Rigidbody rigidbody;
		public float distance;
	}
}
