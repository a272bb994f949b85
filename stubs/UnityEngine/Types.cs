// Stand-in for the Unity engine's value types, static services and plain components that src/ uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, writable fields, where Unity's width and height are read-only and
		/// follow the real display.
		/// </summary>
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class Application
	{
		public static string productName = "", bundleIdentifier = "";
		/// <summary>
		/// Reports Android unless the host assigns another value, where Unity's platform is
		/// read-only and gives the real one.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel => Engine.sceneIndex;
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
		/// <summary>
		/// Plain fields that change nothing here, since AudioSource only prints.
		/// </summary>
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>Input values the host holds: axes, the phone's tilt and one finger's move for a frame.</summary>
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch? touch;
		public static Vector3 acceleration;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static int touchCount => touch == null ? 0 : 1;
		public static Touch GetTouch(int index) => touch.Value;

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
		public static void Swipe(float dx) => touch = new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) };
		internal static void EndFrame() => touch = null;
	}

	/// <summary>Kept in a text file in the working folder: read on first use, written by Save.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(FileName))
						foreach (string[] p in File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)))
							prefs[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
				}
				return prefs;
			}
		}

		static T Get<T>(string key, T defaultValue) => Prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Prefs[key] = value;
		public static void SetFloat(string key, float value) => Prefs[key] = value;
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteAll() => Prefs.Clear();

		/// <summary>
		/// Only this call writes the file; Unity also writes the prefs when the application quits.
		/// </summary>
		public static void Save() => File.WriteAllLines(FileName, Prefs.Select(p =>
			p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
	}

	public class Collider : Component { }

	/// <summary>Moves its transform by the motion given; there is no physics here.</summary>
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object { }

	/// <summary>Blank: it has a size and no pixels.</summary>
	public class Texture2D : Texture
	{
		internal int width, height;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public enum TextureFormat { RGB24 }

	public enum TextAnchor { LowerCenter }

	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name + " (Instance)"; mainTexture = source.mainTexture; }
	}

	/// <summary>material, as in Unity, gives the renderer its own copy of the shared material on first use.</summary>
	public class MeshRenderer : Component
	{
		public Material sharedMaterial;
		[NonSerialized] bool own;

		public Material material
		{
			get
			{
				if (!own && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					own = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				own = false;
			}
		}
	}

	/// <summary>No animation runs here.</summary>
	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
	}

	public class AudioClip : Object { }

	/// <summary>Prints what it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Debug.Log("Audio: play " + clip?.name);
		public void Stop() => Debug.Log("Audio: stop " + clip?.name);
		public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("Audio: one shot " + clip?.name);
	}

	public class Canvas : Behaviour { }

	public class Sprite : Object { }

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class TextAreaAttribute : Attribute { }
	public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		float fill = 1;

		/// <summary>Kept between 0 and 1, as in Unity.</summary>
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }

		public void SetNativeSize() { }
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Engine.SceneName(Engine.sceneIndex) };
	}
}
