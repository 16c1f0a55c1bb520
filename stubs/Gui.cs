// Stand-in for Unity's immediate-mode GUI (not Unity, not a renderer): each draw call adds one line of text
// to the frame's record (what, where on screen, text or texture name, GUI.color), and a click of the frame
// goes to the first button or slider that holds it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
		public bool wordWrap;
		public float fixedWidth;
		public float fixedHeight;
		public GUIStyleState normal = new GUIStyleState();

		public static implicit operator GUIStyle(string _name)
		{
			return new GUIStyle { name = _name };
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle horizontalSlider = new GUIStyle();
		public GUIStyle horizontalSliderThumb = new GUIStyle();
		public GUIStyle verticalSlider = new GUIStyle();
		public GUIStyle verticalSliderThumb = new GUIStyle();
		public GUIStyle horizontalScrollbar = new GUIStyle();
		public GUIStyle horizontalScrollbarThumb = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
	}

	public static class GUI
	{
		static GUISkin skin_set;
		static GUISkin skin_default = new GUISkin();
		static Vector2? click;
		static Stack<Vector2> scroll_offsets = new Stack<Vector2>();
		internal static Vector2 offset;

		public static Color color = Color.white;
		public static int depth;

		// A null skin means the default one.
		public static GUISkin skin { get { return skin_set ? skin_set : skin_default; } set { skin_set = value; } }

		internal static void Begin(Vector2? _click)
		{
			click = _click;
			color = Color.white;
			depth = 0;
			skin_set = null;
			scroll_offsets.Clear();
			offset = Vector2.zero;
			GUILayout.groups.Clear();
		}

		internal static void Record(string _what, Rect _rect, string _content, string _more = "")
		{
			Host.drawn.Add(_what + " " + _rect + " \"" + _content + "\"" + _more + " " + color);
		}

		internal static Rect Shift(Rect _rect)
		{
			return new Rect(_rect.x + offset.x, _rect.y + offset.y, _rect.width, _rect.height);
		}

		// The frame's click, taken by the first control that holds it.
		internal static Vector2? Hit(Rect _screen_rect)
		{
			Vector2? point = click;
			if (point == null || !_screen_rect.Contains(point.Value)) return null;
			click = null;
			return point;
		}

		public static bool Button(Rect _rect, string _text)
		{
			Rect rect = Shift(_rect);
			Record("Button", rect, _text);
			return Hit(rect) != null;
		}

		public static bool Button(Rect _rect, string _text, GUIStyle _style)
		{
			return Button(_rect, _text);
		}

		public static void Label(Rect _rect, string _text, GUIStyle _style)
		{
			Record("Label", Shift(_rect), _text, " size " + _style.fontSize);
		}

		public static void Box(Rect _rect, string _text)
		{
			Record("Box", Shift(_rect), _text);
		}

		public static void DrawTexture(Rect _rect, Texture _texture)
		{
			Record("DrawTexture", Shift(_rect), _texture ? _texture.name : string.Empty);
		}

		public static Vector2 BeginScrollView(Rect _position, Vector2 _scroll, Rect _view)
		{
			Rect rect = Shift(_position);
			Record("ScrollView", rect, string.Empty);
			scroll_offsets.Push(offset);
			offset = new Vector2(rect.x - _scroll.x, rect.y - _scroll.y);
			return _scroll;
		}

		public static void EndScrollView()
		{
			offset = scroll_offsets.Pop();
		}

		// A click on the track moves the value to the click: left (or top) is the first end, right (or bottom) the second.
		public static float HorizontalSlider(Rect _rect, float _value, float _left, float _right)
		{
			Rect rect = Shift(_rect);
			Record("HorizontalSlider", rect, _value.ToString());
			Vector2? point = Hit(rect);
			return point == null ? _value : _left + (point.Value.x - rect.x) / rect.width * (_right - _left);
		}

		public static float VerticalSlider(Rect _rect, float _value, float _top, float _bottom)
		{
			Rect rect = Shift(_rect);
			Record("VerticalSlider", rect, _value.ToString());
			Vector2? point = Hit(rect);
			return point == null ? _value : _top + (point.Value.y - rect.y) / rect.height * (_bottom - _top);
		}
	}

	public sealed class GUILayoutOption
	{
		internal bool width;
		internal float value;
	}

	// Lays controls out one after another, down a vertical group or across a horizontal one.
	public static class GUILayout
	{
		internal class Group
		{
			public Vector2 origin;
			public Vector2 cursor;
			public bool horizontal;
			public float extent;
			public string box;
			public int record;
			public Color color;
		}

		internal static Stack<Group> groups = new Stack<Group>();

		static void Begin(Vector2 _origin, bool _horizontal, string _box)
		{
			groups.Push(new Group { origin = _origin, horizontal = _horizontal, box = _box, record = Host.drawn.Count, color = GUI.color });
		}

		static Vector2 Next()
		{
			Group group = groups.Peek();
			return new Vector2(group.origin.x + group.cursor.x, group.origin.y + group.cursor.y);
		}

		static Rect Place(float _width, float _height)
		{
			Vector2 next = Next();
			Group group = groups.Peek();
			if (group.horizontal)
			{
				group.cursor.x += _width;
				group.extent = Math.Max(group.extent, _height);
			}
			else
			{
				group.cursor.y += _height;
				group.extent = Math.Max(group.extent, _width);
			}
			return new Rect(next.x, next.y, _width, _height);
		}

		static void End()
		{
			Group group = groups.Pop();
			float width = group.horizontal ? group.cursor.x : group.extent;
			float height = group.horizontal ? group.extent : group.cursor.y;
			if (group.box != null)
			{
				Color color = GUI.color;
				GUI.color = group.color;
				GUI.Record(group.box, new Rect(group.origin.x, group.origin.y, width, height), string.Empty);
				Host.drawn.Insert(group.record, Host.drawn[Host.drawn.Count - 1]);
				Host.drawn.RemoveAt(Host.drawn.Count - 1);
				GUI.color = color;
			}
			if (groups.Count > 0) Place(width, height);
		}

		static Rect PlaceLabel(int _length, GUILayoutOption[] _options)
		{
			int font = GUI.skin.label.fontSize > 0 ? GUI.skin.label.fontSize : 12;
			float width = _length * font * 0.6f;
			float height = font * 1.4f;
			foreach (GUILayoutOption option in _options)
				if (option.width) width = option.value;
				else height = option.value;
			return Place(width, height);
		}

		public static void BeginArea(Rect _rect)
		{
			Rect rect = GUI.Shift(_rect);
			Begin(new Vector2(rect.x, rect.y), false, null);
		}

		public static void EndArea()
		{
			groups.Pop();
		}

		public static void BeginVertical(params GUILayoutOption[] _options)
		{
			Begin(Next(), false, null);
		}

		public static void EndVertical()
		{
			End();
		}

		public static void BeginHorizontal(GUIStyle _style, params GUILayoutOption[] _options)
		{
			Begin(Next(), true, _style.name);
		}

		public static void EndHorizontal()
		{
			End();
		}

		public static Vector2 BeginScrollView(Vector2 _scroll, params GUILayoutOption[] _options)
		{
			Vector2 next = Next();
			Begin(new Vector2(next.x - _scroll.x, next.y - _scroll.y), false, null);
			return _scroll;
		}

		public static void EndScrollView()
		{
			End();
		}

		public static void Label(string _text, params GUILayoutOption[] _options)
		{
			GUI.Record("Label", PlaceLabel(_text.Length, _options), _text);
		}

		public static void Label(Texture _image, params GUILayoutOption[] _options)
		{
			GUI.Record("Label", PlaceLabel(1, _options), _image ? _image.name : string.Empty);
		}

		public static void Space(float _pixels)
		{
			Place(0, _pixels);
		}

		public static GUILayoutOption Width(float _width)
		{
			return new GUILayoutOption { width = true, value = _width };
		}

		public static GUILayoutOption Height(float _height)
		{
			return new GUILayoutOption { value = _height };
		}
	}
}
