// Stand-in for the Unity engine, not Unity itself: the camera, physics, rendering, sound and GUI
// components that the game's scripts use. Nothing is drawn and nothing is heard: a sound that
// starts prints one line, and what the GUI draws is kept for Host.Show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The camera tagged MainCamera.
		public static Camera mainCamera
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged ? tagged.GetComponent<Camera>() : null;
			}
		}

		// The point at distance position.z in front of this perspective camera, under that pixel.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float high = (float)Math.Tan(fieldOfView * Math.PI / 360) * position.z;
			float wide = high * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x * 2 / Screen.width - 1) * wide, (position.y * 2 / Screen.height - 1) * high, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	// Moves its object by velocity each frame; there is no gravity.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Texture : Object
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object
	{
		// In seconds.
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end;

		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			end = Time.time + clip.length;
			Debug.Print("sound: " + name + " plays " + clip.name);
		}
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Print("sound: " + name + " plays " + clip.name);
		}
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	// Rects count from the top-left of the screen.
	public static class GUI
	{
		internal static List<string> drawn = new List<string>();

		// True in the frame in which the left button goes down inside the rect.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button \"" + text + "\" " + position);
			float x = Input.mousePosition.x;
			float y = Screen.height - Input.mousePosition.y;
			return Input.GetMouseButtonDown(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
		public static string TextArea(Rect position, string text, GUIStyle style)
		{
			drawn.Add("text \"" + text + "\" " + position);
			return text;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
