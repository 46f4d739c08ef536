// Stand-in for the Unity engine: asset types, asset bundles, the cache and WWW (no network: only file:// URLs are read).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			lock (s_Shaders)
			{
				if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
				return s;
			}
		}
	}

	public class Material : Object
	{
		Dictionary<string, object> m_Properties = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public bool HasProperty(string propertyName) { return m_Properties.ContainsKey(propertyName); }
		public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
		public Color GetColor(string propertyName) { return m_Properties.TryGetValue(propertyName, out object v) && v is Color c ? c : Color.white; }
		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		public float GetFloat(string propertyName) { return m_Properties.TryGetValue(propertyName, out object v) && v is float f ? f : 0f; }
		public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return m_Properties.TryGetValue(propertyName, out object v) ? v as Texture : null; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public WrapMode wrapMode;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Font : Object
	{
		public Material material;
	}

	// bundles are never read here, so none is ever handed out
	public sealed class AssetBundle : Object
	{
		public Object Load(string name) { return null; }
		public Object Load(string name, Type type) { return null; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return false; }
		public static bool MarkAsUsed(string url, int version) { return false; }
		public static bool CleanCache() { return true; }
	}

	public sealed class WWW : IDisposable
	{
		readonly byte[] m_Bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
				else error = "Couldn't open file " + path;
			}
			else error = "Couldn't connect to host";
		}
		WWW(string url, bool bundle) : this(url)
		{
			if (error == null) error = "The asset bundle '" + url + "' can't be loaded.";
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, true); }

		public string url { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public byte[] bytes { get { return m_Bytes; } }
		public string text { get { return new TextAsset(m_Bytes).text; } }
		public AssetBundle assetBundle { get { return null; } }
		public Texture2D texture { get { return null; } }
		public AudioClip GetAudioClip(bool threeD) { return null; }
		public void Dispose() { }
	}
}
