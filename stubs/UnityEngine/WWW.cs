// Part of the stand-in for the game engine: WWW downloads. file:// URLs are read at once (a missing file
// gives an error); http:// and https:// are fetched with HttpClient in the background (isDone turns true
// when they end). LoadFromCacheOrDownload keeps the bytes of a (url, version) in memory (see Caching).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		Task<(byte[], string)> _task;
		byte[] _bytes;
		string _error;
		bool _done;
		AssetBundle _bundle;
		Texture2D _texture;
		int _version = -1;

		public WWW(string url) { Open(url); }
		WWW(string url, int version, byte[] cached)
		{
			_version = version;
			if (cached == null) Open(url);
			else { this.url = url; _bytes = cached; _done = true; }
		}
		void Open(string url)
		{
			this.url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
				else _error = "Couldn't open file " + path;
				_done = true;
				if (_error == null && _version >= 0) Caching.Put(url, _version, _bytes);
			}
			else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				_task = Fetch(url);
			else { _error = "<url> malformed"; _done = true; }
		}

		static async Task<(byte[], string)> Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage r = await client.GetAsync(url).ConfigureAwait(false))
				{
					byte[] b = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					return r.IsSuccessStatusCode ? (b, null) : (b, (int)r.StatusCode + " " + r.ReasonPhrase);
				}
			}
			catch (Exception e) { return (null, e.GetBaseException().Message); }
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url, version, Caching.Get(url, version));
		}
		public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) { return LoadFromCacheOrDownload(url, version); }

		public string url { get; private set; }
		public bool isDone
		{
			get
			{
				if (_done) return true;
				if (_task == null || !_task.IsCompleted) return false;
				(_bytes, _error) = _task.Result;
				_done = true;
				if (_error == null && _version >= 0) Caching.Put(url, _version, _bytes);
				return true;
			}
		}
		/// <summary>
		/// Progress jumps from 0 to 1 here, without the partial values Unity reports during a
		/// download.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return isDone ? _error : null; } }
		public byte[] bytes { get { return isDone && _bytes != null ? _bytes : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public AssetBundle assetBundle
		{
			get
			{
				if (_bundle == null && isDone && _error == null)
					_bundle = AssetBundle.FromBytes(bytes, BundleName(url));
				return _bundle;
			}
		}
		public Texture2D texture
		{
			get
			{
				if (_texture == null) { _texture = new Texture2D(2, 2); if (isDone && _error == null) _texture.LoadImage(bytes); }
				return _texture;
			}
		}
		public Texture2D textureNonReadable { get { return texture; } }
		/// <summary>
		/// This releases nothing and cancels no running fetch, unlike Unity's Dispose, which aborts
		/// a download still in progress.
		/// </summary>
		public void Dispose() { }

		// The bundle's name: the URL's file name less its extensions.
		static string BundleName(string url)
		{
			string name = Path.GetFileName(url.Split('?')[0]);
			int dot = name.IndexOf('.');
			return dot > 0 ? name.Substring(0, dot) : name;
		}
	}
}
