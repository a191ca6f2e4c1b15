/*
 * Tests for level 0 drive the menu through Game. Each test loads the scene, then sends click, key
 * and frame commands, and checks camera positions, textures, PlayerPrefs and what the game
 * printed. Steps that need the network run inside a using block on Game.Server, so requests reach
 * the local score server only while that block is open. Asserts placed after the block check what
 * the replies left behind. Score tests seed the local board of level 01 with Game.LocalScores
 * before loading, so the board reads those values on start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Level 0, the menu. Each test sets the PlayerPrefs and statics that it rests on.
public class MenuTests
{
	/// <summary>
	/// The menu slides the camera sideways from screen to screen, so tests read its x after giving
	/// the move 150 frames and compare it with a range of one unit around the target.
	/// </summary>
	static float CameraX => Game.Object("Main Camera").transform.position.x;

	/// <summary>
	/// Sets the prefs the menu reads on load (language, a TotalScore of 0, an empty cached ad
	/// picture) and whether the sponsor splash counts as seen; Game.Load(0) comes last so the scene
	/// starts from these values.
	/// </summary>
	static void Menu(string language = "English", bool sponsorSeen = true)
	{
		PlayerPrefs.SetString("Language", language);
		PlayerPrefs.SetInt("TotalScore", 0);
		PlayerPrefs.SetString("AdLorlatix_Pic", "");
		MenuCamera.isSecondSponser = sponsorSeen;
		Game.Load(0);
	}

	[Fact]
	public void SponsorSplashPicksThePictureByLanguageAndGoesHome()
	{
		// With the splash not yet seen and English chosen, the sponsor material starts with the
		// English texture.
		Menu("English", false);
		MenuCamera menu = Game.Get<MenuCamera>("Main Camera");
		Assert.Same(menu.Txtr_Sponser1En, menu.Mat_Sponser.mainTexture);
		// A hundred frames leave the camera near x 0; only the click on the splash moves it on, to
		// about x 20, and sets isSecondSponser.
		Game.Run("frames 100");
		Assert.InRange(CameraX, -1, 1);
		Game.Run("click Menu_Sponser", "frames 150");
		Assert.True(MenuCamera.isSecondSponser);
		Assert.InRange(CameraX, 19, 21);

		// Menu is not called here, so isSecondSponser stays true from the click; the Farsi
		// language and a TotalScore of 2000 give a different splash texture.
		PlayerPrefs.SetString("Language", "Farsi");
		PlayerPrefs.SetInt("TotalScore", 2000);
		Game.Load(0);
		menu = Game.Get<MenuCamera>("Main Camera");
		Assert.StartsWith("Txtr_Lorlatix1", menu.Mat_Sponser.mainTexture.name);
	}

	[Fact]
	public void MenuItemsLeadToTheGarageTheBoardAndTheDrive()
	{
		Menu();
		GameObject help = Game.Object("Help");
		// Start moves the camera to about x 40, where Help is shown and clickable; clicking Help
		// hides it, and Lock_Shield shows it again.
		Game.Run("click Menu_Start", "frames 150");
		Assert.InRange(CameraX, 39, 41);
		Assert.True(help.renderer.enabled && help.collider.enabled);
		Game.Run("click Help");
		Assert.False(help.renderer.enabled || help.collider.enabled);
		Game.Run("click Lock_Shield");
		Assert.True(help.renderer.enabled);
		Game.Run("click Menu_Options", "frames 150");
		Assert.InRange(CameraX, 79, 81);
		// Exact float compare: with a language already set the picker sits at this height, unlike
		// the 0.006593227 checked when the language is unknown.
		Assert.Equal(0.04833214f, Game.Object("Menu_Language").transform.localPosition.y);
		// Escape from options goes to about x 20, not back to the x 40 screen visited before.
		Game.Run("key escape", "frames 150");
		Assert.InRange(CameraX, 19, 21);
		Game.Run("click Menu_Play", "frames 150");
		Assert.InRange(CameraX, 59, 61);
		// No frames run between these clicks, yet they end with level 1 loaded.
		Game.Run("click Menu_Creadits", "click Menu_Play", "click Menu_Play");
		Assert.Equal(1, Application.loadedLevel);

		// Escape on a fresh menu stops the engine loop.
		Menu();
		Game.Run("key escape");
		Assert.False(Engine.running);
	}

	[Fact]
	public void PickingALanguageSavesItAndPutsItsTexturesOnTheMenu()
	{
		// A language with no textures leaves the picker at its lower height; picking Turkce stores
		// it both in HighScores.Language and in PlayerPrefs, switches the menu materials to the
		// _Tr textures and moves the picker to y 1.
		Menu("Empty");
		Transform picker = Game.Object("Menu_Language").transform;
		Assert.Equal(0.006593227f, picker.localPosition.y);
		Game.Run("click Menu_Turkce");
		Assert.Equal("Turkce", HighScores.Language);
		Assert.Equal("Turkce", PlayerPrefs.GetString("Language", ""));
		MenuLanguage language = Game.Get<MenuLanguage>("Menu_Language");
		Assert.Same(language.Txtr_Start_Tr, language.Mat_Menu_Start.mainTexture);
		Assert.Same(language.Txtr_Help_Tr, language.Mat_Help.mainTexture);
		Assert.Equal(1, picker.localPosition.y);
	}

	[Fact]
	public void MusicTurnedOffStaysOffInTheGame()
	{
		// MusicOn starts at 1, so the first click turns music off. The second part relies on the 0
		// saved here, so its click turns music back on.
		PlayerPrefs.SetInt("MusicOn", 1);
		Menu();
		AudioSource music = Game.Get<AudioSource>("Main Camera");
		Game.Run("click Menu_Music");
		Assert.False(music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		Assert.False(Game.Object("MusicOn").activeSelf);
		Assert.True(Game.Object("MusicOff").activeSelf);
		// Level 1 has its own camera, and after two frames its music is still silent.
		Application.LoadLevel(1);
		Game.Run("frames 2");
		Assert.False(Game.Get<AudioSource>("Main Camera").isPlaying);

		Menu();
		Game.Run("click Menu_Music");
		Assert.True(Game.Get<AudioSource>("Main Camera").isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("MusicOn", 0));
	}

	[Fact]
	public void RateAndMoreOpenTheStore()
	{
		Menu();
		Game.Run("click Menu_Rate", "click Menu_More");
		// Game.Load captured the console, and OpenURL prints there, so Said finds both store
		// links.
		Assert.True(Game.Said("OpenURL market://details?id=com.LorlaTix.DealForSpeed"));
		Assert.True(Game.Said("OpenURL market://search?q=pub:LorlaTix+Studio"));
	}

	[Fact]
	public void FacebookGivesALifeFiveSecondsLater()
	{
		// LifeMax starts at 1. One frame with the server up sets isInternet. The click hides the
		// button and opens the page at once, but LifeMax is still 1 after 240 frames and becomes 2
		// only after 20 more.
		PlayerPrefs.SetInt("LifeMax", 1);
		using (Game.Server())
		{
			Menu();
			Game.Run("frames 1");
			Assert.True(HSController.isInternet);
			Game.Run("click Menu_FBLife");
			Assert.False(Game.Object("Menu_FBLife").activeSelf);
			Assert.True(Game.Said("OpenURL fb://page/"));
			Game.Run("frames 240");
			Assert.Equal(1, HighScores.LifeMax);
			Game.Run("frames 20");
		}
		Assert.Equal(2, HighScores.LifeMax);
		Assert.Equal(2, PlayerPrefs.GetInt("LifeMax", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("LifeFB", 0));
		Assert.Equal("Car Life=2", Game.Get<TextMesh>("MaxLife").text);
		Assert.Equal(2 * 7.15712f, Game.Object("LifeAmount").transform.localScale.x, 4);
	}

	[Fact]
	public void PromoAdIsFetchedCachedAndShownOnQuit()
	{
		// The cached picture is deleted first so the load has to download it.
		string picture = Path.Combine(Application.persistentDataPath, "fa.png");
		File.Delete(picture);
		using (Game.Server())
		{
			Menu("Farsi");
			Game.Run("frames 2");
			Assert.True(AdsLorlaTix.isAdLorlaTixReady);
			Assert.True(File.Exists(picture));
			// The served picture is 1 pixel wide.
			Assert.Equal(1, Game.Get<Renderer>("Ad_LorlaTix").material.mainTexture.width);
			// Quit shows the ad panel instead of stopping; the ad opens its link, and the panel's
			// own quit button stops the engine.
			Game.Run("click Menu_Quit");
			Assert.True(Game.Object("AdsLorlaTixPanel").activeSelf);
			Assert.True(Engine.running);
			Game.Run("click Ad_LorlaTix");
			Assert.True(Game.Said("OpenURL http://promo.example/ads/fa"));
			Game.Run("click Ad_LorlaTixQuit");
			Assert.False(Engine.running);
		}
		// With the server gone, a reload finds the ad ready again from the cached file.
		Game.Load(0);
		Game.Run("frames 1");
		Assert.True(AdsLorlaTix.isAdLorlaTixReady);
		Assert.Equal(1, Game.Get<Renderer>("Ad_LorlaTix").material.mainTexture.width);
	}

	[Fact]
	public void BoardSendsTheFirstUnsyncedScoreAndShowsTheWeek()
	{
		// Ann is already synced, so Bob is the first unsynced score and the only one sent: his
		// flag 01-L-I2 turns to 1, while Cy's 01-L-I3 stays 0.
		Game.LocalScores(("Ann", 10000, true), ("Bob", 9000, false), ("Cy", 8000, false));
		using (Game.Server())
		{
			Game.Load(0);
			// SttUpdating shows right after load, before any frame lets the request run.
			Assert.True(Game.Object("SttUpdating").activeSelf);
			Game.Run("frames 2");
		}
		Assert.True(Game.Object("SttDone").activeSelf);
		Assert.False(Game.Object("SttErr").activeSelf);
		// After the sync the board switches to the weekly online list, which the reply filled with
		// Bob, also saved as 01-W-N1.
		Assert.Equal(ScoresBoard.OnlineWPre, ScoresBoard.ActiveList);
		Assert.Equal(("1-Bob", "9000"), (Game.Board(0)[0], Game.Board(1)[0]));
		Assert.Equal(1, PlayerPrefs.GetInt("01-L-I2", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("01-L-I3", 1));
		Assert.Equal("Bob", PlayerPrefs.GetString("01-W-N1", ""));
	}

	[Fact]
	public void BoardButtonsShowEachListAndSendNewScores()
	{
		Game.LocalScores(("Ann", 9000, false));
		using (Game.Server())
		{
			Game.Load(0);
			// BtnListType 1 shows the local list, and the type button moves to
			// HSTypeBtnBack.TargetPos.
			Game.Run("frames 2", "click BtnListType 1");
			Assert.Equal("1-Ann", Game.Board(0)[0]);
			Assert.Equal(Game.Object("BtnListType").transform.localPosition, HSTypeBtnBack.TargetPos);
			// BtnNewScore adds a score named Test that lands second in the local list; lists 2 to
			// 4 keep Ann first and contain Test too.
			Game.Run("click BtnNewScore", "frames 2");
			Assert.Equal("2-Test", Game.Board(0)[1]);
			for (int list = 2; list <= 4; list++)
			{
				Game.Run("click BtnListType " + list);
				Assert.Equal("1-Ann", Game.Board(0)[0]);
				Assert.Contains(Game.Board(0), name => name.EndsWith("-Test"));
			}
			// SttDone is hidden by hand so the check proves BtnSync showed it again.
			Game.Object("SttDone").SetActive(false);
			Game.Run("click BtnSync", "frames 2");
			Assert.True(Game.Object("SttDone").activeSelf);
		}
	}

	[Fact]
	public void BoardSyncThatFailsShowsTheErrorSign()
	{
		Game.LocalScores(("Ann", 500, false));
		// A server with another key rejects the sync: both error signs show, SttDone stays hidden,
		// and Ann's synced flag stays 0.
		using (Game.Server("ANOTHER_KEY"))
		{
			Game.Load(0);
			Game.Run("frames 2");
			Assert.True(Game.Object("SttErr").activeSelf && Game.Object("SttErr2").activeSelf);
			Assert.False(Game.Object("SttDone").activeSelf);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("01-L-I1", 1));

		// With no server, the next load also shows the error and isInternet is false; the
		// Menu_FBLife button then stays after a click, and the local list still shows Ann.
		Menu();
		Game.Run("frames 2");
		Assert.True(Game.Object("SttErr").activeSelf && Game.Object("SttErr2").activeSelf);
		Assert.False(HSController.isInternet);
		Game.Run("click Menu_FBLife", "click BtnListType 1");
		Assert.True(Game.Object("Menu_FBLife").activeSelf);
		Assert.Equal("1-Ann", Game.Board(0)[0]);
	}

	[Fact]
	public void DeviceIsRegisteredOnce()
	{
		// Start registers the device. The second time isDeviceReg is already 1, so the server
		// counts one device.
		PlayerPrefs.SetInt("isDeviceReg", 0);
		using (Game.Server())
		{
			Menu();
			Game.Run("click Menu_Start", "frames 1");
			Assert.Equal(1, HighScores.isDeviceReg);
			Menu();
			Game.Run("click Menu_Start", "frames 1");
		}
		Assert.Equal(1, PlayerPrefs.GetInt("isDeviceReg", 0));
		Assert.Equal(1, ScoreServer.Devices);
	}

	[Fact]
	public void NewScoreTakesItsPlaceAndShiftsTheRestDown()
	{
		// Seeds 800 down to 100, and LoadCashScores reads them into ScoresList. 450 takes place 5
		// between 500 and 400, pushing 100 off. 50 is below the new lowest, 200, so it changes
		// nothing. The shift is saved to PlayerPrefs too.
		Game.Load(0);
		Game.LocalScores(Enumerable.Range(1, 8).Select(i => ("P" + i, 900 - i * 100, true)).ToArray());
		Game.Get<ScoresBoard>("Main Camera").LoadCashScores();
		ScoresBoard.NewScore("New", 450);
		ScoresBoard.NewScore("Low", 50);
		Score[] local = Enumerable.Range(1, 8).Select(i => (Score)ScoresBoard.ScoresList[ScoresBoard.LocalPre + i]).ToArray();
		Assert.Equal(new[] { "P1", "P2", "P3", "P4", "New", "P5", "P6", "P7" }, local.Select(s => s.GetName()));
		Assert.Equal(new[] { 800, 700, 600, 500, 450, 400, 300, 200 }, local.Select(s => s.GetScore()));
		Assert.False(local[4].GetIsSynced());
		Assert.Equal("New", PlayerPrefs.GetString("01-L-N5", ""));
		Assert.Equal("P7", PlayerPrefs.GetString("01-L-N8", ""));
	}

	[Fact]
	public void OnlineListsWithMissingItemsAreEmpty()
	{
		Game.Load(0);
		ScoresBoard board = Game.Get<ScoresBoard>("Main Camera");
		// Items are separated by %, each giving list letter and place, then name and score; places
		// the string leaves out read as an empty name and 0.
		board.SetupOnlineScores("%W1,Ann,500%T2,Bob,300");
		Score Item(string list) => (Score)ScoresBoard.ScoresList[list];
		Assert.Equal(("Ann", 500), (Item("-W1").GetName(), Item("-W1").GetScore()));
		Assert.Equal(("", 0), (Item("-W2").GetName(), Item("-W2").GetScore()));
		Assert.Equal(("", 0), (Item("-T1").GetName(), Item("-M1").GetScore()));
		Assert.Equal(("Bob", 300), (Item("-T2").GetName(), Item("-T2").GetScore()));
	}
}
