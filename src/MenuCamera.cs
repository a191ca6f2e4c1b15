/*
 * Drives the main menu: a camera that glides between anchor objects for each screen, menu panels
 * that slide in and out, and taps that are routed to menu actions. CamPos_Current holds the active
 * screen. Tap handling and the escape key change it, and the second half of Update reads it each
 * frame to pick a target anchor and animate the panels. Start must run first, to put the panels at
 * their hidden offsets and choose the sponsor texture. Choices made here go to static HighScores
 * fields and to PlayerPrefs, and OpenFB runs as a coroutine that grants an extra life after a
 * delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuCamera : MonoBehaviour
{
	/// <summary>
	/// Empty objects whose transforms the camera eases toward, one for each value of
	/// CamPos_Current.
	/// </summary>
	public GameObject CamPos_Sponser;
	public GameObject CamPos_Home;
	public GameObject CamPos_Carage;
	public GameObject CamPos_HighScore;
	public GameObject CamPos_Options;
	
	/// <summary>
	/// Panels that Update slides in and out: the home panel along local x between -0.15 and 0, the
	/// garage panel along local y over the same range.
	/// </summary>
	public GameObject MenuItems_Home;
	public GameObject MenuItems_Carage;
	
	/// <summary>
	/// Button that Update slides along local x. It slides in while the home screen shows with a
	/// language set, and out otherwise.
	/// </summary>
	public GameObject Rate;
	
	/// <summary>
	/// Icons swapped by the Menu_Music tap so that exactly one of the two is active.
	/// </summary>
	public GameObject MusicOn;
	public GameObject MusicOff;
	
	/// <summary>
	/// Shown instead of quitting when the ad flag reports ready.
	/// </summary>
	public GameObject AdsLorlaTixPanel;
	
	/// <summary>
	/// Material whose main texture Start and the sponsor tap switch among the textures below.
	/// </summary>
	public Material Mat_Sponser;
	public Texture2D Txtr_Sponser1;
	public Texture2D Txtr_Sponser1En;
	
	public Texture2D Txtr_Lorlatix1;
	public Texture2D Txtr_Lorlatix1B;
	public Texture2D Txtr_Lorlatix1C;
	public Texture2D Txtr_Lorlatix1D;
	
	/// <summary>
	/// Static, so it survives scene reloads; once it is set, later menu loads go straight to the
	/// second sponsor image or to Home.
	/// </summary>
	[System.NonSerialized]
	public static bool isSecondSponser = false;
	
	/// <summary>
	/// Velocity of a random camera drift in x and y; Update adds noise to it each frame and damps
	/// it by 0.9.
	/// </summary>
	float XS = 0; 
	float YS = 0;
	
	/// <summary>
	/// Screen state string. Update compares it to Sponser, Home, Carage, HighScore and Options, and
	/// any other value leaves the camera heading to the home anchor.
	/// </summary>
	string CamPos_Current = "Sponser";
	
	bool isExit = false;
	
    public virtual void Start()
    {
		// Places both panels at their hidden offsets so they slide in from there rather than
		// jumping into view.
		Vector3 HomePos = MenuItems_Home.transform.localPosition;
		HomePos.x = -0.15F;
		MenuItems_Home.transform.localPosition = HomePos;
		Vector3 CaragePos = MenuItems_Carage.transform.localPosition;
		CaragePos.y = -0.15F;
		MenuItems_Carage.transform.localPosition = CaragePos;
		
		// Every animation in Update scales with Time.deltaTime, which stays zero while timeScale
		// is zero.
		Time.timeScale = 1;
		
		// On a return to the menu, a player with over 1000 points and Farsi selected sees one of
		// four random images on the sponsor screen; everyone else starts on Home.
		if( isSecondSponser == true )
		{
			if( HighScores.TotalScore > 1000 && HighScores.Language == "Farsi" )
			{
				int AduW = 1;
				
				// Integer Random.Range excludes its upper bound, so the result is 1 to 4 and each
				// texture has a one in four chance; a 4 falls to the last branch.
				AduW = Random.Range(1 , 5);
				if(AduW == 1)
				{
					Mat_Sponser.mainTexture  = Txtr_Lorlatix1;
				}
				else if(AduW == 2)
				{
					Mat_Sponser.mainTexture  = Txtr_Lorlatix1B;
				}
				else if(AduW == 3)
				{
					Mat_Sponser.mainTexture  = Txtr_Lorlatix1C;
				}
				else
				{
					Mat_Sponser.mainTexture  = Txtr_Lorlatix1D;
				}
			}
			else
			{
				CamPos_Current = "Home";
			}
		}
		else
		{
			// First visit: the sponsor image follows the language, and any language other than
			// Farsi gets the English one.
			if( HighScores.Language == "Farsi" )
			{
				Mat_Sponser.mainTexture  = Txtr_Sponser1;
			}
			else
			{
				Mat_Sponser.mainTexture  = Txtr_Sponser1En;
			}
		}
	}
	
    public virtual void Update()
    {
		//Music Sound Fade In
		if( audio.volume < 0.4F )
		{
			// Steps by a fixed 0.002 per frame rather than per second, so a fade from zero to 0.4
			// takes 200 frames at any frame rate.
			audio.volume +=  0.002F;
		}
		
		// Back key: on Home it quits, or first shows the ad panel when an ad is ready; on any
		// other screen it plays the click sound and returns to Home.
		if (Input.GetKeyDown("escape")) 
		{
			if( CamPos_Current == "Home" )
			{
				if(AdsLorlaTix.isAdLorlaTixReady)
				{
					AdsLorlaTixPanel.active = true;
				}
				else
				{
					Application.Quit();
				}
			}
			else
			{
				CamPos_Home.GetComponent<AudioSource>().audio.Play();
				CamPos_Current = "Home";
			}
		}

		// Touch Down
		if (Input.GetMouseButtonDown(0))
		{
			// Only the nearest collider under the pointer is tested, and its GameObject name
			// selects the action below.
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
	        RaycastHit hit = new RaycastHit();
			
			if( Physics.Raycast (ray , out hit ) )
		    {
				// When a second image is due, the sponsor screen takes two taps: the first swaps
				// to a random image and sets the static flag, and the next goes Home. Without a
				// second image, the first tap goes straight to Home.
				if(hit.collider.name == "Menu_Sponser")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					if(isSecondSponser == false)
					{
						if( HighScores.TotalScore > 1000 && HighScores.Language == "Farsi" )
						{
							int AduW = 1;
										
							AduW = Random.Range(1 , 5);
							if(AduW == 1)
							{
								Mat_Sponser.mainTexture  = Txtr_Lorlatix1;
							}
							else if(AduW == 2)
							{
								Mat_Sponser.mainTexture  = Txtr_Lorlatix1B;
							}
							else if(AduW == 3)
							{
								Mat_Sponser.mainTexture  = Txtr_Lorlatix1C;
							}
							else
							{
								Mat_Sponser.mainTexture  = Txtr_Lorlatix1D;
							}
							isSecondSponser = true;
						}
						else
						{
							CamPos_Current = "Home";
							isSecondSponser = true;
						}
					}
					else
					{
						CamPos_Current = "Home";
					}
				}
				// The Menu_Sponser test above is a separate if, and this chain starts fresh; a
				// given name matches at most one branch.
				if(hit.collider.name == "Menu_Start")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					// The help overlay opens automatically for players below 3000 total points and
					// is hidden otherwise.
					if(HighScores.TotalScore < 3000)
					{
						GameObject.Find("Help").renderer.enabled = true;
						GameObject.Find("Help").collider.enabled = true;
					}
					else
					{
						GameObject.Find("Help").renderer.enabled = false;
						GameObject.Find("Help").collider.enabled = false;
					}
					CamPos_Current = "Carage";
					// Starts the device registration coroutine on every Start tap while
					// HighScores.isDeviceReg is 0.
					if(HighScores.isDeviceReg == 0)
					{
						StartCoroutine( GameObject.Find("Global").GetComponent<HSController>().postDevice(HighScores.Language, " " + HighScores.ThisVersion));
					}
				}
				else if(hit.collider.name == "Menu_Quit")
				{
					if(AdsLorlaTix.isAdLorlaTixReady)
					{
						AdsLorlaTixPanel.active = true;
					}
					else
					{
						Application.Quit();
					}
				}
				else if(hit.collider.name == "Menu_FBLife")
				{
					if(HSController.isInternet)
					{
						StartCoroutine(OpenFB());
					}
				}
				else if(hit.collider.name == "Menu_Play")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					// Play works in two steps: the first tap shows the high score screen, and a
					// tap while already there loads scene index 1.
					if(CamPos_Current != "HighScore")
					{
						CamPos_Current = "HighScore";
					}
					else
					{
						Application.LoadLevel(1);
					}
				}
				else if(hit.collider.name == "Menu_Options")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					CamPos_Current = "Options";
				}
				else if(hit.collider.name == "Menu_Creadits")
				{
					CamPos_Current = "Home";
				}
				else if(hit.collider.name == "Help")
				{
					GameObject.Find("Help").renderer.enabled = false;
					GameObject.Find("Help").collider.enabled = false;
				}
				else if(hit.collider.name == "Lock_Shield" || hit.collider.name == "Lock_Turbo" || hit.collider.name == "Lock_Repair" || hit.collider.name == "TotalScore")
				{
					// Tapping a locked item or the score display reopens the help overlay.
					GameObject.Find("Help").renderer.enabled = true;
					GameObject.Find("Help").collider.enabled = true;
				}
				else if(hit.collider.name == "Menu_English")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					// Each language button stores the choice in the static field and in
					// PlayerPrefs, retextures the menu through MenuLanguage.SetLanguage, and
					// returns to Home. The Home branch below then moves the picker away, because
					// the value is no longer Empty.
					HighScores.Language = "English";
					PlayerPrefs.SetString("Language" , HighScores.Language);
					GameObject.Find("Menu_Language").GetComponent<MenuLanguage>().SetLanguage();
					CamPos_Current = "Home";
				}
				else if(hit.collider.name == "Menu_Turkce")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					HighScores.Language = "Turkce";
					PlayerPrefs.SetString("Language" , HighScores.Language);
					GameObject.Find("Menu_Language").GetComponent<MenuLanguage>().SetLanguage();
					CamPos_Current = "Home";
				}
				else if(hit.collider.name == "Menu_Farsi")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					HighScores.Language = "Farsi";
					PlayerPrefs.SetString("Language" , HighScores.Language);
					GameObject.Find("Menu_Language").GetComponent<MenuLanguage>().SetLanguage();
					CamPos_Current = "Home";
				}
				else if(hit.collider.name == "Menu_Rate")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					// Opens the game's store page through a market scheme URI.
					Application.OpenURL("market://details?id=com.LorlaTix.DealForSpeed");
				}
				else if(hit.collider.name == "Menu_More")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					Application.OpenURL("market://search?q=pub:LorlaTix+Studio");
				}
				else if(hit.collider.name == "Menu_Music")
				{
					CamPos_Home.GetComponent<AudioSource>().audio.Play();
					// Toggles this object's own music source, stores the choice as 1 or 0 under
					// MusicOn, and swaps the icons.
					if(HighScores.IsMusicOn == true)
					{
						GetComponent<AudioSource>().audio.Pause();
						HighScores.IsMusicOn = false;
						PlayerPrefs.SetInt("MusicOn" , 0);
						MusicOn.active = false;
						MusicOff.active = true;
					}
					else
					{
						GetComponent<AudioSource>().audio.Play();
						HighScores.IsMusicOn = true;
						PlayerPrefs.SetInt("MusicOn" , 1);
						MusicOn.active = true;
						MusicOff.active = false;
					}
				}
				else if(hit.collider.name == "Ad_LorlaTixQuit")
				{
					Application.Quit();
				}
				else if(hit.collider.name == "Ad_LorlaTix")
				{
					Application.OpenURL(AdsLorlaTix.AdLorlatix_Url);
				}
				else if(hit.collider.name == "BtnListType")
				{
					// These buttons carry their own components and handle the click themselves.
					hit.collider.gameObject.GetComponent<ListType>().OnClick();
				}
				else if(hit.collider.name == "BtnSync")
				{
					hit.collider.gameObject.GetComponent<Sync>().OnClick();
				}
				else if(hit.collider.name == "BtnNewScore")
				{
					hit.collider.gameObject.GetComponent<NewScore>().OnClick();
				}
		    }
		}
		
		// Switched off every frame; this affects only the picker object's own collider.
		GameObject.Find("Menu_Language").collider.enabled = false;
		
		// Target anchor for this frame; it stays on Home if CamPos_Current matches none of the
		// branches.
		Transform TempTr = CamPos_Home.transform;
		if( CamPos_Current == "Sponser" )
		{
			TempTr = CamPos_Sponser.transform;
			// Hiding moves at a constant 0.5 units per second until the panel passes the hidden
			// offset, so it can overshoot by up to one frame's step.
			if(MenuItems_Home.transform.localPosition.x > -0.15F)
			{
				MenuItems_Home.transform.localPosition -= new Vector3(Time.deltaTime * 0.5F, 0, 0);
			}
			if(MenuItems_Carage.transform.localPosition.y > -0.15F)
			{
				MenuItems_Carage.transform.localPosition -= new Vector3(0, Time.deltaTime * 0.5F, 0);
			}
		}
		else if( CamPos_Current == "Home" )
		{
			TempTr = CamPos_Home.transform;
			
			// Empty means no language has been chosen yet: the picker is raised into view on Home
			// and the home panel stays hidden. Once a language is set, the picker moves to y = 1.
			if(HighScores.Language == "Empty")
			{
				Vector3 LangPos = GameObject.Find("Menu_Language").transform.localPosition;
				LangPos.y = 0.006593227F;
				GameObject.Find("Menu_Language").transform.localPosition = LangPos;
			}
			else
			{
				Vector3 LangPos = GameObject.Find("Menu_Language").transform.localPosition;
				LangPos.y = 1;
				GameObject.Find("Menu_Language").transform.localPosition = LangPos;
				if(MenuItems_Home.transform.localPosition.x < 0)
				{
					// Showing eases in instead: each frame removes x * deltaTime * 2 of the
					// remaining offset. For example, from -0.15 at deltaTime 0.02 it moves to
					// -0.144, approaching 0 without passing it.
					MenuItems_Home.transform.localPosition -= new Vector3(MenuItems_Home.transform.localPosition.x * Time.deltaTime * 2, 0, 0);
				}
				if(MenuItems_Carage.transform.localPosition.y > -0.15F)
				{
					MenuItems_Carage.transform.localPosition -= new Vector3(0, Time.deltaTime * 0.5F, 0);
				}
			}
		}
		else if( CamPos_Current == "Carage" )
		{
			TempTr = CamPos_Carage.transform;
			if(MenuItems_Home.transform.localPosition.x > -0.15F)
			{
				MenuItems_Home.transform.localPosition -= new Vector3(Time.deltaTime * 0.5F, 0, 0);
			}
			if(MenuItems_Carage.transform.localPosition.y < 0)
			{
				MenuItems_Carage.transform.localPosition -= new Vector3(0, MenuItems_Carage.transform.localPosition.y * Time.deltaTime * 2, 0);
			}
		}
		else if( CamPos_Current == "HighScore" )
		{
			TempTr = CamPos_HighScore.transform;
			if(MenuItems_Home.transform.localPosition.x > -0.15F)
			{
				MenuItems_Home.transform.localPosition -= new Vector3(Time.deltaTime * 0.5F, 0, 0);
			}
			if(MenuItems_Carage.transform.localPosition.y < 0)
			{
				MenuItems_Carage.transform.localPosition -= new Vector3(0, MenuItems_Carage.transform.localPosition.y * Time.deltaTime * 2, 0);
			}
		}
		else if( CamPos_Current == "Options" )
		{
			TempTr = CamPos_Options.transform;
			
			// The picker appears only once the camera is within 0.5 units of the options anchor,
			// so it stays away while the camera is still travelling.
			if( Vector3.Distance(transform.position , CamPos_Options.transform.position) < 0.5F )
			{
				Vector3 LangPos = GameObject.Find("Menu_Language").transform.localPosition;
				LangPos.y = 0.04833214F;
				GameObject.Find("Menu_Language").transform.localPosition = LangPos;
			}
			else
			{
				Vector3 LangPos = GameObject.Find("Menu_Language").transform.localPosition;
				LangPos.y = 1;
				GameObject.Find("Menu_Language").transform.localPosition = LangPos;
			}
			
			if(MenuItems_Home.transform.localPosition.x > -0.15F)
			{
				MenuItems_Home.transform.localPosition -= new Vector3(Time.deltaTime * 0.5F, 0, 0);
			}
			if(MenuItems_Carage.transform.localPosition.y > -0.15F)
			{
				MenuItems_Carage.transform.localPosition -= new Vector3(0, Time.deltaTime * 0.5F, 0);
			}
		}
		
		// Rate slides in at 0.3 units per second to x 0.2085 only on a Home screen with a language
		// chosen, and slides out at 0.6 units per second to x 0.8059 everywhere else.
		if(CamPos_Current == "Home" && HighScores.Language != "Empty")
		{
			if(Rate.transform.localPosition.x > 0.2085032F)
			{
				Rate.transform.localPosition -= new Vector3(Time.deltaTime * 0.3F, 0, 0);
			}
		}
		else
		{
			if(Rate.transform.localPosition.x < 0.8059349F)
			{
				Rate.transform.localPosition += new Vector3(Time.deltaTime * 0.6F, 0, 0);
			}
		}
		
		
		// Random acceleration for the drift, 20 times weaker on the sponsor screen.
		if(CamPos_Current != "Sponser")
		{
			XS += Random.Range(-6F , 6F) * Time.deltaTime;
			YS += Random.Range(-4F , 4F) * Time.deltaTime;
		}
		else
		{
			XS += Random.Range(-6F , 6F) * Time.deltaTime / 20;
			YS += Random.Range(-4F , 4F) * Time.deltaTime / 20;
		}
		
		transform.position += new Vector3(XS * Time.deltaTime, 0, 0);
		transform.position += new Vector3(0, YS * Time.deltaTime, 0);
		// Damping by 0.9 per frame keeps the drift bounded; without new noise it falls to about 35
		// percent after 10 frames.
		XS *= 0.9F;
		YS *= 0.9F;
		
		// Exponential approach to the anchor: each axis closes deltaTime * 2 of the remaining gap,
		// which is 4 percent at deltaTime 0.02, and rotation slerps by the same factor. The drift
		// above keeps the camera from settling exactly.
		transform.position += new Vector3(( TempTr.transform.position.x - transform.position.x ) * (Time.deltaTime * 2), 0, 0);
		transform.position += new Vector3(0, ( TempTr.transform.position.y - transform.position.y ) * (Time.deltaTime * 2), 0);
		transform.position += new Vector3(0, 0, ( TempTr.transform.position.z - transform.position.z ) * (Time.deltaTime * 2));
		transform.rotation = Quaternion.Slerp(transform.rotation , TempTr.transform.rotation , Time.deltaTime * 2);
    }

	/// <summary>
	/// Hides the button and opens the page link. After a 5 second wait it records LifeFB = 1 and
	/// raises LifeMax by one, up to a cap of 3, saving the result; no outcome from the external app
	/// is checked before the reward.
	/// </summary>
	public virtual IEnumerator OpenFB ()
	{
		GameObject.Find("Menu_FBLife").active = false;
		Application.OpenURL("fb://page/000000000000000");
		
		yield return new WaitForSeconds(5);
		
		PlayerPrefs.SetInt("LifeFB" , 1);
		// If LifeMax is already 3 or more it stays unchanged but is still saved.
		if(HighScores.LifeMax < 3)
		{
			HighScores.LifeMax += 1;
		}
		PlayerPrefs.SetInt("LifeMax" , (int)HighScores.LifeMax);
		
		GameObject.Find("MaxLife").GetComponent<TextMesh>().text = "Car Life=" + HighScores.LifeMax;
		
		// The life bar width scales with LifeMax; at 3 lives the x scale is 3 * 7.15712 =
		// 21.47136.
		GameObject.Find("LifeAmount").transform.localScale = new Vector3(HighScores.LifeMax * 7.15712F , 9.299323F , 9.299323F);
		
		Debug.Log("FB");
	}
}
