// Stand-in for the Unity engine, not Unity itself: the frame loop that calls the scripts, with
// time, input, the screen and the console. Nothing is drawn; Host.Show prints the screen as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The host's side: the scene's objects and one frame of the loop.
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wake;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// Empties the scene and starts the clock and the input afresh.
		public static void Clear()
		{
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			touching.Clear();
			GUI.drawn.Clear();
			Time.time = 0;
			Input.mousePosition = Vector3.zero;
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Debug.last = null;
			Debug.repeats = 0;
		}

		// Awake, Start, OnMouseDown, Update, coroutines, physics, OnGUI, then the destructions.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> scripts = Scripts();
			foreach(MonoBehaviour script in scripts)
			{
				if(!script.awake)
				{
					script.awake = true;
					// Awake runs at the start of the next frame after a script is added here,
					// unlike Unity, which calls it as soon as an active object is created or
					// instantiated.
					Send(script, "Awake");
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(!script.started && script.gameObject.live)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			if(Input.GetMouseButtonDown(0))
			{
				MouseDown();
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(script.started && script.gameObject.live)
				{
					Send(script, "Update");
				}
			}
			List<Routine> waiting = routines;
			routines = new List<Routine>();
			foreach(Routine routine in waiting)
			{
				// An inactive object's coroutines stop.
				if(!routine.owner.gameObject.live)
				{
					continue;
				}
				if(Time.time >= routine.wake)
				{
					Advance(routine);
				}
				else
				{
					routines.Add(routine);
				}
			}
			Physics(deltaTime);
			GUI.drawn.Clear();
			foreach(MonoBehaviour script in Scripts())
			{
				if(script.started)
				{
					// OnGUI is called once a frame here, unlike Unity, which calls it at least
					// twice a frame, for layout and repaint, and again for each input event.
					Send(script, "OnGUI");
				}
			}
			foreach(GameObject target in doomed)
			{
				target.transform.Attach(null);
				Kill(target);
			}
			doomed.Clear();
			Input.down.Clear();
			Input.up.Clear();
		}

		// Prints what the screen holds: what OnGUI drew in the last frame, the GUI textures and
		// texts, and every object with a renderer.
		public static void Show()
		{
			foreach(string line in GUI.drawn)
			{
				Debug.Print(line);
			}
			foreach(GameObject shown in objects)
			{
				if(!shown.live)
				{
					continue;
				}
				GUITexture texture = shown.GetComponent<GUITexture>();
				GUIText text = shown.GetComponent<GUIText>();
				Renderer renderer = shown.GetComponent<Renderer>();
				if(texture)
				{
					Debug.Print(shown.name + ": texture " + Name(texture.texture) + " " + texture.pixelInset + " " + texture.color);
				}
				if(text)
				{
					Debug.Print(shown.name + ": text \"" + text.text + "\"");
				}
				if(renderer)
				{
					Debug.Print(shown.name + " at " + shown.transform.position + ": " + Name(renderer.material.mainTexture));
				}
			}
		}
		static string Name(Object shown)
		{
			return shown ? shown.name : "none";
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject owner in objects)
			{
				if(owner.live)
				{
					foreach(Component part in owner.components)
					{
						if(part is MonoBehaviour)
						{
							scripts.Add((MonoBehaviour)part);
						}
					}
				}
			}
			return scripts;
		}

		// Calls a message by name, private or public, and prints what a script throws.
		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			(Type, string) key = (script.GetType(), message);
			MethodInfo method;
			if(!messages.TryGetValue(key, out method))
			{
				messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				if(method != null)
				{
					method.Invoke(script, args);
				}
			}
			catch(TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}
		static void SendAll(GameObject owner, string message, params object[] args)
		{
			foreach(Component part in owner.components.ToArray())
			{
				if(part is MonoBehaviour)
				{
					Send((MonoBehaviour)part, message, args);
				}
			}
		}
		static void Report(Exception e)
		{
			Debug.Print(e.GetType().Name + ": " + e.Message + " (in " + e.TargetSite.DeclaringType.Name + "." + e.TargetSite.Name + ")");
		}

		internal static void Advance(Routine routine)
		{
			try
			{
				if(!routine.steps.MoveNext())
				{
					return;
				}
			}
			catch(Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		// Rigidbodies move; colliders that have just begun to overlap, one of them a trigger, get
		// OnTriggerEnter on both sides.
		static void Physics(float deltaTime)
		{
			List<SphereCollider> colliders = new List<SphereCollider>();
			List<Vector3> centres = new List<Vector3>();
			foreach(GameObject owner in objects)
			{
				if(!owner.live)
				{
					continue;
				}
				Rigidbody body = owner.GetComponent<Rigidbody>();
				SphereCollider collider = owner.GetComponent<SphereCollider>();
				if(body)
				{
					owner.transform.position += body.velocity * deltaTime;
				}
				if(collider)
				{
					colliders.Add(collider);
					centres.Add(owner.transform.position);
				}
			}
			HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
			for(int i = 0; i < colliders.Count; i++)
			{
				for(int j = i + 1; j < colliders.Count; j++)
				{
					SphereCollider a = colliders[i];
					SphereCollider b = colliders[j];
					// A pair fires here with no Rigidbody on either side, unlike Unity, which
					// sends OnTriggerEnter only when at least one of the two colliders has a
					// Rigidbody.
					if((a.isTrigger || b.isTrigger) && (centres[i] - centres[j]).magnitude < a.radius + b.radius)
					{
						now.Add((a, b));
						if(!touching.Contains((a, b)))
						{
							SendAll(a.gameObject, "OnTriggerEnter", b);
							SendAll(b.gameObject, "OnTriggerEnter", a);
						}
					}
				}
			}
			touching = now;
		}

		// OnMouseDown for the nearest collider along the camera's ray through the pointer.
		static void MouseDown()
		{
			Camera camera = Camera.mainCamera;
			Vector3 from = camera.transform.position;
			Vector3 ray = (camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1)) - from).normalized;
			GameObject nearest = null;
			float distance = float.MaxValue;
			foreach(GameObject owner in objects)
			{
				SphereCollider collider = owner.live ? owner.GetComponent<SphereCollider>() : null;
				Vector3 to = owner.transform.position - from;
				float along = to.x * ray.x + to.y * ray.y + to.z * ray.z;
				if(collider && along > 0 && along < distance && (to - ray * along).magnitude <= collider.radius)
				{
					nearest = owner;
					distance = along;
				}
			}
			if(nearest)
			{
				SendAll(nearest, "OnMouseDown");
			}
		}

		static void Kill(GameObject target)
		{
			objects.Remove(target);
			target.destroyed = true;
			target.transform.destroyed = true;
			foreach(Component part in target.components)
			{
				part.destroyed = true;
			}
			foreach(Transform child in target.transform)
			{
				Kill(child.gameObject);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode
	{
		A, D, S, W, Space, UpArrow, DownArrow, Mouse0
	}

	public static class Input
	{
		// From the bottom-left of the screen, in pixels.
		public static Vector3 mousePosition;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> up = new HashSet<KeyCode>();

		// For the host: a Down or Up lasts the next frame.
		public static void Press(KeyCode key)
		{
			if(held.Add(key))
			{
				down.Add(key);
			}
		}
		public static void Release(KeyCode key)
		{
			if(held.Remove(key))
			{
				up.Add(key);
			}
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}
		public static bool GetMouseButtonDown(int button)
		{
			return GetKeyDown(KeyCode.Mouse0 + button);
		}
		public static bool GetMouseButtonUp(int button)
		{
			return GetKeyUp(KeyCode.Mouse0 + button);
		}
		public static float GetAxis(string axisName)
		{
			bool forward = GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow);
			bool backward = GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow);
			// Vertical jumps straight to -1, 0 or 1 here, unlike Unity's default axis, which eases
			// towards them; every other name gives 0 here, while Unity maps Horizontal to A, D and
			// the arrows and throws for an axis that is not set up.
			return axisName == "Vertical" ? (forward ? 1 : 0) - (backward ? 1 : 0) : 0;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is a fixed 800 by 600 unless assigned here, unlike Unity, where these are
		/// read-only and give the real window's size.
		/// </summary>
		public static int width = 800;
		public static int height = 600;
		public static bool showCursor = true;
	}

	public static class Debug
	{
		internal static string last;
		internal static int repeats;

		public static void Log(object message)
		{
			Print(message + "");
		}
		// A line equal to the one just before it is counted, not printed again.
		internal static void Print(string line)
		{
			if(line == last)
			{
				repeats++;
				return;
			}
			if(repeats > 0)
			{
				Console.WriteLine("(the line above " + repeats + " more times)");
			}
			Console.WriteLine(line);
			last = line;
			repeats = 0;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
