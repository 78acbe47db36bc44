/*
 * Checks the start-up screens that read settings from the app package or a server and then load
 * the next scene. The network tests serve a temporary folder on a free loopback port and point
 * GAME_SERVER_URL at it. Dispose closes the server and clears both variables afterwards.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class StartupTests : GameTest {
	[Fact]
	public void LoaderReadsSettingsFromThePackageThenLoadsTheMenu()
	{
		Package(("settings.json", Settings()));
		Scene("Loader", () => new GameObject().AddComponent<getJson>());
		Scene("Menu", () => { });
		Application.LoadLevel(0);
		// The loading label shows for two frames; the settings are read and the menu loaded on the
		// third.
		Frames(2);
		Assert.Contains("OPEN DATA...", GUI.labels);
		Frames(1);
		Assert.Equal(Encoding.UTF8.GetString(Settings()), JsonTools.json);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ShippedSettingsHoldEveryKeyTheCodeNames()
	{
		JsonTools.json = Encoding.UTF8.GetString(Settings());
		// Every key the code names must have a value in the shipped file.
		foreach (string key in new[] { "GUITextColor", "TutorialTextColor", "Gameover", "TryAgain", "Score", "Best", "TapToplay", "TapHereJumpLeft", "TapHereJumpRight", "BewareOfRedObjects", "BeatTheRecord", "Title", "BackgroundColor", "playerColor", "enemyColor" })
			Assert.NotNull(JsonTools.getString(key));
		// QuestText must hold a placeholder that the second argument, "70", fills in.
		Assert.Contains("70", JsonTools.getString("QuestText", "70"));
	}

	[Fact]
	public void VersionCheckFetchesSettingsOnFirstRunAndNewVersionOnly()
	{
		string site = Directory.CreateDirectory(Path.Combine(dir, "site")).FullName;
		File.WriteAllText(Path.Combine(site, "settings.json"), "first");
		int port = FreePort();
		Serve(site, port);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
		Scene("Loader", () => new GameObject().AddComponent<downlouder>());
		Scene("Menu", () => { });
		string local = Path.Combine(Application.persistentDataPath, "data", "settings.json");

		Application.LoadLevel(0);
		Frames(2);
		// On a first run, with no version saved, the file is downloaded and version 1 is stored.
		Assert.Equal("first", File.ReadAllText(local));
		Assert.Equal(1, PlayerPrefs.GetInt("BundleVersion"));
		Assert.Equal(1, Application.loadedLevel);

		// Changing only the served file does nothing while the bundle version stays 1.
		File.WriteAllText(Path.Combine(site, "settings.json"), "second");
		Application.LoadLevel(0);
		Frames(2);
		Assert.Equal("first", File.ReadAllText(local));
		Assert.Equal(1, Application.loadedLevel);

		// A higher GAME_BUNDLE_VERSION makes the loader fetch the file again and store the new
		// version.
		Environment.SetEnvironmentVariable("GAME_BUNDLE_VERSION", "2");
		Application.LoadLevel(0);
		Frames(2);
		Assert.Equal("second", File.ReadAllText(local));
		Assert.Equal(2, PlayerPrefs.GetInt("BundleVersion"));
	}

	[Fact]
	public void NoInternetScreenWaitsForTheServerThenLoadsTheLoader()
	{
		int port = FreePort();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/");
		Scene("Loader", () => { });
		Scene("DeadEnd", () => new GameObject().AddComponent<NotInternet>());
		Application.LoadLevel("DeadEnd");
		// Nothing listens on the port yet, so after three frames DeadEnd, scene 1, is still shown
		// and asks for a connection.
		Frames(3);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("CONNECT TO INTERNET PLEASE...", GUI.labels);
		// Once something answers on the port, the Loader, scene 0, is loaded within one frame.
		Serve(dir, port);
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
	}
}
