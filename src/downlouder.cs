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
		// Skips setup when a settings file exists and the stored version matches the current
		// bundle.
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
			// Stored so the next launch with the same bundle takes the fast path.
			PlayerPrefs.SetInt("BundleVersion",OSHookBridge.getBundleVersion());
		}
    }

    void Start()
    {
		// Runs after Awake, so the scene load is requested here even when Awake already requested
		// it.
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

        // Only the file name is kept, so files with the same name in different folders overwrite
        // each other.
        string val1 = Application.persistentDataPath + "/data/" + Path.GetFileName(filename);
        Debug.Log("file path:" + val1);
        string val2 = null;	
		try
		{
            val2 = OSHookBridge.getUrl() + filename;
            Debug.Log("Appsgeyser SDK is ON");
        }
        catch
        {
        }
        WebClient val3 = new WebClient();
        try {
            // A failed download is ignored and may leave a partial or missing file.
            val3.DownloadFile(val2, val1);
        }
        catch (System.Exception) {
        }		
        val3.Dispose();
    }

    void downloudImage(string key)
    {
		string str2 = JsonTools.getString(key);
       string str = string.Empty;
        string val1 = Application.persistentDataPath + "/data/" +Path.GetFileName( str2);
		Debug.Log ("url:");
        string val2=null;
		Debug.Log ("url:"+val2);

        try{		
		val2 = OSHookBridge.getUrl() + str2;
            Debug.Log("Appsgeyser SDK is ON");
        }
        catch
        {
        }
		WebClient val3 = new WebClient ();
		try{			
			val3.DownloadFile(val2, val1);
			urlGlob =urlGlob+ "\nok "+val2;
				}
		catch(System.Exception e)
		{	
			// Errors are collected for display; "ok" follows only a download that succeeded.
			urlGlob =urlGlob+ "\n" + e.ToString();
		}
		val3.Dispose();

    }
	string urlGlob =string.Empty;
	void OnGUI()
	{
		string str3 = "jar:file://" + Application.dataPath + "!/assets/";
		// Label width is estimated at ten pixels per character to centre it.
		int num1 = str3.Length * 10;
		GUI.Label(new UnityEngine.Rect(Screen.width / 2 - num1 / 2, Screen.height / 2, num1, 20), str3);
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
