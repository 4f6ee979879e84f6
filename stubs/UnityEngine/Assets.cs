// Stand-in for the Unity engine (UnityEngine): assets (textures with a PNG codec, text, clips), Resources
// (files under the program's Resources folder; a prefab asked for as a component type is an object carrying it)
// and WWW (a real HTTP GET, or a file:// read).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	/// <summary>Pixels kept bottom row first, as Unity's; PNG files are read and written for real.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
		/// <summary>
		/// Apply does nothing here, because the pixel array is the only copy and SetPixels takes
		/// effect at once. Unity needs Apply to upload the changes to the GPU.
		/// </summary>
		public void Apply() { }

		public bool LoadImage(byte[] data)
		{
			// Only PNG is decoded in this stub, while Unity's LoadImage also reads JPG. JPG data
			// here returns false and leaves the texture unchanged, so a .jpg under Resources loads
			// as a blank 2×2 texture.
			Texture2D read = Png.Decode(data);
			if (read == null) return false;
			width = read.width;
			height = read.height;
			pixels = read.pixels;
			return true;
		}
		public byte[] EncodeToPNG() { return Png.Encode(this); }

		static class Png
		{
			static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
			static uint[] crcTable;

			public static Texture2D Decode(byte[] data)
			{
				if (data == null || data.Length < 33 || !data.Take(8).SequenceEqual(Signature)) return null;
				int w = 0, h = 0, depth = 0, type = 0, interlace = 0;
				MemoryStream idat = new MemoryStream();
				for (int pos = 8; pos + 8 <= data.Length;)
				{
					int length = BigEndian(data, pos);
					string kind = Encoding.ASCII.GetString(data, pos + 4, 4);
					if (kind == "IHDR")
					{
						w = BigEndian(data, pos + 8);
						h = BigEndian(data, pos + 12);
						depth = data[pos + 16];
						type = data[pos + 17];
						interlace = data[pos + 20];
					}
					else if (kind == "IDAT") idat.Write(data, pos + 8, length);
					else if (kind == "IEND") break;
					pos += 12 + length;
				}
				Texture2D tex = new Texture2D(w, h);
				int channels = type == 0 ? 1 : type == 2 ? 3 : type == 4 ? 2 : type == 6 ? 4 : 0;
				// Palette, 16-bit and interlaced PNGs come back as a blank texture of the stated
				// size, and LoadImage still reports true. Unity decodes these formats.
				if (depth != 8 || channels == 0 || interlace != 0) return tex;
				byte[] raw;
				using (ZLibStream z = new ZLibStream(new MemoryStream(idat.ToArray()), CompressionMode.Decompress))
				using (MemoryStream o = new MemoryStream()) { z.CopyTo(o); raw = o.ToArray(); }
				int stride = w * channels;
				byte[] prev = new byte[stride], line = new byte[stride];
				for (int y = 0; y < h; y++)
				{
					int filter = raw[y * (stride + 1)];
					Array.Copy(raw, y * (stride + 1) + 1, line, 0, stride);
					for (int i = 0; i < stride; i++)
					{
						int a = i >= channels ? line[i - channels] : 0, b = prev[i], c = i >= channels ? prev[i - channels] : 0;
						int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? Paeth(a, b, c) : 0;
						line[i] = (byte)(line[i] + add);
					}
					for (int x = 0; x < w; x++)
					{
						int p = x * channels;
						float r = line[p] / 255f;
						Color col = channels == 1 ? new Color(r, r, r, 1) : channels == 2 ? new Color(r, r, r, line[p + 1] / 255f)
							: new Color(r, line[p + 1] / 255f, line[p + 2] / 255f, channels == 4 ? line[p + 3] / 255f : 1);
						tex.pixels[(h - 1 - y) * w + x] = col;
					}
					byte[] swap = prev; prev = line; line = swap;
				}
				return tex;
			}

			static int Paeth(int a, int b, int c)
			{
				int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
				return pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
			}

			public static byte[] Encode(Texture2D tex)
			{
				MemoryStream raw = new MemoryStream();
				for (int y = tex.height - 1; y >= 0; y--)
				{
					raw.WriteByte(0);
					for (int x = 0; x < tex.width; x++)
					{
						Color32 c = tex.pixels[y * tex.width + x];
						raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
					}
				}
				MemoryStream packed = new MemoryStream();
				using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);
				MemoryStream file = new MemoryStream();
				file.Write(Signature, 0, 8);
				byte[] header = new byte[13];
				WriteBigEndian(header, 0, tex.width);
				WriteBigEndian(header, 4, tex.height);
				header[8] = 8;
				header[9] = 6;
				Chunk(file, "IHDR", header);
				Chunk(file, "IDAT", packed.ToArray());
				Chunk(file, "IEND", new byte[0]);
				return file.ToArray();
			}

			static void Chunk(MemoryStream file, string kind, byte[] body)
			{
				byte[] head = new byte[8];
				WriteBigEndian(head, 0, body.Length);
				Encoding.ASCII.GetBytes(kind, 0, 4, head, 4);
				file.Write(head, 0, 8);
				file.Write(body, 0, body.Length);
				byte[] crc = new byte[4];
				WriteBigEndian(crc, 0, (int)Crc(head.Skip(4).Concat(body)));
				file.Write(crc, 0, 4);
			}

			static uint Crc(IEnumerable<byte> bytes)
			{
				if (crcTable == null)
				{
					crcTable = new uint[256];
					for (uint n = 0; n < 256; n++)
					{
						uint c = n;
						for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
						crcTable[n] = c;
					}
				}
				uint crc = 0xFFFFFFFFu;
				foreach (byte b in bytes) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
				return crc ^ 0xFFFFFFFFu;
			}

			static int BigEndian(byte[] d, int p) { return d[p] << 24 | d[p + 1] << 16 | d[p + 2] << 8 | d[p + 3]; }
			static void WriteBigEndian(byte[] d, int p, int v) { d[p] = (byte)(v >> 24); d[p + 1] = (byte)(v >> 16); d[p + 2] = (byte)(v >> 8); d[p + 3] = (byte)v; }
		}
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		readonly byte[] data;
		public TextAsset(byte[] data) { this.data = data; }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
	}

	public class AsyncOperation : YieldInstruction { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		/// <summary>Stand-in: the folder that holds the program's Resources.</summary>
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>Stand-in: sets what a prefab holds beyond its scripts (the start's part, as for scenes).</summary>
		public static Action<string, GameObject> PrefabBuilder;

		internal static void Reset() { prefabs.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file != null && (type == typeof(Object) || !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject)))
			{
				Object loaded = LoadFile(file);
				return type.IsInstanceOfType(loaded) ? loaded : null;
			}
			if (typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject)) return Prefab(path, type);
			return null;
		}

		/// <summary>The prefab: an asset object named after the path's last part, carrying the type, its references filled.</summary>
		static Object Prefab(string path, Type type)
		{
			Object found;
			if (!prefabs.TryGetValue(path + "|" + type.FullName, out found))
			{
				GameObject go = null;
				bool was = Engine.CreatingAsset;
				Engine.CreatingAsset = true;
				try
				{
					Engine.Build(() =>
					{
						go = new GameObject(Path.GetFileName(path));
						if (type != typeof(GameObject)) go.AddComponent(type);
					}, () => { if (PrefabBuilder != null) PrefabBuilder(path, go); });
				}
				finally { Engine.CreatingAsset = was; }
				found = type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
				prefabs[path + "|" + type.FullName] = found;
			}
			return found;
		}

		static string FindFile(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(path);
			return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
		}

		static Object LoadFile(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			byte[] data = File.ReadAllBytes(file);
			Object loaded;
			if (ext == ".png" || ext == ".jpg")
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(data);
				loaded = tex;
			}
			else if (ext == ".wav" || ext == ".ogg" || ext == ".mp3") loaded = WWW.Clip(data);
			else loaded = new TextAsset(data);
			loaded.name = name;
			return loaded;
		}

		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(Root, path);
			if (!Directory.Exists(dir)) return new Object[0];
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f).Select(LoadFile).ToArray();
		}
		public static Object[] LoadAll(string path, Type type) { return LoadAll(path).Where(type.IsInstanceOfType).ToArray(); }
		/// <summary>
		/// Nothing is unloaded here and the operation is finished at once, unlike Unity, which
		/// frees assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	/// <summary>Fetches at once (the frame waits for it): an HTTP GET with its headers, or a file:// read.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		byte[] data;
		public string url { get; private set; }
		public string error { get; private set; }
		/// <summary>
		/// Unity's WWW downloads in the background, but here the constructor has already blocked
		/// until the response or error arrived, so this is always true.
		/// </summary>
		public bool isDone { get { return true; } }
		/// <summary>Stand-in: fixed addresses that stand for this machine; a URL starting with a key is fetched from the value instead.</summary>
		public static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://"))
				{
					data = File.ReadAllBytes(new Uri(url).LocalPath);
				}
				else
				{
					string from = Hosts.Keys.FirstOrDefault(url.StartsWith);
					HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, from == null ? url : Hosts[from] + url.Substring(from.Length));
					if (postData != null) request.Content = new ByteArrayContent(postData);
					if (headers != null) foreach (KeyValuePair<string, string> h in headers) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
					HttpResponseMessage response = client.Send(request);
					data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
				data = new byte[0];
			}
			Debug.Log("WWW " + url + (error == null ? " -> " + data.Length + " bytes" : " -> error: " + error));
		}

		/// <summary>
		/// The version is ignored and nothing is cached, unlike Unity, which keeps downloaded asset
		/// bundles in its cache under that version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(8, 8);
				tex.LoadImage(data);
				tex.name = Path.GetFileNameWithoutExtension(url);
				return tex;
			}
		}
		public AudioClip audioClip { get { AudioClip c = Clip(data); c.name = Path.GetFileNameWithoutExtension(url); return c; } }
		public void Dispose() { }

		/// <summary>A clip whose length comes from a WAV header (other formats: one second).</summary>
		internal static AudioClip Clip(byte[] d)
		{
			// Only WAV data gets its length from the header here, so an OGG or MP3 clip is always
			// one second long. Unity reads the real length of those formats too.
			float length = 1;
			if (d.Length > 44 && Encoding.ASCII.GetString(d, 0, 4) == "RIFF")
			{
				int byteRate = BitConverter.ToInt32(d, 28);
				if (byteRate > 0) length = (d.Length - 44) / (float)byteRate;
			}
			return new AudioClip { clipLength = length };
		}
	}
}
