/*
 * Shows a promotional picture on the material of `Obj` and keeps the matching link in the static
 * `AdLorlatix_Url`. At start it shows the picture saved by an earlier run, then fetches a feed
 * chosen by `HighScores.Language`. The feed's first line is either a picture URL or `AppNextCode`,
 * and its second line is the link. `DownShow` loads the picture from local storage or from the
 * web, shows it, and only then saves the new picture and link to PlayerPrefs. `isAppNext` and
 * `isAdLorlaTixReady` are static, so they reflect the last instance that ran.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;
using Boo.Lang.Runtime;

[System.Serializable]
public class AdsLorlaTix : MonoBehaviour  {
	public 	GameObject Obj;
	
	string AdLorlatixUrl_En="http://promo.example/feed/en";
	string AdLorlatixUrl_Tr="http://promo.example/feed/tr";
	string AdLorlatixUrl_Fa="http://promo.example/feed/fa";
	
	 
	[System.NonSerialized]
	public static string AdLorlatix_Url=string.Empty;
	string AppNextCode="appnext";
	
	
	/// <summary>
	/// The saved picture URL, restored from PlayerPrefs; the `New` fields hold feed values until
	/// `DownShow` saves them.
	/// </summary>
	string AdLorlatix_Pic=string.Empty;
	string NewAdLorlatix_Pic=string.Empty;
	string NewAdLorlatix_Url=string.Empty;
	
	[System.NonSerialized]
	public static bool isAppNext=true;
	
	[System.NonSerialized]
	public static bool isAdLorlaTixReady=false;
	
	
	// Use this for initialization
	public virtual void Start () {
		
		isAdLorlaTixReady=false;
		
		
		AdLorlatix_Pic=PlayerPrefs.GetString("AdLorlatix_Pic",string.Empty);
		AdLorlatix_Url=PlayerPrefs.GetString("AdLorlatix_Url",string.Empty);
		
		NewAdLorlatix_Pic=AdLorlatix_Pic;
		
		NewAdLorlatix_Url=AdLorlatix_Url;
		
		// Stored as 1 or 0 under "isAppNext", and taken as true when nothing is stored.
		isAppNext=(PlayerPrefs.GetInt("isAppNext",1)==1);
			
		// The file name alone is looked up under persistentDataPath, the same naming that
		// `DownShow` uses when it saves.
		if(File.Exists(((Application.persistentDataPath + "/")) + Path.GetFileName(AdLorlatix_Pic)))
			StartCoroutine_Auto(LoadShow(Obj,AdLorlatix_Pic));
		
		
 		
		// The feed is fetched even when a saved picture is shown, so a newer picture can replace
		// it later in the session.
		StartCoroutine_Auto(getCurrentAd());
	}
	
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual IEnumerator  getCurrentAd (){
		
		string TmpUrl=string.Empty;
		
		if(HighScores.Language=="Farsi")
			TmpUrl=AdLorlatixUrl_Fa;
		else if(HighScores.Language=="Turkce")
			TmpUrl=AdLorlatixUrl_Tr;
		else
			TmpUrl=AdLorlatixUrl_En;	
			
		WWW hs_get = new WWW(TmpUrl);
        yield return hs_get;
		// On a request error nothing changes, and the saved picture and link stay in use.
		if (!String.IsNullOrEmpty(hs_get.error)) {
		}else{
			string[] lines= hs_get.text.Split('\n');
			// The last character of the first line is dropped: for "a/b.png\r" the picture URL is
			// "a/b.png". The second line is taken as it is.
			NewAdLorlatix_Pic=	lines[0].Substring(0,lines[0].Length-1);
			NewAdLorlatix_Url=lines[1];
			
			// An `AppNextCode` reply only sets `isAppNext` and leaves the saved picture and link
			// untouched.
			if(NewAdLorlatix_Pic==AppNextCode){
				isAppNext=true;
				PlayerPrefs.SetInt("isAppNext",1);
			}else
				StartCoroutine_Auto(DownShow(Obj,NewAdLorlatix_Pic));
		}
	}
	
	public virtual IEnumerator  DownShow (GameObject go, string url){
		
        string justFilename = Path.GetFileName(url);
        string localName = ((Application.persistentDataPath + "/")) + justFilename;
 		
		if (File.Exists(localName)) {
			
			WWW www = new WWW("file:///" + localName);
			yield return www;
			
			go.renderer.material.mainTexture = new Texture2D(512, 512, TextureFormat.DXT1, false);
			www.LoadImageIntoTexture (go.renderer.material.mainTexture as Texture2D);
		}else{	
			WWW www = new WWW(url);
			yield return www;
			// On failure the coroutine ends before the save below, so PlayerPrefs keep the
			// previous ad.
			if (!String.IsNullOrEmpty(www.error))
				yield break;
			
			go.renderer.material.mainTexture = new Texture2D(512, 512, TextureFormat.DXT1, false);
			www.LoadImageIntoTexture (go.renderer.material.mainTexture as Texture2D);
			// The downloaded bytes are saved under the URL's file name, so the next start can find
			// them.
			File.WriteAllBytes(localName, www.bytes);
			
		}
		
		// The feed values are saved only after the picture was applied.
		AdLorlatix_Pic=NewAdLorlatix_Pic;
		AdLorlatix_Url=NewAdLorlatix_Url;
		
		
		
		PlayerPrefs.SetString("AdLorlatix_Pic",AdLorlatix_Pic);
		PlayerPrefs.SetString("AdLorlatix_Url",AdLorlatix_Url);
		
		
		isAppNext=false;
		PlayerPrefs.SetInt("isAppNext",0);
		isAdLorlaTixReady=true;
	}
	
	
	/// <summary>
	/// A blank texture is assigned first, and the ready flag is set even when no local file is
	/// found.
	/// </summary>
	public virtual IEnumerator  LoadShow (GameObject go, string url){
		go.renderer.material.mainTexture = new Texture2D(512, 512, TextureFormat.DXT1, false);
		
        string justFilename = Path.GetFileName(url);
        string localName = ((Application.persistentDataPath + "/")) + justFilename;
 		
		if (File.Exists(localName)) {
			
			WWW www = new WWW("file:///" + localName);
			yield return www;
			
			www.LoadImageIntoTexture (go.renderer.material.mainTexture as Texture2D);
		}
		
		isAdLorlaTixReady=true;
	}
}
