// Stand-in for the Unity engine: Resources, TextAsset, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset() : this(new byte[0]) { }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return new UTF8Encoding(false).GetString(m_Bytes).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	// Only text assets and views are files here; art is not shipped: a prefab with no view file is a blank placeholder, other art gives null as for a missing asset.
	public static class Resources
	{
		static readonly string[] s_TextExtensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type systemTypeInstance)
		{
			bool prefab = systemTypeInstance == typeof(GameObject);
			if (!prefab && !systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string full = Path.Combine(UnityPlayer.ResourcesPath, path);
			foreach (string ext in s_TextExtensions)
			{
				string file = full + ext;
				if (!File.Exists(file)) continue;
				if (prefab) return null;
				lock (s_Loaded)
				{
					if (s_Loaded.TryGetValue(file, out Object cached) && cached) return cached;
					TextAsset asset = new TextAsset(File.ReadAllBytes(file));
					asset.name = Path.GetFileName(path);
					s_Loaded[file] = asset;
					return asset;
				}
			}
			return systemTypeInstance.IsAssignableFrom(typeof(GameObject)) ? Placeholder(path, full + ".prefab") : null;
		}
		// an asset outside the scene: not found, updated or destroyed by a scene load; Instantiate makes a live copy
		static GameObject Placeholder(string path, string file)
		{
			lock (s_Loaded)
			{
				if (s_Loaded.TryGetValue(path, out Object cached) && cached) return (GameObject)cached;
				GameObject asset = AssetObject(Path.GetFileName(path), null);
				if (File.Exists(file)) BuildView(asset.transform, file);
				s_Loaded[path] = asset;
				return asset;
			}
		}
		static GameObject AssetObject(string name, Transform parent)
		{
			GameObject go = new GameObject(null, name);
			UnityPlayer.s_GameObjects.Remove(go);
			go.m_Asset = true;
			go.transform.SetParentRaw(parent);
			return go;
		}
		// a view file holds one line an object: its path below the root ("." for the root; in double quotes when it
		// has spaces), then the names of its components, split by spaces; NAME=VALUE after a component (or Transform) sets that member
		// of it (NAME="VALUE" when it has spaces), a vector as X,Y,Z, an object or component as the path below the root ("." for the
		// root) of an object made on an earlier line, a list of them as their paths split by commas
		static void BuildView(Transform root, string file)
		{
			foreach (string line in File.ReadAllLines(file))
			{
				string text = line.Trim();
				if (text.Length == 0) continue;
				int quote = text[0] == '"' ? text.IndexOf('"', 1) : -1;
				string path = quote > 0 ? text.Substring(1, quote - 1) : text.Split(new[] { ' ', '\t' })[0];
				List<string> words = new List<string>();
				foreach (Match word in Regex.Matches(text.Substring(quote > 0 ? quote + 1 : path.Length), "([^\\s=]+=)\"([^\"]*)\"|\\S+"))
					words.Add(word.Groups[2].Success ? word.Groups[1].Value + word.Groups[2].Value : word.Value);
				Transform t = root;
				foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
				{
					if (part == ".") continue;
					if (part.StartsWith("@")) { PhysicsWorld.AddClip(t, part.Substring(1), words.ToArray()); words.Clear(); break; }
					Transform child = t.Find(part);
					t = child != null ? child : AssetObject(part, t).transform;
				}
				Component last = null;
				foreach (string word in words)
				{
					int eq = word.IndexOf('=');
					if (eq > 0 && last != null) { SetMember(root, last, word.Substring(0, eq), word.Substring(eq + 1), file); continue; }
					Type type = ComponentType(word);
					if (type != null) last = type == typeof(Transform) ? t : t.gameObject.AddComponent(type);
					else Debug.LogError(file + ": no component " + word);
				}
			}
		}
		static Vector3 Vector(string value)
		{
			string[] xyz = value.Split(',');
			return new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture));
		}
		static Transform Referred(Transform root, string path)
		{
			return path == "." ? root : root.Find(path);
		}
		// components of one type, their paths split by commas
		static Array Components(Transform root, string value, Type type)
		{
			string[] paths = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			Array array = Array.CreateInstance(type, paths.Length);
			for (int i = 0; i < paths.Length; i++) array.SetValue(Referred(root, paths[i]).GetComponent(type), i);
			return array;
		}
		static void SetMember(Transform root, Component c, string name, string value, string file)
		{
			PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			FieldInfo f = p == null ? c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public) : null;
			Type type = p != null ? p.PropertyType : f != null ? f.FieldType : null;
			if (type == null) { Debug.LogError(file + ": no member " + name + " of " + c.GetType().Name); return; }
			object v = type.IsEnum ? Enum.Parse(type, value) : type == typeof(Vector3) ? Vector(value)
				: type == typeof(GameObject) ? Referred(root, value).gameObject
				: typeof(Component).IsAssignableFrom(type) ? Referred(root, value).GetComponent(type)
				: type.IsArray ? Components(root, value, type.GetElementType()) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			if (p != null) p.SetValue(c, v);
			else f.SetValue(c, v);
		}
		// the assemblies loaded and those they reference, which may not be loaded yet
		static Type ComponentType(string name)
		{
			List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			foreach (Assembly loaded in assemblies.ToArray())
			{
				foreach (AssemblyName reference in loaded.GetReferencedAssemblies())
				{
					if (assemblies.Exists(a => a.GetName().Name == reference.Name)) continue;
					try { assemblies.Add(Assembly.Load(reference)); }
					catch (Exception) { }
				}
			}
			foreach (Assembly assembly in assemblies)
			{
				Type[] types;
				try { types = assembly.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
				{
					if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
				}
			}
			return null;
		}
		/// <summary>
		/// Completes at once here and only empties the cache of loaded assets, unlike Unity, whose
		/// operation finishes over later frames.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			lock (s_Loaded) s_Loaded.Clear();
			return new AsyncOperation { m_IsDone = true };
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> s_Values;

		static string FilePath { get { return Path.Combine(UnityPlayer.PersistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				try
				{
					if (File.Exists(FilePath)) s_Values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? s_Values;
				}
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
				return s_Values;
			}
		}
		internal static void Reload() { s_Values = null; }

		/// <summary>
		/// Every change is written to the file at once, unlike Unity, which keeps changes in memory
		/// until Save or the application quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		static bool TryGet(string key, char kind, out string value)
		{
			value = null;
			if (!Values.TryGetValue(key, out string v) || v.Length < 2 || v[0] != kind) return false;
			value = v.Substring(2);
			return true;
		}

		public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key, int defaultValue = 0) { return TryGet(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return TryGet(key, 'f', out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return TryGet(key, 's', out string v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			try
			{
				Directory.CreateDirectory(UnityPlayer.PersistentDataPath);
				File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
			}
			catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
		}
	}

	public static class Debug
	{
		static void Write(LogType type, string message, string stackTrace)
		{
			// the log, apart from what the screen shows
			Console.Error.WriteLine(type == LogType.Log ? message : type + ": " + message);
			Application.LogCallback callback = Application.s_LogCallback;
			if (callback != null) callback(message, stackTrace ?? "", type);
		}
		public static void Log(object message) { Write(LogType.Log, message != null ? message.ToString() : "Null", null); }
		/// <summary>
		/// The context is ignored here; in Unity it ties the message to that object in the Editor's
		/// console.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message != null ? message.ToString() : "Null", null); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Write(LogType.Error, message != null ? message.ToString() : "Null", null); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
		/// <summary>
		/// Only logs a warning here; in Unity it pauses the Editor.
		/// </summary>
		public static void Break() { Write(LogType.Warning, "Debug.Break", null); }
	}
}
