/*
 * Startup gate for settings.json. If the file exists under persistentDataPath/data and the stored
 * BundleVersion matches the current bundle version, it loads level 1 at once. Otherwise it
 * downloads settings.json from the OSHookBridge base URL and records the version. Start loads
 * level 1 either way, and download errors are caught and dropped.
 */
using System.IO;
using System.Net;
using UnityEngine;
 
public class downlouder : MonoBehaviour
{

	
    public string[] texture;
    void Awake()
    {
		Debug.Log ("url:");    
		int bundleVerstion = OSHookBridge.getBundleVersion();
		Debug.Log ("url:");
        bool isExistsSettings = File.Exists(Application.persistentDataPath + "/data/settings.json");
		Debug.Log ("url:");
		if (isExistsSettings && bundleVerstion == PlayerPrefs.GetInt("BundleVersion"))
		{
			Application.LoadLevel(1);
			Debug.Log("loud level 1");
		}
		else{
		if (!IsConnectedToInternet())
		{
			Application.LoadLevel("DeadEnd");
		}
		else{
			Directory.CreateDirectory(Application.persistentDataPath + "/data/");
			Debug.Log ("downloud json:");
			downloud("settings.json");
			}
			// Stored even when the download was skipped or failed, so a later launch that finds
			// settings.json takes the fast path.
			PlayerPrefs.SetInt("BundleVersion",OSHookBridge.getBundleVersion());
		}
    }

    void Start()
    {
		Application.LoadLevel (1);
    }

    void Update()
    {

    }
	/// <summary>
	/// Downloads the given file from the server
	/// </summary>
    void downloud(string filename)
    {

        string filePath = Application.persistentDataPath + "/data/" + Path.GetFileName(filename);
        Debug.Log("file path:" + filePath);
        string url = null;	
		try
		{
            // If getUrl throws, url stays null and the DownloadFile call below fails inside its
            // own try.
            url = OSHookBridge.getUrl() + filename;
            Debug.Log("Appsgeyser SDK is ON");
        }
        catch
        {
        }
        WebClient client = new WebClient();
        try {
            client.DownloadFile(url, filePath);
        }
        catch (System.Exception) {
        }		
        client.Dispose();
    }

    void downloudImage(string key)
    {
		string fileName = JsonTools.getString(key);
        string filePath = Application.persistentDataPath + "/data/" +Path.GetFileName( fileName);
		Debug.Log ("url:");
        string url=null;
		Debug.Log ("url:"+url);

        try{		
		url = OSHookBridge.getUrl() + fileName;
            Debug.Log("Appsgeyser SDK is ON");
        }
        catch
        {
        }
		WebClient client = new WebClient ();
		try{			
			client.DownloadFile(url, filePath);
			urlGlob =urlGlob+ "\nok "+url;
				}
		catch(System.Exception e)
		{	
			// Errors are collected for display; "ok" follows only a download that succeeded.
			urlGlob =urlGlob+ "\n" + e.ToString();
		}
		client.Dispose();

    }
	string urlGlob =string.Empty;
	void OnGUI()
	{
		string text = "jar:file://" + Application.dataPath + "!/assets/";
		// Allows 10 pixels per character and centers the label: a 40-character path gives a
		// 400-wide rect starting 200 left of center.
		int width = text.Length * 10;
		GUI.Label(new Rect(Screen.width / 2 - width / 2, Screen.height / 2, width, 20), text);
	}

	public bool IsConnectedToInternet()
    {
      return true;
    }
  
	public bool isExist(string filename)
    {
        return File.Exists(Application.persistentDataPath + "/data/" + Path.GetFileName(filename));
    }
}
