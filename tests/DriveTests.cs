/*
 * Drives level 1 through the host's text commands and checks the game's rules by its statics and
 * objects: score, lives, speed, lanes, crashes, pick-ups, unlocks, police, helicopter, weather,
 * menus and the score board. Each test sets the PlayerPrefs that the level starts from, loads it,
 * runs frames, then places, teleports or clicks objects and runs more frames before asserting. A
 * frame is Engine.Step, 0.02 s, at a time scale of 1, so 50 frames are one second of game time.
 * The helpers below read the statics of CarControl and GUI_Life that each frame updates.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Level 1, the drive, reached through the menu. Most tests leave PropsCreator off, so that no random traffic
// gets in the way, and put what they need in the player's lane.
public class DriveTests
{
	/// <summary>
	/// Tests compare the score by differences, so the points earned before a step don't matter.
	/// </summary>
	static float Score => CarControl.Score.Get();
	static Transform Body => Game.Object("Car_Body").transform;
	/// <summary>
	/// Its x is the lane the car heads for: each key or touch moves it by 1 in the frame it runs,
	/// and Body follows it over later frames.
	/// </summary>
	static Transform Target => Game.Object("CarTarget").transform;

	/// <summary>
	/// LifeMax and TotalScore are set before the load so the level starts from them; a total of 0
	/// stays below every unlock, so the drive goes straight to playing.
	/// </summary>
	static void Drive(int lifeMax = 3, bool props = false, int frames = 100)
	{
		PlayerPrefs.SetInt("LifeMax", lifeMax);
		PlayerPrefs.SetInt("TotalScore", 0);
		Game.Load(1, props);
		Game.Run("frames " + frames);
	}

	// What one frame with that object just ahead changes in the score.
	static float Hit(string name)
	{
		float before = Score;
		// 0.5 ahead is close enough that the single frame after it brings the crash or pick-up.
		Game.Place(name, 0.5f);
		Game.Run("frames 1");
		// The difference also holds that frame's distance points, about 0.8 at speed 40, so the
		// tests accept a one-point range, e.g. -60 to -59 for Car1.
		return Score - before;
	}

	[Fact]
	public void DrivingAcceleratesChangesLaneAndScoresTheDistance()
	{
		Drive(frames: 500);
		// After 500 frames, 10 s, the speed has settled between 40 and 41.
		Assert.InRange(CarControl.CarSpeed, 40, 41);
		Game.Run("key left");
		// One left key takes the target from the starting lane 0.5 to -0.5.
		Assert.Equal(-0.5f, Target.position.x);
		// Two right touches and a right key add 3: -0.5 to 2.5.
		Game.Run("touch right", "frames 1", "touch right", "frames 1", "key right");
		Assert.Equal(2.5f, Target.position.x);
		Game.Run("touch left", "frames 20");
		// Twenty frames after the touch set the target to 1.5, Body has reached it.
		Assert.Equal(1.5f, Body.position.x, 4);
		Assert.Equal(0.5f, Game.Object("CarRotation").transform.position.x);
		float score = Score;
		Game.Run("frames 50");
		// Fifty frames at speed 40 cover 40 units, one point a unit: 50 × 0.02 × 40 = 40.
		Assert.InRange(Score - score, 39, 41);
		Assert.Equal(" " + Mathf.Round(CarControl.Score.LightGet()), Game.Get<TextMesh>("Txt_Score").text);
	}

	[Fact]
	public void StreetWidthKeepsTheCarAndOffRoadCostsPointsAndSpeed()
	{
		Drive(frames: 300);
		// Four left keys from 0.5 would give -3.5, but the target stops at the street's edge,
		// -2.5, where TopraxL emits.
		Game.Run("key left", "key left", "key left", "key left", "frames 50");
		Assert.Equal(-2.5f, Target.position.x);
		Assert.True(Game.Get<ParticleSystem>("TopraxL").enableEmission);
		float speed = CarControl.CarSpeed, score = Score, z = Game.Object("PlayerCar").transform.position.z;
		Game.Run("key right", "key right", "key right", "key right", "key right", "key right", "frames 110");
		Assert.Equal(2.5f, Target.position.x);
		Assert.True(Game.Get<ParticleSystem>("TopraxL").enableEmission);
		Assert.True(CarControl.CarSpeed < speed);
		Assert.Equal(" -50", Game.Get<TextMesh>("GUI_ZScore").text);
		// Off the road for 110 frames, the car slows and the score gains less than the distance
		// covered minus the 50-point charge.
		Assert.True(Score - score < Game.Object("PlayerCar").transform.position.z - z - 50);
	}

	[Fact]
	public void CrashesCostPointsAndALifeAndThrowTheOtherVehicle()
	{
		Drive();
		// Each crash costs its points (a tank twice a car), one life, and the other vehicle's
		// collider.
		foreach ((string name, int cost) in new[] { ("Car1", 60), ("CarPolicFixed1", 60), ("Tank1", 120) })
		{
			float life = GUI_Life.Life;
			Assert.InRange(Hit(name), -cost, 1 - cost);
			Assert.Equal(life - 1, GUI_Life.Life);
			Assert.False(Game.Object(name).collider.enabled);
		}
		// The vehicle hit keeps moving forward afterwards.
		float z = Game.Object("Car1").transform.position.z;
		Game.Run("frames 5");
		Assert.True(Game.Object("Car1").transform.position.z > z);
	}

	[Fact]
	public void PickUpsGiveTurboRepairShieldFireAndCoins()
	{
		Drive();
		float speed = CarControl.CarSpeed;
		// Turbo gives 200 points and 10 speed and doubles HFlare's scale; 60 frames later the
		// scale is halved back and the particle clone is gone.
		Assert.InRange(Hit("PU_Turbo1"), 200, 201);
		Assert.InRange(CarControl.CarSpeed - speed, 10, 10.2f);
		Assert.Equal(0.2683952f, Game.Object("HFlare").transform.localScale.x, 5);
		Assert.Contains(Engine.objects, o => o.name == "PU_TurboParticle(Clone)");
		Game.Run("frames 60");
		Assert.Equal(0.1341976f, Game.Object("HFlare").transform.localScale.x, 5);
		Assert.DoesNotContain(Engine.objects, o => o.name == "PU_TurboParticle(Clone)");

		// Life starts at 1 so the repair shows its effect, a refill to 3, the LifeMax that Drive
		// set.
		GUI_Life.Life = 1;
		Assert.InRange(Hit("PU_Repair1"), 50, 51);
		Assert.Equal(3, GUI_Life.Life);
		Assert.InRange(Hit("PU_Shield1"), 50, 51);
		// Shield gives 10 s, less the frame already run.
		Assert.InRange(CarControl.PU_ShieldTime, 9.9f, 10);
		Assert.InRange(Hit("PU_Fire1"), 50, 51);
		Assert.Equal(3, CarControl.GunAmmo);
		Assert.InRange(Hit("Sikka1"), 150, 151);
		float z = Game.Object("Sikka1").transform.position.z;
		Game.Run("frames 5");
		Assert.True(Game.Object("Sikka1").transform.position.z > z && !Game.Object("Sikka1").collider.enabled);
	}

	[Fact]
	public void GunShootsTanksAndPoliceBlocksAhead()
	{
		Drive(frames: 300);
		// Each target placed 20 ahead is shot, using one round, and is moved off to x 50; its
		// points show on either label.
		CarControl.GunAmmo = 3;
		foreach ((string name, int ammo, string gain) in new[] { ("Tank1", 2, " 220"), ("CarPolicFixed1", 1, " 130") })
		{
			Game.Place(name, 20);
			Assert.True(Game.Until(() => CarControl.GunAmmo == ammo, 600));
			Assert.Equal(50, Game.Object(name).transform.position.x);
			Assert.Contains(gain, new[] { Game.Get<TextMesh>("GUI_ZScore").text, Game.Get<TextMesh>("GUI_ZScore2").text });
		}
	}

	[Fact]
	public void PassingCloseAfterALaneChangeScoresANearMiss()
	{
		Drive();
		// After a left key and 30 frames the car is in lane -0.5; Car1 set in lane 0.5 just behind
		// it counts as passed close, for 20 points.
		Game.Run("key left", "frames 30");
		GameObject car = Game.Object("Car1");
		car.SetActive(true);
		car.transform.position = new Vector3(0.5f, 0.12f, Body.position.z - 1.5f);
		float score = Score;
		Game.Run("frames 1");
		Assert.Equal(" 20", Game.Get<TextMesh>("GUI_LayiScore").text);
		Assert.InRange(Score - score, 20, 21);
	}

	[Fact]
	public void PropsCreatorPlacesTrafficCoinsTanksBlocksAndUnlockedPickUps()
	{
		// Only IsSpeed is unlocked, so turbo pick-ups appear and repair ones never do.
		foreach (string flag in new[] { "IsSpeed", "IsRepair", "IsShield", "IsFire" })
			PlayerPrefs.SetInt(flag, flag == "IsSpeed" ? 1 : 0);
		Drive(props: true, frames: 0);
		Assert.InRange(Game.Object("CarPolicFixed1").transform.position.z, 49, 51);
		Game.Teleport("PropsCreator", 20000);
		Game.Run("frames 1300");
		// The largest z among the active objects pool1..poolN, or -100 when none is active.
		float Farthest(string pool, int count) => Enumerable.Range(1, count).Select(i => Game.Object(pool + i)).Where(o => o.activeSelf).Select(o => o.transform.position.z).DefaultIfEmpty(-100).Max();
		Assert.True(Farthest("Car", 12) > 19000);
		Assert.True(Farthest("Sikka", 6) > 6000);
		Assert.True(Farthest("Tank", 12) > 16000);
		Assert.True(Farthest("PU_Turbo", 3) > 0);
		Assert.Equal(-100, Farthest("PU_Repair", 3));
		Assert.True(LevelMenu.SlowMotionZ > 16000 - 12);
	}

	[Fact]
	public void TotalScorePastTenThousandUnlocksALifeAndATapResumes()
	{
		// A total past 10000 with LifeMax 1 brings the life unlock, which raises LifeMax to 2 and
		// saves it; a click at once is ignored, one after 80 more frames resumes play.
		PlayerPrefs.SetInt("TotalScore", 10001);
		PlayerPrefs.SetInt("LifeMax", 1);
		Game.Load(1);
		Game.Run("frames 100");
		Assert.Equal("Unlock_Life", LevelMenu.GameStatus);
		Assert.Equal(2, GUI_Life.LifeMax);
		Assert.Equal(2, PlayerPrefs.GetInt("LifeMax", 0));
		Assert.True(Game.Object("UnlockedLife").activeSelf);
		Game.Run("click UnlockedLife");
		Assert.Equal("Unlock_Life", LevelMenu.GameStatus);
		Game.Run("frames 80", "click UnlockedLife");
		Assert.Equal("Playing", LevelMenu.GameStatus);
		Assert.False(Game.Object("UnlockedLife").activeSelf);
	}

	[Theory]
	[InlineData(9000, 1, "", "Playing")]
	[InlineData(20001, 2, "", "Unlock_Repair")]
	[InlineData(35001, 2, "IsRepair", "Unlock_Speed")]
	[InlineData(60001, 2, "IsRepair IsSpeed", "Unlock_Life")]
	[InlineData(120001, 3, "IsRepair IsSpeed", "Unlock_Shield")]
	[InlineData(280001, 3, "IsRepair IsSpeed IsShield", "Unlock_Fire")]
	public void UnlocksComeAtTheirTotalScores(int total, int lifeMax, string unlocked, string status)
	{
		// Each row sets the flags already unlocked; e.g. 35001 with repair unlocked brings the
		// speed unlock, and 9000 brings none.
		foreach (string flag in new[] { "IsRepair", "IsSpeed", "IsShield", "IsFire" })
			PlayerPrefs.SetInt(flag, unlocked.Contains(flag) ? 1 : 0);
		PlayerPrefs.SetInt("TotalScore", total);
		PlayerPrefs.SetInt("LifeMax", lifeMax);
		Game.Load(1);
		Game.Run("frames 100");
		Assert.Equal(status, LevelMenu.GameStatus);
	}

	[Fact]
	public void StreetsAreLaidAheadAndSetTheRoadsWidth()
	{
		Drive();
		Assert.Equal(0, Game.Object("StreetA1").transform.position.z);
		Assert.Contains(Engine.objects, o => o.name.EndsWith("6") && o.tag.StartsWith("Street") && o.transform.position.z == 100);
		Assert.Equal("StreetA", CarControl.ThisStreetType);
		Assert.DoesNotContain(Engine.objects, o => o.name == "StreetStart");
		// At each z the street type sets the half-width the lane target can reach; four right keys
		// stop at it, and TopraxL stays off there.
		foreach ((float z, string street, float width) in new[] { (1600f, "StreetE", 2.5f), (3100f, "StreetG", 1.5f), (21600f, "StreetE", 2.5f) })
		{
			Game.Teleport("PlayerCar", z);
			Game.Teleport("StreetCreator", z - 20);
			Game.Run("frames 15", "key right", "key right", "key right", "key right");
			Assert.Equal(street, CarControl.ThisStreetType);
			Assert.Equal(width, CarControl.ThisStreetEntireW);
			Assert.Equal(width, Target.position.x);
			Assert.False(Game.Get<ParticleSystem>("TopraxL").enableEmission);
			// Three left keys take the car back off the edge before the next teleport.
			Game.Run("key left", "key left", "key left");
		}
	}

	[Fact]
	public void PoliceChasesShootsAndLeavesAfterItsTime()
	{
		Drive(frames: 300);
		// Two left keys put the car in lane -1.5, which the police is expected to take.
		Game.Run("key left", "key left", "frames 50");
		Game.Teleport("PlayerCar", 4200);
		Game.Teleport("StreetCreator", 4190);
		Game.Run("frames 1");
		Assert.Equal("Back", CameraFllow.CamView);
		Transform police = Game.Object("CarPolic1").transform;
		Assert.InRange(police.position.z, 4180, 4195);
		// It comes into the car's lane, not to x 0.
		Assert.True(Game.Until(() => Mathf.Abs(police.position.x - -1.5f) < 0.2f, 300));
		Assert.True(Game.Until(() => GUI_Life.Life < 3, 500));
		// A long shield keeps the car alive until the chase ends and the camera returns to Normal.
		CarControl.PU_ShieldTime = 1000;
		Assert.True(Game.Until(() => CameraFllow.CamView == "Normal", 1000));
	}

	[Fact]
	public void HelicopterFiresRocketsThatMakeTheCarJump()
	{
		Drive(frames: 300);
		// Passing 4300 then 6300, a frame each, brings the helicopter and the overhead camera.
		foreach (float z in new[] { 4300f, 6300f })
		{
			Game.Teleport("PlayerCar", z);
			Game.Teleport("StreetCreator", z - 10);
			Game.Run("frames 1");
		}
		Assert.Equal("Up", CameraFllow.CamView);
		Assert.True(Helicopter.IsHeliEnabled);
		bool hit = false;
		for (int i = 0; i < 400 && !hit; i++)
		{
			float life = GUI_Life.Life;
			Game.Run("frames 1");
			// A rocket hit costs at least 1.5 lives in a single frame and sets the jump speed to
			// 3.
			hit = life - GUI_Life.Life >= 1.5f;
		}
		Assert.True(hit);
		Assert.Equal(3, CarControl.CarJumpSpeed);
		CarControl.PU_ShieldTime = 1000;
		Assert.True(Game.Until(() => !Helicopter.IsHeliEnabled, 800));
	}

	[Fact]
	public void LifeBarSmokesFlashesAndEndsTheGameAtZero()
	{
		Drive();
		ParticleSystem half = Game.Get<ParticleSystem>("SmokeHalf"), low = Game.Get<ParticleSystem>("SmokeLow");
		Assert.False(half.enableEmission || low.enableEmission);
		// Below 2 lives the half smoke starts, the bar's x scale equals the life and the phone
		// vibrates; below 1 the low smoke and its sound at 0.6 volume join; at 0 the game is over.
		GUI_Life.Life = 1.9f;
		Game.Run("frames 1");
		Assert.True(half.enableEmission && !low.enableEmission);
		Assert.Equal(1.9f, Game.Object("GUILife").transform.localScale.x);
		Assert.True(Game.Said("Vibrate"));
		GUI_Life.Life = 0.9f;
		Game.Run("frames 1");
		Assert.True(half.enableEmission && low.enableEmission && low.audio.isPlaying);
		Assert.Equal(0.6f, low.audio.volume);
		GUI_Life.Life = 0;
		Game.Run("frames 1");
		Assert.Equal("GameOver", LevelMenu.GameStatus);
	}

	[Fact]
	public void ShieldKeepsTheLifeForItsTime()
	{
		Drive();
		// One second of shield covers the first crash; after 50 frames, one second, it is spent,
		// so the next crash costs a life.
		CarControl.PU_ShieldTime = 1;
		Hit("Car1");
		Assert.Equal(3, GUI_Life.Life);
		Game.Run("frames 50");
		Hit("Car2");
		Assert.Equal(2, GUI_Life.Life);
	}

	[Fact]
	public void PauseResumesRestartsAndQuits()
	{
		Drive();
		Game.Run("key escape", "frames 1");
		Assert.Equal("Paused", LevelMenu.GameStatus);
		Assert.True(Game.Object("MenuPaused").activeSelf);
		Assert.False(Game.Get<AudioSource>("Main Camera").isPlaying);
		Game.Run("click MenuItem_Resume");
		Assert.Equal("Playing", LevelMenu.GameStatus);
		// Two escape keys, each with its own frame, pause and resume again.
		Game.Run("key escape", "key escape");
		Assert.Equal("Playing", LevelMenu.GameStatus);
		GameObject player = Game.Object("PlayerCar");
		// Restart reloads level 1 with new objects; Quit goes back to the menu, level 0.
		Game.Run("key escape", "frames 1", "click MenuItem_Restart");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(player, Game.Object("PlayerCar"));
		Game.Run("frames 1", "key escape", "frames 1", "click MenuItem_Quit");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void GameOverNamesThePlayerSavesAndUploadsTheScore()
	{
		Game.LocalScores();
		PlayerPrefs.SetInt("LocalScore1", 0);
		using (Game.Server())
		{
			Drive(frames: 200);
			GUI_Life.Life = 0;
			Game.Run("frames 30");
			int score = (int)Mathf.Round(Score);
			Assert.True(Game.Object("MenuGameOver").activeSelf);
			Assert.Equal("Score:" + score, Game.Get<TextMesh>("GameOver_Score").text);
			Game.Run("click MenuItem_Player", "type Bartholomew the Third");
			// The typed name is cut to ten characters and saved as PlayerName.
			Assert.Equal("Bartholome", Game.Get<TextMesh>("MenuItem_Player").text);
			Assert.Equal("Bartholome", PlayerPrefs.GetString("PlayerName", ""));
			Game.Run("click MenuItem_Upload", "frames 1");
			// Set to -1 so the assert shows the menu rereads the saved total.
			HighScores.TotalScore = -1;
			Game.Run("click MenuItem_Quit", "frames 2", "click BtnListType 1");
			Assert.Equal(0, Application.loadedLevel);
			Assert.Equal(score, HighScores.TotalScore);
			Assert.Equal("Bartholome", PlayerPrefs.GetString("LocalName1", ""));
			// The score heads both columns of the first board list, the name with its place as
			// "1-".
			Assert.Equal(("1-Bartholome", "" + score), (Game.Board(0)[0], Game.Board(1)[0]));
			Game.Run("click BtnListType 2");
			Assert.Equal(1, Game.Board(0).Count(name => name.EndsWith("-Bartholome")));
			// The upload reaches the server once, with the name and the rounded score.
			Assert.Equal(("Bartholome", score), Assert.Single(ScoreServer.Uploads));
		}
	}

	[Fact]
	public void SaveScoreKeepsTheLocalTopEightAndAddsToTheTotal()
	{
		Drive(frames: 0);
		for (int i = 1; i <= 8; i++)
		{
			// Local scores 800 down to 100 for P1 to P8.
			PlayerPrefs.SetInt("LocalScore" + i, 900 - i * 100);
			PlayerPrefs.SetString("LocalName" + i, "P" + i);
		}
		PlayerPrefs.SetInt("TotalScore", 1000);
		LevelMenu.PlayerName = "New";
		foreach (int score in new[] { 450, 50 })
		{
			CarControl.Score.Set(score);
			Game.Get<LevelMenu>("Main Camera").SaveScore();
		}
		// 450 takes fifth place, pushing 400 and below down and dropping 100; 50 is below all
		// eight and is not kept, yet both add to the total: 1000 + 450 + 50 = 1500.
		Assert.Equal(new[] { 800, 700, 600, 500, 450, 400, 300, 200 }, Enumerable.Range(1, 8).Select(i => PlayerPrefs.GetInt("LocalScore" + i, 0)));
		Assert.Equal(new[] { "P4", "New", "P5" }, Enumerable.Range(4, 3).Select(i => PlayerPrefs.GetString("LocalName" + i, "")));
		Assert.Equal(1500, PlayerPrefs.GetInt("TotalScore", 0));
	}

	[Fact]
	public void SlowMotionNearTheFirstKill()
	{
		Drive(frames: 300);
		CarControl.GunAmmo = 1;
		Game.Place("Tank1", 20);
		// Time slows below 0.2 near the first kill and returns above 0.9, the round spent.
		Assert.True(Game.Until(() => Time.timeScale < 0.2f, 200));
		Assert.True(Game.Until(() => Time.timeScale > 0.9f, 600));
		Assert.Equal(0, CarControl.GunAmmo);
	}

	[Fact]
	public void CameraAndSceneryFollowTheDrive()
	{
		Drive(props: true, frames: 0);
		CarControl.PU_ShieldTime = 1000;
		Game.Run("frames 300");
		Transform car = Game.Object("PlayerCar").transform, camera = Game.Object("Main Camera").transform;
		// The camera trails the car by 2.5 to 5.5 units; the Up view lifts it to about 6.
		Assert.InRange(camera.position.z, car.position.z - 5.5f, car.position.z - 2.5f);
		CameraFllow.CamView = "Up";
		Game.Run("frames 150");
		Assert.InRange(camera.position.y, 5.5f, 6.5f);
		Assert.Equal(car.position, Game.Object("Air").transform.position);
		// Air's alpha follows the speed: speed / 120 - 0.2.
		Assert.Equal(CarControl.CarSpeed / 120 - 0.2f, Game.Get<ParticleSystem>("Air").startColor.a, 5);
		Assert.InRange(Game.Object("PropsCreator").transform.position.z, car.position.z + 19, car.position.z + 21);
		Assert.Matches(@"^\d+/ \d+ fps$", Game.Object("FPS").guiText.text);
		GameObject traffic = Game.Place("Car3", 5), block = Game.Place("CarPolicFixed4", 5);
		// Both vehicles end up at the same point, 2 units left of the block's placed x, and their
		// shadows sit at x -1.35.
		traffic.transform.position = block.transform.position += new Vector3(-2, 0, 0);
		Game.Run("frames 1");
		Assert.Equal(-1.35f, traffic.GetComponent<CarsShadow>().Shadow.transform.position.x, 4);
		Assert.Equal(-1.35f, block.GetComponent<PoliceShadow>().Shadow.transform.position.x, 4);
		Game.Run("frames 40");
		// Forty frames later the traffic car, left behind, is no longer active.
		Assert.False(traffic.activeSelf);
		Game.Teleport("PlayerCar", 15001);
		Game.Run("frames 1");
		// Past z 15000 it rains, with a dim sun and fog at 50; past 20000 the sun is 0.6, the fog
		// 100 and the rain stops.
		Assert.True(Game.Get<ParticleSystem>("RainParticle").enableEmission);
		Assert.Equal((0.35f, 50f), (Game.Get<Light>("Sun").intensity, RenderSettings.fogEndDistance));
		Game.Teleport("PlayerCar", 20001);
		Game.Run("frames 1");
		Assert.Equal((0.6f, 100f), (Game.Get<Light>("Sun").intensity, RenderSettings.fogEndDistance));
		Assert.False(Game.Get<ParticleSystem>("RainParticle").enableEmission);
	}
}
