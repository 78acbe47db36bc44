using UnityEngine;

public class ScreenTool : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	// Update is called once per frame
	void Update () 
	{
			SpriteRenderer spriteRenderer = GetComponent <SpriteRenderer> ();
			// Visible world height equals twice the orthographic size; width follows the screen
			// aspect, e.g. size 5 on 1920x1080 gives 10 by about 17.8 units.
			float resultHeight = Camera.main.orthographicSize * 2.0f;//相机局部坐标
			float resultWidth = (resultHeight / Screen.height) * Screen.width;//屏幕局部坐标
			// Scaling each axis separately stretches the sprite to fill the view, ignoring its own
			// aspect ratio.
			transform.localScale = new Vector3 (resultWidth/ spriteRenderer.sprite.bounds.size.x, 
		                                   resultHeight/ spriteRenderer.sprite.bounds.size.y, 1);
	}
}
