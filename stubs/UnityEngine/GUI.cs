// Stand-in for the Unity engine's immediate-mode GUI, pointer input and screen (Unity is not here).
// Nothing is rendered: each repaint records what it drew, for EngineHost.LastRepaint.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown,
		MouseUp,
		Repaint,
		Used
	}

	public class Event
	{
		public static Event current { get; internal set; } = new Event { type = EventType.Repaint };

		public EventType type;
		/// <summary>In GUI coordinates: origin top-left.</summary>
		public Vector2 mousePosition;

		public void Use()
		{
			type = EventType.Used;
		}
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyle
	{
		public string name = string.Empty;

		public static implicit operator GUIStyle(string styleName)
		{
			return new GUIStyle { name = styleName };
		}
	}

	/// <summary>One thing a repaint drew: a texture by resource path, a button by style name.</summary>
	public struct Drawn
	{
		public string kind;
		public string name;
		public Rect rect;
		public float alpha;

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1} {2:0.#} {3:0.#} {4:0.#} {5:0.#} {6:0.##}", kind, name, rect.x, rect.y, rect.width, rect.height, alpha);
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		internal static int controlId;
		internal static int hotControl;
		internal static readonly Stack<Vector2> groups = new Stack<Vector2>();
		internal static List<Drawn> drawn = new List<Drawn>();

		public static void BeginGroup(Rect position)
		{
			Rect r = OnScreen(position);
			groups.Push(new Vector2(r.x, r.y));
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			if(Event.current.type == EventType.Repaint && image != null)
			{
				Record("texture", image.name, OnScreen(position));
			}
		}

		public static bool Button(Rect position, string text)
		{
			return Control(position, "button", false);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Control(position, style.name, false);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			return Control(position, style.name != string.Empty ? style.name : image.name, false);
		}

		public static bool RepeatButton(Rect position, string text)
		{
			return Control(position, "button", true);
		}

		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			return Control(position, style.name, true);
		}

		/// <summary>
		/// A press goes to the first control under it. A button fires on the release of its own press
		/// over it; a repeat button on every repaint while it holds the press under the pointer.
		/// </summary>
		private static bool Control(Rect position, string styleName, bool repeat)
		{
			int id = ++controlId;
			Rect r = OnScreen(position);
			Event e = Event.current;
			bool over = r.Contains(e.mousePosition);
			switch(e.type)
			{
				case EventType.MouseDown:
					if(over)
					{
						hotControl = id;
						e.Use();
					}
					return false;
				case EventType.MouseUp:
					if(hotControl != id)
					{
						return false;
					}
					hotControl = 0;
					e.Use();
					return !repeat && over;
				case EventType.Repaint:
					Record("button", styleName, r);
					return repeat && hotControl == id && over;
			}
			return false;
		}

		private static Rect OnScreen(Rect r)
		{
			if(groups.Count > 0)
			{
				r.x += groups.Peek().x;
				r.y += groups.Peek().y;
			}
			return r;
		}

		private static void Record(string kind, string name, Rect r)
		{
			drawn.Add(new Drawn { kind = kind, name = name, rect = r, alpha = color.a });
		}
	}

	public static class Input
	{
		internal static Vector2 pointer;
		internal static bool down, pressed, released;

		/// <summary>Origin bottom-left, as in Unity.</summary>
		public static Vector3 mousePosition { get { return new Vector3(pointer.x, Screen.height - pointer.y, 0); } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}
