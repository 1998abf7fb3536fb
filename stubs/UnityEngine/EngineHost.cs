// Stand-in for the part of Unity's player that runs a scene (Unity is not here): it steps frames,
// feeds the pointer, sends pause and quit, and keeps what the last repaint drew.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();

		public static List<Drawn> LastRepaint { get; private set; } = new List<Drawn>();

		/// <summary>
		/// One frame: Start before a behaviour's first Update, then Update (tweens among them),
		/// coroutines, LateUpdate, OnGUI for the pointer's event and to repaint; destroyed objects go last.
		/// </summary>
		public static void Step()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			Each("Update");
			foreach(MonoBehaviour b in Running())
			{
				foreach(Coroutine c in b.coroutines.Where(c => c.Due).ToList())
				{
					if(!c.Resume())
					{
						b.coroutines.Remove(c);
					}
				}
			}
			Each("LateUpdate");
			if(Input.pressed || Input.released)
			{
				GUIPass(Input.pressed ? EventType.MouseDown : EventType.MouseUp);
				if(Input.released)
				{
					GUI.hotControl = 0;
				}
			}
			GUI.drawn = new List<Drawn>();
			GUIPass(EventType.Repaint);
			LastRepaint = GUI.drawn;
			Input.pressed = Input.released = false;
			foreach(Object o in toDestroy.ToList())
			{
				Remove(o);
			}
			toDestroy.Clear();
		}

		/// <summary>The pointer's place in GUI coordinates (origin top-left), and whether it is held.</summary>
		public static void SetPointer(float x, float y, bool down)
		{
			Input.pointer = new Vector2(x, y);
			Input.pressed = down && !Input.down;
			Input.released = !down && Input.down;
			Input.down = down;
		}

		public static void SendPause(bool paused)
		{
			foreach(MonoBehaviour b in Running().ToList())
			{
				b.Call("OnApplicationPause", paused);
			}
		}

		public static void Quit()
		{
			Each("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		/// <summary>For the tests: every object gone, time at 0, no pointer, PlayerPrefs empty.</summary>
		public static void Reset()
		{
			objects.Clear();
			toDestroy.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			Input.down = Input.pressed = Input.released = false;
			GUI.hotControl = 0;
			LastRepaint = new List<Drawn>();
			PlayerPrefs.DeleteAll();
		}

		private static IEnumerable<MonoBehaviour> Running()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		private static void Each(string method)
		{
			foreach(MonoBehaviour b in Running())
			{
				if(b.gameObject.activeSelf)
				{
					b.Call(method);
				}
			}
		}

		private static void GUIPass(EventType type)
		{
			Event.current = new Event { type = type, mousePosition = Input.pointer };
			GUI.controlId = 0;
			GUI.groups.Clear();
			foreach(MonoBehaviour b in Running().Where(b => b.Has("OnGUI")))
			{
				GUI.color = Color.white;
				b.Call("OnGUI");
			}
		}

		private static void Remove(Object o)
		{
			o.destroyed = true;
			if(o is GameObject go)
			{
				objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
				go.transform.children.ToList().ForEach(t => Remove(t.gameObject));
			}
			else if(o is Component c)
			{
				c.gameObject.components.Remove(c);
			}
		}
	}
}
