using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine, with its own data folder and no saved state.
/// </summary>
public class GameTest : IDisposable {
	protected readonly string dir = Directory.CreateTempSubdirectory("game-test").FullName;
	HttpListener server;

	public GameTest()
	{
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(dir, "persistent");
		JsonTools.json = null;
		foreach (Type type in new[] { typeof(States), typeof(Menu) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => f.FieldType.IsValueType))
				field.SetValue(null, Activator.CreateInstance(field.FieldType));
		States.GameState = States.GameStates.Menu;
	}

	public void Dispose()
	{
		server?.Close();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
		Environment.SetEnvironmentVariable("GAME_BUNDLE_VERSION", null);
	}

	protected static int FreePort()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// Serves the files of a folder on 127.0.0.1 (404 for the rest).
	/// </summary>
	protected void Serve(string folder, int port)
	{
		server = new HttpListener();
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		new Thread(() => {
			try
			{
				while (true)
				{
					HttpListenerContext c = server.GetContext();
					string file = Path.Combine(folder, c.Request.Url.AbsolutePath.TrimStart('/'));
					if (File.Exists(file))
						c.Response.OutputStream.Write(File.ReadAllBytes(file));
					else
						c.Response.StatusCode = 404;
					c.Response.Close();
				}
			}
			catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	/// <summary>
	/// The settings.json that ships with the game.
	/// </summary>
	protected static byte[] Settings()
	{
		return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "settings.json"));
	}

	protected static void Scene(string name, Action build)
	{
		Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, build));
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	protected static void Seconds(float seconds)
	{
		Frames((int)Math.Round(seconds / 0.02f));
	}

	protected static GameObject Make(string tag, float x, float y, params Type[] components)
	{
		var g = new GameObject(tag) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		foreach (Type type in components)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);
		return g;
	}

	/// <summary>
	/// A ground tile showing the built-in blue panel.
	/// </summary>
	protected static GameObject Tile(float x)
	{
		GameObject tile = Make("ground", x, 0, typeof(Collider2D), typeof(Renderer));
		tile.layer = LayerMask.NameToLayer("Ground");
		tile.renderer.material.mainTexture = Resources.Load<Texture2D>("BluePanel");
		return tile;
	}

	/// <summary>
	/// Makes the app package, a zip holding the given assets, and names it as Application.dataPath.
	/// </summary>
	protected void Package(params (string name, byte[] data)[] assets)
	{
		Application.dataPath = Path.Combine(dir, "package.apk");
		using (ZipArchive zip = ZipFile.Open(Application.dataPath, ZipArchiveMode.Create))
			foreach (var asset in assets)
				using (Stream s = zip.CreateEntry("assets/" + asset.name).Open())
					s.Write(asset.data);
	}

	/// <summary>
	/// The bytes of a PNG header of the given size.
	/// </summary>
	protected static byte[] Png(int width, int height)
	{
		byte[] png = new byte[33];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }.CopyTo(png, 0);
		BitConverter.GetBytes(width).Reverse().ToArray().CopyTo(png, 16);
		BitConverter.GetBytes(height).Reverse().ToArray().CopyTo(png, 20);
		return png;
	}
}
