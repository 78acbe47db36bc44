/*
 * Pairs a download address with the file name it is saved under.
 */
using System;

[System.Serializable]
public class fileToDownloud
{
	public string filename;
	public string url;

	public fileToDownloud(string filename, string url)
	{
		this.filename = filename;
		this.url = url;
	}
}
