// Stand-in for the game engine's UnityEngine API. The engine is the host and is not rebuilt: this holds
// only the members the game's scripts call. It draws, sounds and simulates nothing: the ground is flat at
// height 0, a clip plays by printing its name, and StandIn runs the frame loop that the engine would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	internal static List<Component> all = new List<Component>();
	public string name;

	/// <summary>
	/// Only null converts to false here; in Unity a destroyed object also converts to false.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;

	public static Object FindObjectOfType(Type type) => all.Find(c => type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
}

public class GameObject : Object
{
	public readonly Transform transform;
	public bool activeSelf = true;

	public GameObject(string name)
	{
		this.name = name;
		transform = AddComponent<Transform>();
	}

	internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component, new()
	{
		T c = new T { gameObject = this };
		all.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component => all.Find(c => c.gameObject == this && c is T) as T;
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public Renderer renderer => GetComponent<Renderer>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component { }

public class MonoBehaviour : Behaviour
{
	internal bool started;
}

// The stand-in's own part, with no engine counterpart: the scene's reset and frame loop.
public static class StandIn
{
	// Empties the scene, as loading a new scene does, and resets the engine's statics.
	public static void NewScene()
	{
		Object.all.Clear();
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		GUI.matrix = Matrix4x4.identity;
	}

	// Start once for each newly active behaviour, then Update, then OnGUI.
	public static void Frame(float seconds)
	{
		Time.deltaTime = seconds * Time.timeScale;
		foreach (string message in new[] { "Start", "Update", "OnGUI" })
			for (int i = 0; i < Object.all.Count; i++)
			{
				MonoBehaviour b = Object.all[i] as MonoBehaviour;
				// No Awake or OnEnable is ever sent here, unlike Unity, which sends both before
				// Start.
				if (b == null || !b.gameObject.activeInHierarchy || (message == "Start") == b.started)
					continue;
				b.started = true;
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
			}
	}
}

public class Transform : Component
{
	/// <summary>
	/// A plain field: moving a parent does not move its children here, unlike Unity, where position
	/// is in world space and children follow their parent.
	/// </summary>
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Transform parent;

	public Vector3 up => rotation * new Vector3(0, 1, 0);

	public Vector3 eulerAngles
	{
		get
		{
			Quaternion q = rotation;
			return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1))),
				Degrees(Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y))),
				Degrees(Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z))));
		}
		set => rotation = Quaternion.Euler(value.x, value.y, value.z);
	}

	static float Degrees(double radians) => Mathf.Repeat((float)(radians * 180 / Math.PI), 360);

	public Vector3 TransformPoint(Vector3 p) => position + rotation * p;

	public void LookAt(Transform target)
	{
		Vector3 d = target.position - position;
		rotation = Quaternion.Euler(Degrees(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
	}
}

public struct Vector2
{
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
	public static Vector2 up => new Vector2(0, 1);
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
	public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));

	public static float Angle(Vector2 from, Vector2 to)
	{
		float d = Distance(from, zero) * Distance(to, zero);
		return d < 1e-15f ? 0 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1, 1)) * 180 / Math.PI);
	}
}

public struct Vector3
{
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
	public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
}

public struct Quaternion
{
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);

	// About z, then x, then y.
	public static Quaternion Euler(float x, float y, float z)
	{
		double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
		return new Quaternion(0, (float)Math.Sin(hy), 0, (float)Math.Cos(hy)) * new Quaternion((float)Math.Sin(hx), 0, 0, (float)Math.Cos(hx))
			* new Quaternion(0, 0, (float)Math.Sin(hz), (float)Math.Cos(hz));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
		a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
		a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
		a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
		a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

	// v + 2w(u x v) + 2u x (u x v), with u the vector part.
	public static Vector3 operator *(Quaternion q, Vector3 v)
	{
		Vector3 u = new Vector3(q.x, q.y, q.z), t = Cross(u, v) * 2;
		return v + t * q.w + Cross(u, t);
	}

	static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public static class Mathf
{
	public static float Abs(float f) => Math.Abs(f);
	public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	internal static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;

	public static float LerpAngle(float a, float b, float t)
	{
		float delta = Repeat(b - a, 360);
		return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
	}
}

public struct Rect
{
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public Vector2 center => new Vector2(x + width / 2, y + height / 2);
	public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
}

// Only the 2D part that GUI rotation touches.
public struct Matrix4x4
{
	public float m00, m01, m03, m10, m11, m13;
	public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1 };
}

public static class Screen
{
	public static int height, sleepTimeout;
}

public static class SleepTimeout
{
	public const int NeverSleep = -1;
}

public static class Time
{
	public static float deltaTime, timeScale = 1;
}

public enum TouchPhase { Began, Moved, Ended, Canceled }

public struct Touch
{
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input
{
	public static Touch[] touches = new Touch[0];
}

public class Renderer : Component
{
	public int sortingOrder, sortingLayerID;
}

public class Texture : Object { }

public class Texture2D : Texture { }

public static class GUI
{
	public static Matrix4x4 matrix = Matrix4x4.identity;
	/// <summary>
	/// Draws nothing here, unlike Unity's GUI.DrawTexture.
	/// </summary>
	public static void DrawTexture(Rect position, Texture image) { }
}

public static class GUIUtility
{
	public static void RotateAroundPivot(float angle, Vector2 p)
	{
		float c = (float)Math.Cos(angle * Math.PI / 180), s = (float)Math.Sin(angle * Math.PI / 180);
		Matrix4x4 m = GUI.matrix;
		GUI.matrix = new Matrix4x4
		{
			m00 = c * m.m00 - s * m.m10, m01 = c * m.m01 - s * m.m11, m03 = c * m.m03 - s * m.m13 + p.x - c * p.x + s * p.y,
			m10 = s * m.m00 + c * m.m10, m11 = s * m.m01 + c * m.m11, m13 = s * m.m03 + c * m.m13 + p.y - s * p.x - c * p.y
		};
	}
}

// Plain values: there is no physics step.
public class WheelCollider : Component
{
	public Vector3 center;
	/// <summary>
	/// rpm can be set here, as the tests do, while Unity's WheelCollider.rpm is read-only.
	/// </summary>
	public float radius = 0.5f, suspensionDistance = 0.3f, steerAngle, rpm, motorTorque;
}

public struct RaycastHit
{
	public Vector3 point;
}

public static class Physics
{
	// The stand-in's world is flat ground at height 0.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
	{
		float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
		float distance = -origin.y * length / direction.y;
		hit = new RaycastHit { point = origin + direction * (distance / length) };
		return origin.y >= 0 && direction.y < 0 && distance <= maxDistance;
	}
}

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
	public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
}

public class ExecuteInEditMode : Attribute { }

public class ContextMenu : Attribute
{
	public ContextMenu(string itemName) { }
}
