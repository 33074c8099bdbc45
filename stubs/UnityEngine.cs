// Stand-in for the Unity engine, which is not rebuilt here: only the members that the script
// calls. The host (the example, a test) makes the parts with new and sets Time.deltaTime.
using System;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here, unlike Unity, where a destroyed object also gives false.
		/// </summary>
		public static implicit operator bool(Object exists)
		{
			return exists != null;
		}
	}

	public class Component : Object
	{
	}

	public class MonoBehaviour : Component
	{
	}

	public enum Space
	{
		Self
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component
	{
		public Vector3 localEulerAngles;

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			// Adds each axis's angle and wraps it to 0–360, unlike Unity, which composes rotations
			// as quaternions.
			localEulerAngles = new Vector3(Turn(localEulerAngles.x + eulers.x), Turn(localEulerAngles.y + eulers.y), Turn(localEulerAngles.z + eulers.z));
		}

		static float Turn(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class AudioSource : Component
	{
		float level = 1f;
		public bool isPlaying;

		public float volume
		{
			get { return level; }
			set { level = Mathf.Clamp(value, 0f, 1f); }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float startSpeed;
		public int maxParticles;

		public bool isStopped
		{
			get { return !isPlaying; }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
