using UnityEngine;
using Xunit;

public class PaintingTests : GameTest {
	[Fact]
	public void PlayerAboveBlueTilePaintsItGreenAndScores()
	{
		JsonTools.json = "{\"playerColor\":\"\"}";
		GameObject tile = Tile(0);
		States.CaclulateCell();
		Make("Player", 0, 1, typeof(ColorChanger)).GetComponent<ColorChanger>().playerColor = "playerColor";
		Frames(3);
		Assert.Same(Resources.Load<Texture2D>("GreenPanel"), tile.renderer.material.mainTexture);
		Assert.Equal(1, States.GGScore);
	}
}
