// Stand-in for the Unity engine: materials, sprites, renderers, sound sources, PlayerPrefs and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	/// <summary>material gives this renderer its own copy of what it was given, so colouring one leaves the others alone.</summary>
	public class Renderer : Component
	{
		Material shared;
		bool own;

		public Material material
		{
			get {
				if (!own)
					shared = new Material { name = shared?.name, color = shared?.color ?? Color.white };
				own = true;
				return shared;
			}
			set { shared = value; own = false; }
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>No sound: it only tells whether it plays.</summary>
	public class AudioSource : Component
	{
		bool paused;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Pause() { paused |= isPlaying; isPlaying = false; }

		public void UnPause() { isPlaying |= paused; paused = false; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	/// <summary>A missing key reads 0. Save writes them to the file that the host opened.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> values = new Dictionary<string, float>();
		static string file;

		/// <summary>For the host: reads the prefs that an earlier run saved to this file.</summary>
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[line[0]] = float.Parse(line[1], CultureInfo.InvariantCulture);
		}

		public static int GetInt(string key) => (int)GetFloat(key);
		public static float GetFloat(string key) => values.TryGetValue(key, out float v) ? v : 0;
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>
	/// Loads the placeholder shipped in Resources next to the game: an empty game object for a .prefab,
	/// a Material for a .mat, a Sprite for a .png. The same path gives the same asset.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object asset))
				return asset;
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			switch (Path.GetExtension(file)) {
				case ".prefab": asset = new GameObject(path, true); break;
				case ".mat": asset = new Material { name = path }; break;
				case ".png": asset = new Sprite { name = path }; break;
				default: return null;
			}
			return loaded[path] = asset;
		}

		public static Object Load(string path, Type systemTypeInstance) => systemTypeInstance.IsInstanceOfType(Load(path)) ? Load(path) : null;

		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}
}
