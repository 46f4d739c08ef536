// Stand-in for the Unity engine: asset types, asset bundles (plain files naming what they hold), the download cache and WWW (file:// and http:// URLs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			lock (s_Shaders)
			{
				// Any name gives a shader here, made on first use and shared after that, unlike
				// Unity, which returns null for a shader it can't find.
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

	// A bundle stand-in is a text file, not the engine's format: one line for each asset it holds,
	// named by its path under Resources; an asset is loaded from there by its last name.
	public sealed class AssetBundle : Object
	{
		readonly List<string> m_Paths = new List<string>();

		internal AssetBundle(string text)
		{
			foreach (string line in text.Split('\n'))
			{
				if (line.Trim().Length > 0) m_Paths.Add(line.Trim());
			}
		}
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			string path = m_Paths.Find(p => p == name || p.EndsWith("/" + name));
			return path != null ? Resources.Load(path, type) : null;
		}
		/// <summary>
		/// The argument is ignored and only the list of names is dropped, so objects already loaded
		/// stay, unlike Unity, where true also destroys the objects loaded from the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_Paths.Clear(); }
	}

	// Downloaded bundles are kept in a folder of the persistent data path, one file a URL and version.
	public static class Caching
	{
		static string Folder { get { return Path.Combine(UnityPlayer.PersistentDataPath, "Cache"); } }
		internal static string FilePath(string url, int version)
		{
			byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(url));
			return Path.Combine(Folder, Convert.ToHexString(hash) + "." + version);
		}
		public static bool ready { get { return true; } }
		public static bool IsVersionCached(string url, int version) { return File.Exists(FilePath(url, version)); }
		public static bool MarkAsUsed(string url, int version)
		{
			if (!IsVersionCached(url, version)) return false;
			File.SetLastWriteTimeUtc(FilePath(url, version), DateTime.UtcNow);
			return true;
		}
		public static bool CleanCache()
		{
			if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
			return true;
		}
	}

	// Reads file:// URLs at once and http:// URLs in the background; as in the engine, a request
	// is seen done at the earliest on the frame after the one that made it.
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false });

		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_AssetBundle;
		volatile bool m_Finished;
		long m_Received, m_Length = -1;
		readonly int m_Frame = Time.frameCount;

		public WWW(string url) : this(url, null) { }
		WWW(string url, string cacheFile)
		{
			this.url = url;
			if (cacheFile != null && File.Exists(cacheFile))
			{
				m_Bytes = File.ReadAllBytes(cacheFile);
				m_Finished = true;
			}
			else if (url != null && (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
			{
				Task.Run(() => Download(cacheFile));
			}
			else if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
				else m_Error = "Couldn't open file " + path;
				m_Finished = true;
			}
			else
			{
				m_Error = "Couldn't connect to host";
				m_Finished = true;
			}
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, Caching.FilePath(url, version)); }

		void Download(string cacheFile)
		{
			try
			{
				using (HttpResponseMessage response = s_Client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).Result)
				{
					if (!response.IsSuccessStatusCode)
					{
						m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
						return;
					}
					m_Length = response.Content.Headers.ContentLength ?? -1;
					MemoryStream data = new MemoryStream();
					using (Stream stream = response.Content.ReadAsStream())
					{
						byte[] buffer = new byte[8192];
						for (int n; (n = stream.Read(buffer, 0, buffer.Length)) > 0;)
						{
							data.Write(buffer, 0, n);
							Interlocked.Add(ref m_Received, n);
						}
					}
					m_Bytes = data.ToArray();
					if (cacheFile != null)
					{
						Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
						File.WriteAllBytes(cacheFile, m_Bytes);
					}
				}
			}
			catch (Exception e)
			{
				m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				m_Finished = true;
			}
		}

		public string url { get; private set; }
		public string error { get { return isDone ? m_Error : null; } }
		public bool isDone { get { return m_Finished && Time.frameCount > m_Frame; } }
		public float progress
		{
			get
			{
				if (isDone) return 1f;
				long length = Interlocked.Read(ref m_Length);
				return length > 0 ? (float)Interlocked.Read(ref m_Received) / length : 0f;
			}
		}
		public byte[] bytes { get { return isDone ? m_Bytes : new byte[0]; } }
		public string text { get { return new TextAsset(bytes).text; } }
		public AssetBundle assetBundle
		{
			get
			{
				if (m_AssetBundle == null && isDone && m_Error == null) m_AssetBundle = new AssetBundle(text);
				return m_AssetBundle;
			}
		}
		// The image downloaded, named by its file; its pixels are not read.
		public Texture2D texture { get { return isDone && m_Error == null && m_Bytes.Length > 0 ? new Texture2D(0, 0) { name = Path.GetFileNameWithoutExtension(url) } : null; } }
		/// <summary>
		/// Always null in this stub, and the argument is ignored, unlike Unity, which builds an
		/// AudioClip from the downloaded data.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD) { return null; }
		/// <summary>
		/// Empty here, so a background download keeps running and may still write its cache file,
		/// unlike Unity, where Dispose stops the request and frees it.
		/// </summary>
		public void Dispose() { }
	}
}
