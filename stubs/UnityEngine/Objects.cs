// Stand-in for the Unity engine's objects and components (Unity is not here): only the members that
// the game's scripts call, behaving as the engine does for them. EngineHost runs their frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Carried out at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			EngineHost.toDestroy.Add(obj);
		}

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return (aNull || bNull) ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o && this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			EngineHost.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Only Awake is called, on first activation; Unity also calls OnEnable here and OnDisable
		/// on deactivation, which this stub never calls.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if(value)
			{
				foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				{
					b.WakeUp();
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the types of the component's [RequireComponent] first, then calls Awake.</summary>
		public Component AddComponent(Type type)
		{
			foreach(RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if(GetComponent(req.type) == null)
				{
					AddComponent(req.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if(activeSelf && c is MonoBehaviour b)
			{
				b.WakeUp();
			}
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			if(includeInactive || activeSelf)
			{
				found.AddRange(components.OfType<T>());
				foreach(Transform child in transform.children)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
				}
			}
			return found.ToArray();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return EngineHost.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}

		/// <summary>Calls the named method, private ones too, on every behaviour of an active object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if(!activeSelf)
			{
				return;
			}
			// A message with no receiver is ignored here, whereas Unity's default option logs an
			// error.
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				b.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		internal bool awake;
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs the routine to its first yield at once; EngineHost resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine);
			if(c.Resume())
			{
				coroutines.Add(c);
			}
			return c;
		}

		internal void WakeUp()
		{
			if(!awake)
			{
				awake = true;
				Call("Awake");
			}
		}

		internal bool Has(string methodName)
		{
			return Find(methodName) != null;
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = Find(methodName);
			if(m == null)
			{
				return;
			}
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch(TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private MethodInfo Find(string methodName)
		{
			Type type = GetType();
			if(!methods.TryGetValue((type, methodName), out MethodInfo m))
			{
				for(Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length <= 1);
				}
				methods[(type, methodName)] = m;
			}
			return m;
		}
	}

	public class Coroutine
	{
		private readonly IEnumerator routine;
		private float resumeAt;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool Due { get { return Time.time >= resumeAt; } }

		/// <summary>Runs to the next yield; false once the routine has ended.</summary>
		internal bool Resume()
		{
			if(!routine.MoveNext())
			{
				return false;
			}
			// Anything but WaitForSeconds, null among them, resumes on the next frame.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime / 2);
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field that ignores the parent, unlike Unity, where the world position follows
		/// the parent's transform.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				_parent?.children.Remove(this);
				_parent = value;
				_parent?.children.Add(this);
			}
		}

		/// <summary>Turns by the given degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	/// <summary>
	/// isVisible has a public setter here; in Unity it is read-only and set by culling.
	/// </summary>
	public class Renderer : Component
	{
		/// <summary>Whether a camera sees it; the host sets it.</summary>
		public bool isVisible { get; set; } = true;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Always true here; Unity's Play returns false when there is no default clip.
		/// </summary>
		public bool Play()
		{
			isPlaying = true;
			return true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		private bool stopped;

		public void Stop()
		{
			stopped = true;
		}

		/// <summary>
		/// Stop ends this system's life at once here, while in Unity it stays alive until its
		/// particles die out.
		/// </summary>
		public bool IsAlive(bool withChildren)
		{
			return !stopped || (withChildren && transform.children.Any(t => t.particleSystem != null && t.particleSystem.IsAlive(true)));
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		/// <summary>
		/// Plays nothing, unlike Unity, which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
