/*
 * Checks the components that copy texts, colours and images named in the settings onto labels,
 * sprites, cameras and textures, and also the file downloader. With builds an object holding a
 * target component and the tool. It then sets the tool's url field, or its key field when there is
 * no url, to the settings key to read. Settings come from the package's settings.json or from a
 * JSON string set on JsonTools.json.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ToolTests : GameTest {
	static T With<T>(string url, System.Type other) where T : Component
	{
		GameObject g = Make("Untagged", 0, 0, other, typeof(T));
		(typeof(T).GetField("url") ?? typeof(T).GetField("key")).SetValue(g.GetComponent<T>(), url);
		return g.GetComponent<T>();
	}

	[Fact]
	public void TextsAndColoursComeFromSettings()
	{
		Package(("settings.json", Settings()));
		UILabel title = With<UILabelTool>("Title", typeof(UILabel)).GetComponent<UILabel>();
		SpriteRenderer sprite = With<ColorTool>("TutorialTextColor", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		// A missing key leaves the camera's background white.
		Camera missing = With<CameraTool>("NoSuchKey", typeof(Camera)).camera;
		NGUITool ngui = new GameObject().AddComponent<NGUITool>();
		// Each public field that NGUITool declares gets its own label, so none is left null.
		foreach (var field in typeof(NGUITool).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
			field.SetValue(ngui, new GameObject().AddComponent<UILabel>());
		Frames(1);
		Assert.Equal("Tile Painter", title.text);
		// TutorialTextColor must come out as red 1, green 128/255 and blue 0.
		Assert.Equal(new Color(1, 128 / 255f, 0, 1), sprite.color);
		Assert.Equal(new Color(1, 1, 1, 1), missing.backgroundColor);
		Assert.Equal("Beware of red objects", ngui.BewareOfRedObjects.text);
		Assert.Equal(sprite.color, ngui.BewareOfRedObjects.color);
		Assert.Equal("Game over", ngui.Gameover.text);
		Assert.Equal(new Color(1, 1, 1, 1), ngui.Gameover.color);

		// Every %num% in the value is replaced by the argument. A missing key gives null text and
		// the colour "ffffff".
		JsonTools.json = "{\"q\":\"%num% of %num%\"}";
		Assert.Equal("7 of 7", JsonTools.getString("q", "7"));
		Assert.Null(JsonTools.getString("NoSuchKey", "7"));
		Assert.Equal("ffffff", JsonTools.getStringColor("NoSuchKey"));
	}

	[Fact]
	public void ImagesNamedInSettingsReplaceTheArtAndAnEmptyKeyKeepsIt()
	{
		Package(("a.png", Png(100, 50)));
		JsonTools.json = "{\"img\":\"a.png\",\"none\":\"\"}";
		Renderer material = With<TextureTool>("img", typeof(Renderer)).renderer;
		SpriteRenderer sprite = With<Texture2DTool>("img", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		SpriteRenderer kept = With<Texture2DTool>("none", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		SpriteRenderer missing = With<Texture2DTool>("NoSuchKey", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
		UITexture ui = With<UITextureTool>("img", typeof(UITexture)).GetComponent<UITexture>();
		UITexture uiKept = With<UITextureTool>("none", typeof(UITexture)).GetComponent<UITexture>();
		Texture art = uiKept.mainTexture = new Texture2D(1, 1);
		// The sprite fed from an image is hidden after the first frame and shown again after the
		// second.
		Frames(1);
		Assert.False(sprite.enabled);
		Frames(1);
		Assert.Equal(100, material.material.mainTexture.width);
		// The sprite made from the 100 by 50 image must be 2 units wide.
		Assert.Equal(2, sprite.sprite.bounds.size.x);
		Assert.True(sprite.enabled && kept.enabled && missing.enabled);
		// An empty value and a missing key both leave the sprite as it was, here null. In the same
		// way, the UITexture keeps the texture it was given before the first frame.
		Assert.Null(kept.sprite);
		Assert.Equal(50, ui.mainTexture.height);
		Assert.Same(art, uiKept.mainTexture);
	}

	[Fact]
	public void DownlouderSavesTheFirstTwoFilesOrShowsItsError()
	{
		File.WriteAllText(Path.Combine(dir, "one"), "1");
		File.WriteAllBytes(Path.Combine(dir, "two"), Png(4, 4));
		Downlouder both = new GameObject().AddComponent<Downlouder>();
		both.mas = new[] { new fileToDownloud("a.txt", "file://" + dir + "/one"), new fileToDownloud("b.png", "file://" + dir + "/two") };
		TextureOwner owner = Make("Untagged", 0, 0, typeof(Renderer), typeof(TextureOwner)).GetComponent<TextureOwner>();
		owner.url = "file://" + dir + "/two";
		Frames(2);
		Assert.Equal("1", File.ReadAllText(Application.persistentDataPath + "/data/a.txt"));
		Assert.Equal(Png(4, 4), File.ReadAllBytes(Application.persistentDataPath + "/data/b.png"));
		Assert.Equal(4, owner.renderer.material.mainTexture.width);

		// Reset clears the objects and labels of the first run, so the next checks see only the
		// new downloader.
		Engine.Reset();
		Downlouder one = new GameObject().AddComponent<Downlouder>();
		one.mas = new[] { new fileToDownloud("a.txt", "file://" + dir + "/one") };
		Frames(1);
		// With only one entry, err holds an IndexOutOfRangeException, and the only label drawn is
		// the data path and the error.
		Assert.IsType<System.IndexOutOfRangeException>(one.err);
		Assert.Equal(Application.persistentDataPath + "\n" + one.err, Assert.Single(GUI.labels));

		Engine.Reset();
		Downlouder failed = new GameObject().AddComponent<Downlouder>();
		// A missing first source leaves c.txt unsaved and puts an error naming "none" in err.
		failed.mas = new[] { new fileToDownloud("c.txt", "file://" + dir + "/none"), both.mas[1] };
		Frames(2);
		Assert.False(File.Exists(Application.persistentDataPath + "/data/c.txt"));
		Assert.Contains("none", (string)failed.err);
	}
}
