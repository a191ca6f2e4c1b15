/*
 * Runs the in-level game state as a string-keyed machine held in the static GameStatus. Each
 * LateUpdate handles one state: "Playing", "Paused", "GameOver", or any other value, which shows
 * an unlock notice. Each state adjusts Time.timeScale, shows or hides the menu objects, and
 * answers clicks by raycasting to menu colliders found by name. Start resets the static fields
 * that other classes share. SaveScore writes the result into an eight-slot local board in
 * PlayerPrefs. OnGUI handles name entry through the touch keyboard once time has nearly stopped.
 */
using UnityEngine;

[System.Serializable]
public class LevelMenu : MonoBehaviour
{
	/// <summary>
	/// Public and static, so it can be set from outside this class. Any value other than "Playing",
	/// "Paused" or "GameOver" falls to the unlock branch, which pauses play until the player
	/// clicks.
	/// </summary>
	public static string GameStatus = "Playing";
	public static string PlayerName = "Player";
	
	public GameObject Text_Score = null;
		
	public GUITexture ScreenFade;
		
	public GameObject MenuBlack;
	public GameObject MenuPaused;
	public GameObject MenuGameOver;
	
		
	public GameObject UnlockedLife;
	public GameObject UnlockedRepair;
	public GameObject UnlockedTurbo;
	public GameObject UnlockedShield;
	public GameObject UnlockedFire;
	
	public TextMesh GameOver_Score = null;
	public TextMesh GameOver_Player = null;
		
	/// <summary>
	/// One-shot request set by a game-over click and cleared by OnGUI when it opens the keyboard.
	/// </summary>
	public bool IsPlayerEditing = false;
	TouchScreenKeyboard KeyBoard;
	
	/// <summary>
	/// World z position that triggers slow motion when the player car comes within 4 units of it.
	/// </summary>
	public static float SlowMotionZ = -200.0f;
	
	public static float StartTime = 0.0f;
	/// <summary>
	/// Phase of the sine wobble applied to the upload menu item; it advances 0.1 per game-over
	/// frame.
	/// </summary>
	float TextShake = 0.0f;
	
	
	public GameObject PlayerCar;
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7;
	public GameObject Car8;
	public GameObject Car9;
	public GameObject Car10;
	public GameObject Car11;
	public GameObject Car12;
	public GameObject Tank1;
	public GameObject Tank2;
	public GameObject Tank3;
	public GameObject Tank4;
	public GameObject Tank5;
	public GameObject Tank6;
	public GameObject Tank7;
	public GameObject Tank8;
	public GameObject Tank9;
	public GameObject Tank10;
	public GameObject Tank11;
	public GameObject Tank12;
	public static bool IsMusicOn = true;
	// Use this for initialization
	public void Start ()
	{	
		// Static fields keep their values across scene reloads, so restarting the level must reset
		// them here.
		SlowMotionZ = -200.0f;
		
		PlayerName = PlayerPrefs.GetString("PlayerName", "Player");
		
		StartTime = Time.time;
		GameStatus = "Playing";	
		GUI_Life.Life = 3.0f;
		
		CarControl.CarSpeed = 0;
		CarControl.Score.Set(0);
		
		Time.timeScale = 1.0f;
		MenuBlack.active = false;
		
		CameraFllow.CamView = "Normal";
		
		CarControl.PU_ShieldTime = 0;
		// Music defaults to on when the MusicOn key has never been saved.
		IsMusicOn = PlayerPrefs.GetInt("MusicOn", 1) == 1;
		if(IsMusicOn == false)audio.Pause();
	}
	
	// Update is called once per frame
	public void Update ()
	{
		
	}
	
	public void LateUpdate()
	{
		
		if(GameStatus == "Playing")
		{	
			// Near the trigger, time slows by 0.15 per frame until it is no longer above 0.15:
			// from 1.0 it goes 0.85, 0.70, 0.55, 0.40, 0.25, then 0.10, and stays there.
			if(Mathf.Abs(SlowMotionZ - PlayerCar.transform.position.z) < 4)
			{	
				if(Time.timeScale > 0.15f)Time.timeScale -= 0.15f;	
			}
			else
			{
				if(Time.timeScale != 1)
				{	
					// Away from the trigger, time scale recovers by 1/20 of its gap to 1 each
					// frame, for example from 0.10 to 0.145. The menus are kept hidden while it
					// does.
					Time.timeScale += (1 - Time.timeScale) / 20;
					
					MenuBlack.active = false;
					MenuPaused.active = false;
					MenuGameOver.active = false;
				}
			}
			
			if (Input.GetKeyDown("escape"))
			{
				AudioPause();
				// The Text_Score object's audio source serves as the click sound for every menu
				// action.
				Text_Score.GetComponent<AudioSource>().audio.Play();
				GameStatus = "Paused";
			}
				
		}
		else if(GameStatus == "Paused")
		{
			// Multiplying by 0.8 each frame decays time toward zero: after 10 frames from 1.0 it
			// is about 0.107, and after 11 about 0.086, which passes OnGUI's 0.1 threshold.
			Time.timeScale *= 0.8f;
			
			MenuBlack.active = true;
			MenuPaused.active = true;
			MenuGameOver.active = false;
			
			if(Input.GetMouseButtonDown(0))
			{
				// Menu items are identified only by their collider names, so renaming those scene
				// objects stops the clicks from matching.
				Ray ray =  camera.ScreenPointToRay( Input.mousePosition );
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.collider.name == "MenuItem_Resume")
					{
						AudioPlay();
						Text_Score.GetComponent<AudioSource>().audio.Play();
						GameStatus = "Playing";
					}
					else if(hit.collider.name == "MenuItem_Restart")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						// Reloading the current scene runs Start again, which resets the static
						// state.
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(hit.collider.name == "MenuItem_Quit")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						Application.LoadLevel(0);
					}
						
						
				}
			}
			
			if (Input.GetKeyDown("escape"))
			{
				AudioPlay();
				Text_Score.GetComponent<AudioSource>().audio.Play();
				GameStatus = "Playing";
			}
		}
		else if(GameStatus == "GameOver")
		{	
			AudioPause();
			
			Time.timeScale *= 0.8f;
			
			MenuBlack.active = true;
			MenuPaused.active = false;
			MenuGameOver.active = true;
			
			GameOver_Player.text = PlayerName;
			
			// The game-over screen shows the score rounded to a whole number.
			GameOver_Score.text = "Score:" + Mathf.Round(CarControl.Score.LightGet());
			
			if(Input.GetMouseButtonDown(0))
			{
				Ray ray =  camera.ScreenPointToRay( Input.mousePosition );
				RaycastHit hit = new RaycastHit();
				if(Physics.Raycast(ray, out hit))
				{
					if(hit.collider.name == "MenuItem_Player")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						IsPlayerEditing = true;
					}
					else if(hit.collider.name == "MenuItem_Restart")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						SaveScore();
						Application.LoadLevel(Application.loadedLevel);
					}
					else if(hit.collider.name == "MenuItem_Quit")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						SaveScore();
						Application.LoadLevel(0);
					}
					else if(hit.collider.name == "MenuItem_Upload")
					{
						Text_Score.GetComponent<AudioSource>().audio.Play();
						// Upload sends the rounded score through the HSController on the "Main
						// Camera" object as a coroutine. It does not call SaveScore or leave the
						// screen.
						StartCoroutine( GameObject.Find("Main Camera").GetComponent<HSController>().postScore( PlayerName, Mathf.Round(CarControl.Score.Get()).ToString()  ) );
					}
				}
			}
			
			
			// Sets the item's local x to sin(TextShake) times 0.01, so it swings within plus or
			// minus 0.01. A full cycle takes about 63 frames, counted in frames rather than game
			// time.
			float scale = Mathf.Sin(TextShake) * 0.01f;
			
			Vector3 tmpVec = GameObject.Find("MenuItem_Upload").transform.localPosition;
			tmpVec.x = scale;
			
			GameObject.Find("MenuItem_Upload").transform.localPosition = tmpVec;
			
			TextShake += 0.1f;
			
			if (Input.GetKeyDown("escape"))
			{
				Text_Score.GetComponent<AudioSource>().audio.Play();
				SaveScore();
				Application.LoadLevel(0);
			}
		}
		else
		{	
			// Any other status is an unlock notice; it pauses audio and freezes time the same way
			// the pause menu does.
			AudioPause();
			
			Time.timeScale *= 0.8f;
			
			MenuBlack.active = true;
			MenuPaused.active = false;
			MenuGameOver.active = false;
			
			if(GameStatus == "Unlock_Life")
				UnlockedLife.active = true;
			else if(GameStatus == "Unlock_Repair")
				UnlockedRepair.active = true;
			else if(GameStatus == "Unlock_Speed")
				UnlockedTurbo.active = true;
			else if(GameStatus == "Unlock_Shield")
				UnlockedShield.active = true;
			else if(GameStatus == "Unlock_Fire")
				UnlockedFire.active = true;
			
			// Counts frames of the notice. A click dismisses it only after the count passes 120,
			// so a click still held from play does not close it at once.
			PropsCreator.UnlockTime ++;
			
			if(Input.GetMouseButtonDown(0) && PropsCreator.UnlockTime > 120)
			{
				Text_Score.GetComponent<AudioSource>().audio.Play();
				
				AudioPlay();
				
				GameStatus = "Playing";
				
				// All five notices are hidden, whichever one was shown.
				UnlockedLife.active = false;
				UnlockedRepair.active = false;
				UnlockedTurbo.active = false;
				UnlockedShield.active = false;
				UnlockedFire.active = false;
			}
		}
		
	}
	/// <summary>
	/// Inserts the score into slots LocalScore1 to LocalScore8, highest first, by shifting lower
	/// entries down. For example, with stored scores 500, 300, 200, a score of 250 fails at slots 1
	/// and 2. At slot 3 it moves 200 to slot 4, with every later entry also moving one slot down,
	/// and writes 250 into slot 3. Missing keys read as 0, so empty slots are filled from the top.
	/// Because the test uses &gt;=, a score that ties an entry goes above it.
	/// </summary>
	public void SaveScore()
	{
		float score = Mathf.Round(CarControl.Score.Get());
		
		ScoresBoard.NewScore(PlayerName, (int)score);
		
		for(int i = 1; i <= 8; i++)	
		{
			if(score >= PlayerPrefs.GetInt("LocalScore" + (i).ToString(), 0))
			{
				// Copies from the bottom up so each entry is moved before it is overwritten.
				// Whatever was in slot 8 is dropped.
				for(int j = 8; j > i; j--)
				{	
					PlayerPrefs.SetInt("LocalScore" + (j).ToString(), PlayerPrefs.GetInt("LocalScore" + (j - 1).ToString(), 0));
					PlayerPrefs.SetString("LocalName" + (j).ToString(), PlayerPrefs.GetString("LocalName" + (j - 1).ToString(), "--"));
				}
				
				PlayerPrefs.SetInt("LocalScore" + (i).ToString(), (int)score);
				PlayerPrefs.SetString("LocalName" + (i).ToString(), PlayerName);
				
				break;
			}
		}	
			
		
		// The running total grows even when the score does not make the local top eight.
		PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) + (int)score);
	}
	
	public void OnGUI()
	{
		// Name entry waits until the menus have slowed time to 0.1 or below. Until then,
		// IsPlayerEditing stays set.
		if(Time.timeScale > 0.1f)return;
		
		if(IsPlayerEditing == true)
		{	
			// The keyboard opens with the name currently on the game-over screen.
			KeyBoard = TouchScreenKeyboard.Open (GameOver_Player.text, TouchScreenKeyboardType.Default, false, false, false, false, "Ener Name");
			IsPlayerEditing = false;
		}
		
		if(KeyBoard != null && KeyBoard.done  == true)
		{
			string tmp = KeyBoard.text;
			
			// Names are cut to 10 characters; a 13-character entry keeps its first 10.
			if(tmp.Length > 10)
				tmp = tmp.Substring(0, 10);
			 
			PlayerName = tmp;
			GameOver_Player.text = PlayerName;
			
			PlayerPrefs.SetString("PlayerName", PlayerName);
		}
	}
	
	/// <summary>
	/// Pauses this object's music, the named scene objects, and each active car and tank.
	/// GameObject.Find returns null when no object has that name, so the named objects must exist
	/// in the scene or the call throws.
	/// </summary>
	public void AudioPause()
	{
		audio.Pause();
		GameObject.Find("Car_Body").gameObject.GetComponent<AudioSource>().audio.Pause();
		GameObject.Find("CarPolic1").gameObject.GetComponent<AudioSource>().audio.Pause();
		GameObject.Find("CarPolicFixed1").gameObject.GetComponent<AudioSource>().audio.Pause();
		
		GameObject.Find("Helicopter").gameObject.GetComponent<AudioSource>().audio.Pause();
		
		if(Car1.active)Car1.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car2.active)Car2.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car3.active)Car3.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car4.active)Car4.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car5.active)Car5.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car6.active)Car6.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car7.active)Car7.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car8.active)Car8.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car9.active)Car9.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car10.active)Car10.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car11.active)Car11.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Car12.active)Car12.gameObject.GetComponent<AudioSource>().audio.Pause();
		
		if(Tank1.active)Tank1.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank2.active)Tank2.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank3.active)Tank3.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank4.active)Tank4.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank5.active)Tank5.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank6.active)Tank6.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank7.active)Tank7.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank8.active)Tank8.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank9.active)Tank9.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank10.active)Tank10.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank11.active)Tank11.gameObject.GetComponent<AudioSource>().audio.Pause();
		if(Tank12.active)Tank12.gameObject.GetComponent<AudioSource>().audio.Pause();
	}
	
	/// <summary>
	/// Music resumes only when it is switched on, but the vehicle and other scene sounds always
	/// resume. Inactive cars and tanks are skipped, as in AudioPause.
	/// </summary>
	public void AudioPlay()
	{
		if(IsMusicOn == true)audio.Play();
		GameObject.Find("Car_Body").gameObject.GetComponent<AudioSource>().audio.Play();
		GameObject.Find("CarPolic1").gameObject.GetComponent<AudioSource>().audio.Play();
		GameObject.Find("CarPolicFixed1").gameObject.GetComponent<AudioSource>().audio.Play();
		
		GameObject.Find("Helicopter").gameObject.GetComponent<AudioSource>().audio.Play();
		
		if(Car1.active)Car1.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car2.active)Car2.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car3.active)Car3.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car4.active)Car4.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car5.active)Car5.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car6.active)Car6.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car7.active)Car7.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car8.active)Car8.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car9.active)Car9.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car10.active)Car10.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car11.active)Car11.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Car12.active)Car12.gameObject.GetComponent<AudioSource>().audio.Play();
		
		if(Tank1.active)Tank1.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank2.active)Tank2.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank3.active)Tank3.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank4.active)Tank4.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank5.active)Tank5.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank6.active)Tank6.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank7.active)Tank7.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank8.active)Tank8.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank9.active)Tank9.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank10.active)Tank10.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank11.active)Tank11.gameObject.GetComponent<AudioSource>().audio.Play();
		if(Tank12.active)Tank12.gameObject.GetComponent<AudioSource>().audio.Play();
	}
}
