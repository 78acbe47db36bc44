/*
 * Checks how ColorChanger paints the ground tile under it and scores it, with the settings given
 * directly as a JSON string. Each test lays tiles, lets States.CaclulateCell count them, then
 * places a painter one unit above and runs frames.
 */
using UnityEngine;
using Xunit;

public class PaintingTests : GameTest {
	public PaintingTests()
	{
		// Empty colour values leave the built-in panels in use. "art" names the package image that
		// the last test reads.
		JsonTools.json = "{\"playerColor\":\"\",\"enemyColor\":\"\",\"art\":\"art.png\"}";
	}

	static ColorChanger Painter(string tag, float x)
	{
		var painter = Make(tag, x, 1, typeof(ColorChanger)).GetComponent<ColorChanger>();
		// The settings key is built from the tag, giving "playerColor" or "enemyColor".
		painter.playerColor = painter.enemyColor = tag.ToLower() + "Color";
		return painter;
	}

	[Fact]
	public void PlayerAboveBlueTilePaintsItGreenAndScoresOnce()
	{
		GameObject tile = Tile(0);
		States.CaclulateCell();
		Painter("Player", 0);
		Frames(3);
		Assert.Same(Resources.Load<Texture2D>("GreenPanel"), tile.renderer.material.mainTexture);
		Assert.Equal(1, States.GGScore);
		// Three more frames on the tile that is already green must not score again.
		Frames(3);
		Assert.Equal(1, States.GGScore);
	}

	[Fact]
	public void EnemyPaintsBlueAndGreenTilesRed()
	{
		GameObject blue = Tile(0), green = Tile(5);
		Tile(10);
		Tile(15);
		green.renderer.material.mainTexture = Resources.Load<Texture2D>("GreenPanel");
		States.CaclulateCell();
		ColorChanger enemy = Painter("Enemy", 0);
		// A key missing from the settings must still paint with the built-in red panel.
		enemy.enemyColor = "NoSuchKey";
		Frames(3);
		enemy.transform.position = new Vector3(5, 1, 0);
		Frames(3);
		Assert.Same(Resources.Load<Texture2D>("RedPanel"), blue.renderer.material.mainTexture);
		Assert.Same(Resources.Load<Texture2D>("RedPanel"), green.renderer.material.mainTexture);
		Assert.Equal(2, States.MobScore);
	}

	[Theory]
	[InlineData(32, true)]
	[InlineData(16, false)]
	public void A32By32ImageFromSettingsBecomesTheSidesTileArt(int size, bool used)
	{
		// Only the 32 by 32 image replaces the green texture; a 16 by 16 one leaves the built-in
		// panel. The texture is named GreenPanel either way.
		Package(("art.png", Png(size, size)));
		GameObject tile = Tile(0);
		States.CaclulateCell();
		Painter("Player", 0).playerColor = "art";
		Frames(3);
		Texture art = tile.renderer.material.mainTexture;
		Assert.Equal("GreenPanel", art.name);
		Assert.Equal(used, art != Resources.Load<Texture2D>("GreenPanel"));
	}
}
