// Stand-in for the Unity engine (not Unity): screen, input, time, assets, sound and the plain components the scripts call.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float _min, float _max)
		{
			return _min + (float)random.NextDouble() * (_max - _min);
		}

		public static int Range(int _min, int _max)
		{
			return random.Next(_min, _max);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180f;

		public static float Sin(float _f) { return (float)Math.Sin(_f); }
		public static float Cos(float _f) { return (float)Math.Cos(_f); }
		public static float Ceil(float _f) { return (float)Math.Ceiling(_f); }
		public static int Clamp(int _value, int _min, int _max) { return Math.Min(Math.Max(_value, _min), _max); }
		public static float Clamp(float _value, float _min, float _max) { return Math.Min(Math.Max(_value, _min), _max); }
	}

	public static class Resources
	{
		// The asset stored under that name by Host.Prefab: the object itself, or its component of that type.
		public static Object Load(string _name, Type _type)
		{
			foreach (GameObject asset in Host.assets)
				if (asset.name == _name)
				{
					if (_type == typeof(GameObject)) return asset;
					foreach (Component component in asset.components)
						if (_type.IsInstanceOfType(component)) return component;
				}
			return null;
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	// A blank placeholder: a name and a size, no pixels.
	public class Texture2D : Texture
	{
		public Texture2D(int _width, int _height)
		{
			width = _width;
			height = _height;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Host.sounds.Add(clip ? clip.name : name);
		}

		public static void PlayClipAtPoint(AudioClip _clip, Vector3 _position, float _volume)
		{
			Host.sounds.Add(_clip.name);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	// Each renderer has a material of its own, a copy's too.
	public class MeshRenderer : Component
	{
		[NonSerialized] Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}
}
