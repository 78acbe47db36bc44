// Stand-in for the Unity engine's WWW (UnityEngine): fetches at once from the app package
// (jar:file://PACKAGE!/ENTRY), a file (file://) or a server (http://).
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	public class WWW {
		public byte[] bytes = new byte[0];
		public string error;
		public bool isDone = true;

		public WWW(string url)
		{
			try
			{
				bytes = Fetch(url);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		static byte[] Fetch(string url)
		{
			if (url.StartsWith("jar:file://"))
			{
				string[] parts = url.Substring("jar:file://".Length).Split(new[] { "!/" }, 2, StringSplitOptions.None);
				using (ZipArchive package = ZipFile.OpenRead(parts[0]))
				using (var data = new MemoryStream())
				{
					ZipArchiveEntry entry = package.GetEntry(parts[1]);
					if (entry == null)
						throw new FileNotFoundException(parts[1] + " is not in the package");
					entry.Open().CopyTo(data);
					return data.ToArray();
				}
			}
			if (url.StartsWith("file://"))
				return File.ReadAllBytes(new Uri(url).LocalPath);
			using (var client = new HttpClient())
				return client.GetByteArrayAsync(url).GetAwaiter().GetResult();
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// A texture sized from the PNG header, or null when the bytes are not a PNG.
		/// </summary>
		public Texture2D texture {
			get
			{
				if (bytes.Length < 24 || Encoding.ASCII.GetString(bytes, 1, 3) != "PNG")
					return null;
				return new Texture2D(BigEndian(16), BigEndian(20));
			}
		}

		int BigEndian(int offset)
		{
			return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
		}
	}
}
