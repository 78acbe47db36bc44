// Stand-in for NGUI, the UI package the game's menus are made with, which can't be had here: widgets
// keep their text, colour and texture, and nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget {
	public string text;
}

public class UISprite : UIWidget { }

public class UITexture : UIWidget {
	public Texture mainTexture;
}

/// <summary>
/// While enabled, swings its widget's alpha from from to to and back over duration seconds each way.
/// </summary>
public class TweenAlpha : MonoBehaviour {
	public float from = 1f;
	public float to = 0f;
	public float duration = 1f;
	float elapsed;

	public void Update()
	{
		elapsed += Time.deltaTime;
		float factor = elapsed / duration % 2f;
		if (factor > 1f)
			factor = 2f - factor;
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}
