using UnityEngine;

[System.Serializable]
public class HighScores : MonoBehaviour
{
	[System.NonSerialized]
	public static string Language = "Empty";
	[System.NonSerialized]
	public static int TotalScore = 0;
	[System.NonSerialized]
	public static bool IsMusicOn = true;
	[System.NonSerialized]
	public static float LifeMax = 1;
	[System.NonSerialized]
	public static int isDeviceReg = 0;
	[System.NonSerialized]
	public static string ThisVersion = "1.0";
	
	// Before any menu script's Start, so that each return to the menu sees what the last game saved.
    public virtual void Awake()
    {
		Language = PlayerPrefs.GetString("Language" , "Empty");
		TotalScore = PlayerPrefs.GetInt("TotalScore" , 0);
		IsMusicOn = PlayerPrefs.GetInt("MusicOn" , 1) == 1;
		LifeMax = PlayerPrefs.GetInt("LifeMax" , 1);
		isDeviceReg = PlayerPrefs.GetInt("isDeviceReg" , 0);
	}
}
