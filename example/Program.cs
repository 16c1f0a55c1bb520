// The start: builds the scene, opens the loadout window, then runs the commands read from standard input
// and prints what the frames drew. Commands: frame [N], touch X Y, click X Y, send OBJECT METHOD [INT],
// move OBJECT X Y Z, show OBJECT.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		scene.Build();
		scene.windows.OpenWindow(1);
		Frames(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) continue;
			try
			{
				Run(word);
			}
			catch (Exception error)
			{
				Console.WriteLine("? " + line + ": " + (error.InnerException ?? error).Message);
			}
		}
	}

	static void Run(string[] _word)
	{
		if (_word[0] == "frame") Frames(_word.Length > 1 ? int.Parse(_word[1]) : 1);
		else if (_word[0] == "touch") { Host.Touch(float.Parse(_word[1]), float.Parse(_word[2])); Frames(1); }
		else if (_word[0] == "click") { Host.Click(float.Parse(_word[1]), float.Parse(_word[2])); Frames(1); }
		else if (_word[0] == "send" && _word.Length > 3) Find(_word[1]).SendMessage(_word[2], int.Parse(_word[3]));
		else if (_word[0] == "send") Find(_word[1]).SendMessage(_word[2]);
		else if (_word[0] == "move") Find(_word[1]).transform.position = new Vector3(float.Parse(_word[2]), float.Parse(_word[3]), float.Parse(_word[4]));
		else if (_word[0] == "show") Show(Find(_word[1]));
		else Console.WriteLine("? unknown command: " + _word[0]);
	}

	static GameObject Find(string _name)
	{
		GameObject found = GameObject.Find(_name);
		if (!found) throw new ArgumentException("no active object named " + _name);
		return found;
	}

	static void Frames(int _count)
	{
		for (int i = 0; i < _count; i++) Host.Frame();
		Console.WriteLine("-- frame: " + Host.drawn.Count + " drawn, sounds: " + string.Join(", ", Host.sounds));
		foreach (string drawn in Host.drawn) Console.WriteLine(drawn);
	}

	// The fields of each component, as an inspector shows them.
	static void Show(GameObject _object)
	{
		Console.WriteLine(_object.name + " at " + _object.transform.position);
		foreach (Component component in _object.GetComponents<Component>())
		{
			Console.WriteLine("  " + component.GetType().Name);
			for (Type type = component.GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(component), 3));
		}
	}

	static string Format(object _value, int _depth)
	{
		if (_value is Object) return (Object)_value ? ((Object)_value).name : "null";
		if (_value == null || _value is string || _value.GetType().IsValueType || _depth == 0) return _value == null ? "null" : _value.ToString();
		string text = string.Empty;
		if (_value is IEnumerable)
		{
			foreach (object item in (IEnumerable)_value) text += (text.Length > 0 ? ", " : string.Empty) + Format(item, _depth - 1);
			return "[" + text + "]";
		}
		foreach (FieldInfo field in _value.GetType().GetFields())
			text += (text.Length > 0 ? ", " : string.Empty) + field.Name + "=" + Format(field.GetValue(_value), _depth - 1);
		return "{" + text + "}";
	}
}
