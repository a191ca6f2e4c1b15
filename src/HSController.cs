/*
 * On start, it checks for a connection by requesting the server address and sets the shared static
 * isInternet flag when that request ends without an error. The other two routines post forms to
 * the same address: one sends a score with an MD5 hash of name, score and key joined with no
 * separator; the other sends the language and version, and on success marks the device registered
 * in both HighScores.isDeviceReg and PlayerPrefs. All three yield their request, so they must be
 * run through StartCoroutine.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class HSController : MonoBehaviour
{
	public string ServerURL = "http://scores.example/";
	
	string SecretKey = "YOUR_SECRET_KEY";
	
	[System.NonSerialized]
	public static bool isInternet = false;
	
    public virtual void Start()
    {
		StartCoroutine(CheckInternet());
	}
	
	public virtual IEnumerator CheckInternet()
	{
		WWW hs_get = new WWW(ServerURL);
		yield return hs_get;
		isInternet = String.IsNullOrEmpty(hs_get.error);
	}
	
	// The game's own upload: the board sends every saved score itself, so this one stays out of the board's lists.
	public virtual IEnumerator postScore(string name, string score)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "upload");
		form.AddField("NAME", name);
		form.AddField("SCORE", score);
		form.AddField("HASH", Md5.Md5Sum(name + score + SecretKey));
		
		WWW hs_post = new WWW(ServerURL, form);
		yield return hs_post;
		if (!String.IsNullOrEmpty(hs_post.error))
		{
			print("There was an error posting the high score: " + hs_post.error);
		}
	}
	
	public virtual IEnumerator postDevice(string language, string version)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "device");
		form.AddField("LANGUAGE", language);
		form.AddField("VERSION", version);
		
		WWW hs_post = new WWW(ServerURL, form);
		yield return hs_post;
		if (String.IsNullOrEmpty(hs_post.error))
		{
			HighScores.isDeviceReg = 1;
			PlayerPrefs.SetInt("isDeviceReg" , 1);
		}
	}
}
