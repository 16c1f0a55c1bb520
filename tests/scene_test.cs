// Shared by the tests: the example's scene, built anew for each test, and small readers of what a frame drew.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class scene_test
{
	protected scene_test()
	{
		scene.Build();
	}

	protected static void Frames(int _count)
	{
		for (int i = 0; i < _count; i++) Host.Frame();
	}

	// A touch that begins at a point given in GUI coordinates.
	protected static void TouchGui(float _x, float _y)
	{
		Host.Touch(_x, Screen.height - _y);
		Host.Frame();
	}

	protected static void ClickGui(float _x, float _y)
	{
		Host.Click(_x, _y);
		Host.Frame();
	}

	protected static bool Drawn(string _line)
	{
		return Host.drawn.Any(line => line.StartsWith(_line));
	}

	protected static T Get<T>(object _target, string _field)
	{
		return (T)_target.GetType().GetField(_field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(_target);
	}

	protected static T Find<T>(string _name) where T : Component
	{
		return GameObject.Find(_name).GetComponent<T>();
	}
}
