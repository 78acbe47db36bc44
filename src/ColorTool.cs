/*
 * Turns a six-hex-digit color string read through JsonTools into an opaque Color32, which Start
 * applies to this object's SpriteRenderer and getColor returns to callers.
 */
using UnityEngine;

public class ColorTool : MonoBehaviour {
	public string key;
	private byte red;
	private byte green;
	private byte blue;
	/// <summary>
	/// Channel indexes; getIntColor reads the two characters starting at index*2.
	/// </summary>
	private static int red_color = 0;
	private static int green_color = 1;
	private static int blue_color = 2;
	// Use this for initialization
	void Start () {
		string color = JsonTools.getStringColor (key);

	
		if (color != null) {

			red 	= 	getIntColor(color,red_color);
			green	= 	getIntColor(color,green_color);
			blue 	=	getIntColor(color,blue_color);

			SpriteRenderer sr;
			// The object must carry a SpriteRenderer for the color to be applied.
			sr = GetComponent<SpriteRenderer>();
			
			sr.color = new Color32(red,green,blue,255);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// E.g. "1a2b3c" with color 2 reads "3c" = 60; two hex digits never exceed 255, so the byte
	/// cast is exact, while short or non-hex strings throw.
	/// </summary>
	static byte getIntColor(string st,int color){
		string subStr = st.Substring (color*2, 2);
		int decValue = int.Parse(subStr, System.Globalization.NumberStyles.HexNumber);
		byte result = (byte)decValue;
		return result;
	}

	public static Color getColor(string key){
		string color = JsonTools.getStringColor (key);
		if (color != null) {
			byte red = getIntColor(color,red_color);
			byte green = getIntColor(color,green_color);
			byte blue = getIntColor(color,blue_color);

			Color col = new Color32(red,green,blue,255);
			return col;
		}
		return new Color32(255,255,255,255);
	}
}
