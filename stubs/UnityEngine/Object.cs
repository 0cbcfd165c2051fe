// Stand-in for the Unity engine, not Unity itself: objects, components and the transform
// hierarchy, written from what the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}
		public static bool operator ==(Object a, Object b)
		{
			return a && b ? ReferenceEquals(a, b) : (bool)a == (bool)b;
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// Copies a GameObject with its components and children; given a component, returns the
		// copy's matching component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject source = part ? part.gameObject : (GameObject)original;
			GameObject copy = Copy(source, source.name + "(Clone)");
			copy.active = true;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return part ? copy.components[source.components.IndexOf(part)] : copy;
		}
		static GameObject Copy(GameObject source, string name)
		{
			GameObject copy = new GameObject(name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach(Component part in source.components)
			{
				Component twin = (Component)part.MemberwiseClone();
				twin.gameObject = copy;
				Renderer renderer = twin as Renderer;
				if(renderer)
				{
					renderer.material = new Material { mainTexture = renderer.material.mainTexture };
				}
				copy.components.Add(twin);
			}
			foreach(Transform child in source.transform)
			{
				Copy(child.gameObject, child.name).transform.Attach(copy.transform);
			}
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			GameObject target = obj as GameObject;
			if(target)
			{
				Host.doomed.Add(target);
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		// Marks this one object active or not; its children follow it while it is inactive.
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Host.objects.Add(this);
		}

		internal bool live
		{
			get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.live); }
		}

		// Like Unity's serializer, gives every public list field that is null an empty list.
		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T();
			part.gameObject = this;
			foreach(FieldInfo field in typeof(T).GetFields())
			{
				if(field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(part) == null)
				{
					field.SetValue(part, Activator.CreateInstance(field.FieldType));
				}
			}
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach(Component part in components)
			{
				if(part is T)
				{
					return (T)part;
				}
			}
			return null;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach(Transform child in transform)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.objects.Find(candidate => candidate.tag == tag && candidate.live);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		// Runs the routine up to its first yield at once, then on in the frames that follow.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Advance(new Host.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Quaternion turn = Quaternion.identity;
		// The angles last set, kept as Unity keeps them, so that adding to them turns on past 90.
		Vector3? angles;
		Transform up;
		List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 place = position;
				Quaternion facing = rotation;
				Attach(value);
				position = place;
				rotation = facing;
			}
		}
		internal void Attach(Transform parent)
		{
			if(up)
			{
				up.children.Remove(this);
			}
			up = parent;
			if(parent)
			{
				parent.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return up ? up.position + up.rotation * localPosition : localPosition; }
			set { localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value; }
		}
		public Quaternion rotation
		{
			get { return up ? up.rotation * turn : turn; }
			set { localRotation = up ? Quaternion.Inverse(up.rotation) * value : value; }
		}
		public Quaternion localRotation
		{
			get { return turn; }
			set
			{
				turn = value;
				angles = null;
			}
		}
		public Vector3 localEulerAngles
		{
			get { return angles ?? turn.eulerAngles; }
			set
			{
				turn = Quaternion.Euler(value);
				angles = value;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index)
		{
			return children[index];
		}
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 to = worldPosition - position;
			double pitch = Math.Atan2(-to.y, Math.Sqrt(to.x * to.x + to.z * to.z));
			rotation = Quaternion.Euler(new Vector3((float)(pitch * 180 / Math.PI), (float)(Math.Atan2(to.x, to.z) * 180 / Math.PI), 0));
		}
		// Turns in local space, by degrees.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = turn * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
		}
	}
}
