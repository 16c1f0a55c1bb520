// Stand-in for the Unity engine (not Unity): the value types the scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y) { x = _x; y = _y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator -(Vector2 _a) { return new Vector2(-_a.x, -_a.y); }
		public static Vector2 operator /(Vector2 _a, float _d) { return new Vector2(_a.x / _d, _a.y / _d); }
		public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }

		public static float Distance(Vector3 _a, Vector3 _b)
		{
			Vector3 d = _a - _b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Kept as Euler angles: nothing here turns a rotation.
	public struct Quaternion
	{
		internal Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float _x, float _y, float _width, float _height) { x = _x; y = _y; width = _width; height = _height; }

		public Vector2 position { get { return new Vector2(x, y); } }

		public bool Contains(Vector2 _point)
		{
			return _point.x >= Math.Min(x, x + width) && _point.x < Math.Max(x, x + width) && _point.y >= Math.Min(y, y + height) && _point.y < Math.Max(y, y + height);
		}

		public override string ToString() { return "(" + Math.Round(x) + ", " + Math.Round(y) + ", " + Math.Round(width) + "x" + Math.Round(height) + ")"; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a = 1f) { r = _r; g = _g; b = _b; a = _a; }

		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }

		public static implicit operator Color(Color32 _c) { return new Color(_c.r / 255f, _c.g / 255f, _c.b / 255f, _c.a / 255f); }

		public override string ToString() { return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte _r, byte _g, byte _b, byte _a) { r = _r; g = _g; b = _b; a = _a; }

		public static implicit operator Color32(Color _c)
		{
			return new Color32((byte)Math.Round(_c.r * 255), (byte)Math.Round(_c.g * 255), (byte)Math.Round(_c.b * 255), (byte)Math.Round(_c.a * 255));
		}
	}
}
