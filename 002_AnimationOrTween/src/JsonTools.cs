using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class JsonTools{
	public static string json;
	
	public static string getString(string key){
		getJson ();
		if (json != null) {
			// MiniJSON returns a Dictionary, whose non-generic indexer yields null for a missing
			// key.
			var dict = Json.Deserialize(json) as IDictionary;
			
			string result = (string)dict [key];
			
			return result;
		}
		return null;
	}

	public static string getString(string key,string param){
		getJson ();
		if (json != null) {
			var dict = Json.Deserialize(json) as IDictionary;
			
			string result = (string)dict [key];


			// Every "%num%" placeholder is replaced by param. The key must map to a string.
			return result.Replace("%num%",param);
		}
		return null;
	}

	

	public static string getStringColor(string key){
		string color = getString(key);
		if (color != null) {
			return color;
		}
		return "ffffff";
	}

	public static System.Collections.IEnumerator getJson(){
		// The jar:file URL with "!/assets/" reads settings.json from inside the Android package.
		WWW reader = new WWW("jar:file://" + Application.dataPath + "!/assets/"+ "settings.json");
		yield return reader;
		json = reader.text;
	}
}
