// Stands in for the Unity engine's value types: Vector2, Vector3 and Color, with only the members that the game's code calls.
namespace UnityEngine
{
	/// <summary>
	/// A 2D point; it converts to a Vector3 with z 0.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}
	}

	/// <summary>
	/// A 3D point or direction.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);
		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);
		public static readonly Vector3 right = new Vector3(1f, 0f, 0f);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set(float newX, float newY, float newZ)
		{
			x = newX;
			y = newY;
			z = newZ;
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

		public static Vector3 operator *(float d, Vector3 a)
		{
			return a * d;
		}
	}

	/// <summary>
	/// A colour with channels from 0 to 1.
	/// </summary>
	public struct Color
	{
		public float r, g, b, a;

		public static readonly Color white = new Color(1f, 1f, 1f);
		public static readonly Color cyan = new Color(0f, 1f, 1f);
		public static readonly Color yellow = new Color(1f, 0.92f, 0.016f);
		public static readonly Color red = new Color(1f, 0f, 0f);
		public static readonly Color blue = new Color(0f, 0f, 1f);

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}
}
