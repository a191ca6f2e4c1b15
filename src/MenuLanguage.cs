/*
 * Holds per-language textures for the menu materials and applies them when SetLanguage is called,
 * which MenuCamera does after a language button is tapped. Only SetLanguage does anything; Start
 * and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class MenuLanguage : MonoBehaviour
{
	public Material Mat_Help;
	public Texture2D Txtr_Help_En;
	public Texture2D Txtr_Help_Fa;
	public Texture2D Txtr_Help_Tr;
	
	public Material Mat_Menu_Start;
	public Texture2D Txtr_Start_En;
	public Texture2D Txtr_Start_Fa;
	public Texture2D Txtr_Start_Tr;
	
	public Material Mat_Menu_Options;
	public Texture2D Txtr_Options_En;
	public Texture2D Txtr_Options_Fa;
	
	public Material Mat_Menu_Quit;
	public Texture2D Txtr_Quit_En;
	public Texture2D Txtr_Quit_Fa;
	
	public Material Mat_Menu_Play;
	public Texture2D Txtr_Play_En;
	public Texture2D Txtr_Play_Fa;
	
	public Material Mat_FBLifeMsg;
	public Material Mat_RateMsg;
	public Material Mat_More;
	public Material Mat_Connection;
	
    public virtual void Start()
    {
	}
	
    public virtual void Update()
    {
    }
	
	/// <summary>
	/// Picks a texture set by comparing HighScores.Language to English, Turkce and Farsi; any other
	/// value, Empty included, leaves every material as it was. Changing a material's mainTexture
	/// affects every renderer that shares that material. In the English and Farsi branches the four
	/// message materials take the Start texture, and in the Turkce branch every material except
	/// Help takes Txtr_Start_Tr.
	/// </summary>
	public virtual void SetLanguage ()
	{
		if(HighScores.Language == "English")
		{
			Mat_Help.mainTexture = Txtr_Help_En;
			Mat_Menu_Start.mainTexture = Txtr_Start_En;
			Mat_Menu_Options.mainTexture = Txtr_Options_En;
			Mat_Menu_Quit.mainTexture = Txtr_Quit_En;
			Mat_Menu_Play.mainTexture = Txtr_Play_En;
			Mat_FBLifeMsg.mainTexture = Txtr_Start_En;
			Mat_RateMsg.mainTexture = Txtr_Start_En;
			Mat_More.mainTexture = Txtr_Start_En;
			Mat_Connection.mainTexture = Txtr_Start_En;
		}
		else if(HighScores.Language == "Turkce")
		{
			Mat_Help.mainTexture = Txtr_Help_Tr;
			Mat_Menu_Start.mainTexture = Txtr_Start_Tr;
			Mat_Menu_Options.mainTexture = Txtr_Start_Tr;
			Mat_Menu_Quit.mainTexture = Txtr_Start_Tr;
			Mat_Menu_Play.mainTexture = Txtr_Start_Tr;
			Mat_FBLifeMsg.mainTexture = Txtr_Start_Tr;
			Mat_RateMsg.mainTexture = Txtr_Start_Tr;
			Mat_More.mainTexture = Txtr_Start_Tr;
			Mat_Connection.mainTexture = Txtr_Start_Tr;
		}
		else if(HighScores.Language == "Farsi")
		{
			Mat_Help.mainTexture = Txtr_Help_Fa;
			Mat_Menu_Start.mainTexture = Txtr_Start_Fa;
			Mat_Menu_Options.mainTexture = Txtr_Options_Fa;
			Mat_Menu_Quit.mainTexture = Txtr_Quit_Fa;
			Mat_Menu_Play.mainTexture = Txtr_Play_Fa;
			Mat_FBLifeMsg.mainTexture = Txtr_Start_Fa;
			Mat_RateMsg.mainTexture = Txtr_Start_Fa;
			Mat_More.mainTexture = Txtr_Start_Fa;
			Mat_Connection.mainTexture = Txtr_Start_Fa;
		}
	}
}
