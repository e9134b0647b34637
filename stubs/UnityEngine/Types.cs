// Stand-in for the Unity engine: value types, assets, Animation, ParticleSystem, KeyCode, LogType and attributes.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Texture : Object
	{
	}

	// A blank placeholder: nothing is drawn here.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		readonly string m_Text;

		internal TextAsset(string text)
		{
			m_Text = text;
		}

		public string text
		{
			get { return m_Text; }
		}
	}

	// Clips have no length here: the last one played or queued is the one playing, and Play() plays it again.
	public class Animation : Behaviour
	{
		public string clip;

		public bool Play()
		{
			return clip != null;
		}

		public bool Play(string animation)
		{
			clip = animation;
			return true;
		}

		public void PlayQueued(string animation)
		{
			clip = animation;
		}

		// Nothing runs on its own here, so there is nothing to stop.
		public void Stop()
		{
		}
	}

	// Particles are not drawn here.
	public class ParticleSystem : Component
	{
		public void Play()
		{
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public enum LogType
	{
		Error,
		Warning,
		Log,
		Exception,
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
