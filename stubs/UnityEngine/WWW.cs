// Stand-in for the Unity engine (UnityEngine): WWW doing real HTTP with System.Net.Http, asset bundles, caching and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;
		Texture2D m_texture;
		AssetBundle m_bundle;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null) req.Content = new ByteArrayContent(postData);
			if (headers != null)
				foreach (var h in headers)
					if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value))
						req.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
			m_task = Send(req);
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await s_client.SendAsync(req))
				{
					m_bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { m_error = e.InnerException?.Message ?? e.Message; }
		}

		// No download cache here: the bundle is fetched each time.
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);

		// Done from the frame after the answer is seen, so that it never changes in the middle of a frame.
		int m_seenFrame = -1;
		public bool isDone
		{
			get
			{
				if (m_seenFrame < 0 && m_task.IsCompleted) m_seenFrame = EngineLoop.FrameCount;
				return m_seenFrame >= 0 && EngineLoop.FrameCount > m_seenFrame;
			}
		}
		/// <summary>
		/// This is only 0 or 1 here, while Unity's progress rises through the download.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
		public string error => isDone ? m_error : null;
		public byte[] bytes => isDone ? m_bytes : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture
		{
			get
			{
				if (m_texture == null) { m_texture = new Texture2D(); m_texture.LoadImage(bytes); }
				return m_texture;
			}
		}
		public AssetBundle assetBundle => m_bundle ?? (m_bundle = isDone && m_error == null ? new AssetBundle(bytes) : null);
		/// <summary>
		/// This does nothing in this stub, while Unity's Dispose aborts a running download and
		/// frees its data.
		/// </summary>
		public void Dispose() { }
	}

	public sealed class WWWForm { }

	// A bundle as served here: the asset names of the bundle, one a line; assets themselves are blank placeholders.
	public class AssetBundle : Object
	{
		readonly byte[] m_data;
		internal AssetBundle(byte[] data) { m_data = data ?? new byte[0]; }
		public static AssetBundle CreateFromFile(string path) => File.Exists(path) ? new AssetBundle(File.ReadAllBytes(path)) : null;
		public Object LoadAsset(string name)
		{
			switch (Path.GetExtension(name).ToLowerInvariant())
			{
				case ".png": case ".jpg": return LoadAsset(name, typeof(Texture2D));
				case ".wav": case ".mp3": case ".ogg": return LoadAsset(name, typeof(AudioClip));
				case ".txt": case ".json": case ".bytes": return new TextAsset("") { name = Path.GetFileNameWithoutExtension(name) };
				default: return LoadAsset(name, typeof(GameObject));
			}
		}
		public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
		internal Object LoadAsset(string name, Type type)
		{
			if (type == typeof(AssetBundleManifest))
				return new AssetBundleManifest(Encoding.UTF8.GetString(m_data).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
			return Resources.Load(name, type);
		}
		/// <summary>
		/// This does nothing in this stub, whatever the argument, while Unity frees the bundle and,
		/// when asked, the assets loaded from it.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	public class AssetBundleManifest : Object
	{
		readonly string[] m_names;
		internal AssetBundleManifest(string[] names) { m_names = names; }
		public string[] GetAllAssetBundles() => (string[])m_names.Clone();
	}

	public static class Caching
	{
		public static bool ready => true;
		/// <summary>
		/// This returns true without deleting anything, while Unity clears its bundle cache.
		/// </summary>
		public static bool CleanCache() => true;
	}

	public static class SystemInfo
	{
		static string s_id;
		// One id per data folder, kept beside the player prefs.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_id != null) return s_id;
				string f = Path.Combine(Application.persistentDataPath, "device_id");
				if (!File.Exists(f)) File.WriteAllText(f, Guid.NewGuid().ToString("N"));
				return s_id = File.ReadAllText(f).Trim();
			}
		}
		public static string operatingSystem => Environment.OSVersion.ToString();
		/// <summary>
		/// This is always Null in this stub, which is the type Unity reports only when no graphics
		/// device runs.
		/// </summary>
		public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
	}
}

namespace UnityEngine.Rendering
{
	public enum GraphicsDeviceType { OpenGLES2 = 8, OpenGLES3 = 11, OpenGLCore = 17, Null = 4 }
}
