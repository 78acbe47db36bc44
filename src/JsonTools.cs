using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class JsonTools{
	public static string json;
	
	public static string getString(string key){
		// Reads settings.json here when no loader has filled json yet.
		IEnumerator load = getJson ();
		while (json == null && load.MoveNext ()) {}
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
		// Reads settings.json here when no loader has filled json yet.
		IEnumerator load = getJson ();
		while (json == null && load.MoveNext ()) {}
		if (json != null) {
			var dict = Json.Deserialize(json) as IDictionary;
			
			string result = (string)dict [key];


			// Every "%num%" placeholder is replaced by param; a missing key gives null.
			return result == null ? null : result.Replace("%num%",param);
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
		// Run outside a coroutine, nothing waits on the yield above.
		do{} while(!reader.isDone);
		json = reader.text;
	}
}
