/*
 * Sets the attached UILabel's text once, at start, to the JsonTools value under url.
 */
using UnityEngine;

public class UILabelTool : MonoBehaviour {
	public string url;
    private UILabel lbl;
    void Awake()
    {
        lbl = GetComponent<UILabel>();
    }
    void Start()
    {
       lbl.text= JsonTools.getString(url);
    }
	
}
