// The two scenes, built in code as the engine would load them: just the objects, components, colliders, tags,
// layers and field values that the scripts use or look up by name. The art is blank. Layers: tanks 8,
// ground 9, traffic cars and pick-ups 10, police blocks 11.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	// Level 0: the sponsor screen, the home, garage, high-score and options pages, the language picker and the ad panel.
	public static void Menu()
	{
		// Camera.main returns the first active object tagged MainCamera, so the tag set below is
		// what lets the menu scripts reach this camera.
		GameObject camera = Make("Main Camera", null, 0, 0, 0, typeof(UnityEngine.Camera), typeof(AudioSource), typeof(MenuCamera), typeof(ScoresBoard));
		camera.tag = "MainCamera";
		camera.audio.volume = 0;
		camera.audio.Play();
		// One empty marker per page, spaced 20 apart along x: Sponser at 0, Home at 20, Carage at
		// 40, HighScore at 60 and Options at 80.
		string[] pages = { "Sponser", "Home", "Carage", "HighScore", "Options" };
		for (int i = 0; i < pages.Length; i++)
			Make("CamPos_" + pages[i], null, i * 20, 0, 0);
		// GameObject.Find sees only active objects; the marker was made a moment ago and is
		// active, so the lookup succeeds.
		GameObject.Find("CamPos_Home").AddComponent(typeof(AudioSource));
		Item("Menu_Sponser", camera, 0, -4, 2);

		GameObject home = Make("MenuItems_Home", camera, 0, 0, 2);
		string[] homeItems = { "Menu_Start", "Menu_Play", "Menu_Options", "Menu_Quit", "Menu_Creadits", "Menu_FBLife", "Menu_Music" };
		// Items stack downward at y = 3 - i, from Menu_Start at 3 to Menu_Music at -3.
		for (int i = 0; i < homeItems.Length; i++)
			Item(homeItems[i], home, -6, 3 - i, 0);
		Make("MusicOn", GameObject.Find("Menu_Music"), 0, 0, 0);
		// MusicOff starts inactive, so GameObject.Find cannot see it until something activates it,
		// while MusicOn is found at once.
		Make("MusicOff", GameObject.Find("Menu_Music"), 0, 0, 0).SetActive(false);
		GameObject rate = Make("Rate", camera, 0.8f, 0, 2);
		Item("Menu_Rate", rate, 0, -3, 0);
		Item("Menu_More", rate, 1, -3, 0);

		GameObject carage = Make("MenuItems_Carage", camera, 0, 0, 2);
		string[] carageItems = { "Help", "Lock_Shield", "Lock_Turbo", "Lock_Repair", "TotalScore" };
		for (int i = 0; i < carageItems.Length; i++)
			Item(carageItems[i], carage, -3, 3 - i, 0);
		Text("MaxLife", carage, -3, -2, 0, "");
		Make("LifeAmount", carage, -3, -3, 0);
		Make("Car", carage, -2, -3, 1, typeof(MenuCarRotate));

		GameObject language = Item("Menu_Language", camera, 0, 1, 2);
		language.AddComponent(typeof(MenuLanguage));
		Item("Menu_English", language, 1, 2, 0);
		Item("Menu_Turkce", language, 2, 2, 0);
		Item("Menu_Farsi", language, 3, 2, 0);

		GameObject board = Make("Board", camera, 0, 0, 2);
		ScoresBoard scores = camera.GetComponent<ScoresBoard>();
		// These arrays are filled before Wire runs, and Wire only fills fields that are still
		// null, so it leaves these eight rows alone.
		scores.NameObj = new GameObject[8];
		scores.ScoreObj = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			// Rows step down by half a unit, from y = 3 for row 1 to y = -0.5 for row 8, with
			// names at x = 3 and scores at x = 4.5.
			scores.NameObj[i] = Text("Name" + (i + 1), board, 3, 3 - i * 0.5f, 0, "");
			scores.ScoreObj[i] = Text("Score" + (i + 1), board, 4.5f, 3 - i * 0.5f, 0, "");
		}
		string[] lists = { "IsLocal", "IsOnlineWeek", "IsOnlineMonth", "IsOnlineTotal" };
		for (int i = 0; i < lists.Length; i++)
		{
			// All four buttons share the name BtnListType, so a lookup by that name gives the
			// first one, the IsLocal button.
			ListType list = (ListType)Item("BtnListType", board, 6, 3 - i, 0).AddComponent(typeof(ListType));
			// Each button sets true the public bool field whose name matches its entry. A name
			// that ListType lacks makes GetField return null, and this call then throws.
			typeof(ListType).GetField(lists[i]).SetValue(list, true);
		}
		Make("HSTypeBtnBack", board, 6, 2, 0, typeof(HSTypeBtnBack));
		Item("BtnSync", board, 6, -1, 0).AddComponent(typeof(Sync));
		Item("BtnNewScore", board, 6, -2, 0).AddComponent(typeof(NewScore));
		string[] states = { "SttUpdating", "Updating...", "SttErr", "Error", "SttErr2", "No connection", "SttDone", "Updated" };
		// The array holds pairs of object name and text, so i steps by 2. The integer division i /
		// 2 gives rows 0 to 3, which places the texts at y = -1, -1.5, -2 and -2.5.
		for (int i = 0; i < states.Length; i += 2)
			Text(states[i], board, 4, -1 - i / 2 * 0.5f, 0, states[i + 1]);

		GameObject ads = Make("AdsLorlaTixPanel", camera, 0, 0, 1);
		// Inactive from the start, so GameObject.Find cannot see the panel or its children until
		// it is shown. This is why its picture is kept in a variable.
		ads.SetActive(false);
		GameObject picture = Item("Ad_LorlaTix", ads, 0, 0, 0);
		Item("Ad_LorlaTixQuit", ads, 0, -2, 0);
		// HighScores, HSController and AdsLorlaTix live on one root object. The frame loop runs
		// every script's Awake before any Start, so HighScores has read the saved prefs before any
		// menu script starts.
		Make("Global", null, 0, 0, 0, typeof(HighScores), typeof(HSController), typeof(AdsLorlaTix));
		Make("Lvls", null, 0, 0, 0, typeof(Lvls));

		// Runs after every object exists, so each name lookup can see the whole scene, including
		// inactive objects, because Wire's search does not filter by active state.
		Wire();
		// This runs after Wire. If Mat_Sponser was empty, Wire has already given it a blank
		// material named after the field, and the renderer now shares that same instance.
		GameObject.Find("Menu_Sponser").renderer.material = camera.GetComponent<MenuCamera>().Mat_Sponser;
		// No object is named Obj, so Wire leaves this field empty; it is filled here from the
		// reference kept when the ad picture was made.
		GameObject.Find("Global").GetComponent<AdsLorlaTix>().Obj = picture;
	}

	// Level 1: the player's car, the camera with the pause, game-over and unlock panels, the pools of traffic,
	// tanks, police blocks, coins, pick-ups and street pieces, the police car, the helicopter and the scenery.
	public static void Drive()
	{
		GameObject player = Make("PlayerCar", null, 0, 0, 0, typeof(CarControl));
		Make("CarTarget", player, 0.5f, 0, 0, typeof(AudioSource));
		// The body sits under CarRotation, which sits under the car. With the car at the origin,
		// the body starts at world (0.5, 0.1568688, 0).
		GameObject body = Make("Car_Body", Make("CarRotation", player, 0.5f, 0, 0), 0, 0.1568688f, 0, typeof(AudioSource), typeof(Renderer));
		foreach (string part in new[] { "BackWhell", "FrontWhell" })
			Make(part, body, 0, 0, 0, typeof(AudioSource));
		foreach (string part in new[] { "PlayerGun", "HFlare", "PU_Shield" })
			Make(part, body, 0, 0, 0, typeof(Renderer));
		Make("PlayerMuzzle", body, 0, 0, 1).SetActive(false);
		foreach (string part in new[] { "TopraxL", "TopraxR", "ParticleTasadof2", "SmokeHalf", "CarTurboParticle" })
			Make(part, body, 0, 0, 0, typeof(ParticleSystem));
		foreach (string part in new[] { "ParticleTasadof", "SmokeLow", "PlayerGunParticle" })
			Make(part, body, 0, 0, 0, typeof(ParticleSystem), typeof(AudioSource));
		// Made at the scene root rather than under the car, so it does not follow the car's
		// transform.
		Make("ExplodeParticle", null, 0, 0, 0, typeof(ParticleSystem), typeof(AudioSource));
		foreach (string part in new[] { "GUI_LayiScore", "GUI_ZScore", "GUI_ZScore2" })
			Text(part, player, 0, 0, 0, "");
		// These are three camera marks relative to the car. ViewUp sits 6 above and 1 behind the
		// car, pitched 60 degrees down. ViewBack sits 5 ahead, turned 180 degrees to face the car.
		Make("ViewNormal", player, 0, 1.5f, -3.5f);
		Make("ViewUp", player, 0, 6, -1).transform.localRotation = Quaternion.Euler(60, 0, 0);
		Make("ViewBack", player, 0, 1.5f, 5).transform.localRotation = Quaternion.Euler(0, 180, 0);

		// Starts at the same offset as ViewNormal. Because the car is at the origin, that is the
		// same world point.
		GameObject camera = Make("Main Camera", null, 0, 1.5f, -3.5f, typeof(UnityEngine.Camera), typeof(AudioSource), typeof(CameraFllow), typeof(LevelMenu), typeof(HSController));
		camera.tag = "MainCamera";
		camera.audio.Play();
		Text("Txt_Score", camera, 0, 2, 3, "").AddComponent(typeof(AudioSource));
		Make("ScreenFade", camera, 0, 0, 0, typeof(GUITexture));
		Make("RainParticle", camera, 0, 2, 3, typeof(ParticleSystem)).particleSystem.enableEmission = false;
		GameObject life = Make("GUI_Life", camera, 0, 2.5f, 3, typeof(GUI_Life));
		Make("GUILifeFrame", life, 0, 0, 0);
		Make("GUILife", life, 0, 0, 0);
		Make("MenuBlack", camera, 0, 0, 1.5f, typeof(Renderer)).SetActive(false);
		GameObject paused = Make("MenuPaused", camera, 0, 0, 1);
		paused.SetActive(false);
		Item("MenuItem_Resume", paused, -2, 0, 0);
		Item("MenuItem_Restart", paused, 0, 0, 0);
		Item("MenuItem_Quit", paused, 2, 0, 0);
		GameObject over = Make("MenuGameOver", camera, 0, 0, 1);
		over.SetActive(false);
		// The TextMesh is kept here because its panel starts inactive and GameObject.Find could
		// not reach it; it is handed to LevelMenu after Wire.
		TextMesh playerName = (TextMesh)Item("MenuItem_Player", over, 0, 2, 0).AddComponent(typeof(TextMesh));
		Text("GameOver_Score", over, 0, 3, 0, "");
		// MenuItem_Restart and MenuItem_Quit now exist twice. Wire's name search gives a field the
		// paused panel's copies, which were made first. GameObject.Find gives whichever copy has
		// an active panel.
		Item("MenuItem_Restart", over, -2, -1, 0);
		Item("MenuItem_Quit", over, 2, -1, 0);
		Item("MenuItem_Upload", over, 0, -2, 0);
		foreach (string unlocked in new[] { "Life", "Repair", "Turbo", "Shield", "Fire" })
			Text("Unlocked" + unlocked, camera, 0, 1, 1, "Unlocked: " + unlocked).SetActive(false);

		// Ahead of the car, as PropsCreator.Start needs to put the first police block at 50.
		Make("PropsCreator", null, 0, 0, 20, typeof(PropsCreator), typeof(MoveByCameraSpeed));
		// Twelve traffic cars on layer 10 and twelve tanks on layer 8. Each is parked by Box at z
		// = -100 and deactivated, and stays there until the game places it.
		for (int i = 1; i <= 12; i++)
		{
			GameObject car = Box("Car" + i, null, new Vector3(0.6f, 0.5f, 1.2f), 10, "Car", typeof(CarTasadof), typeof(AudioSource), typeof(Incativator), typeof(CarsShadow));
			// Every shadow is named Shadow, so Wire would give each car the first one made. Each
			// car's own shadow is therefore set explicitly.
			car.GetComponent<CarsShadow>().Shadow = Make("Shadow", car, 0, 0, 0);
			car.SetActive(false);
			Box("Tank" + i, null, new Vector3(0.8f, 0.6f, 1.5f), 8, "Tank", typeof(TankFixed), typeof(AudioSource), typeof(Incativator)).SetActive(false);
		}
		for (int i = 1; i <= 6; i++)
			Box("Sikka" + i, null, new Vector3(0.4f, 0.4f, 0.4f), 10, "Sikka", typeof(Sikka));
		(string name, Type script, string particle)[] pickUps = { ("PU_Turbo", typeof(PickUp_Speed), "TurboParticle"), ("PU_Repair", typeof(PickUp_Repair), "RepairParticle"), ("PU_Shield", typeof(PickUp_Shield), "ShieldParticle"), ("PU_Fire", typeof(PickUp_Fire), "RepairParticle") };
		// Each of the four kinds gets one particle prefab, named after the kind plus Particle, and
		// three pick-ups tagged with the kind's name. The field that receives the prefab is looked
		// up by name, so PU_Fire fills PickUp_Fire's RepairParticle field.
		foreach (var pickUp in pickUps)
		{
			// The particles that a pick-up leaves are a prefab: outside the scene until instantiated.
			GameObject prefab = Make(pickUp.name + "Particle", null, 0, 0, 0, typeof(ParticleSystem), typeof(DestroyAfterSecs));
			// Outside Engine.objects, the prefab gets no frame messages and cannot be found by
			// GameObject.Find or Wire; copies made from it enter the scene.
			Engine.objects.Remove(prefab);
			for (int i = 1; i <= 3; i++)
			{
				Component script = Box(pickUp.name + i, null, new Vector3(0.5f, 0.5f, 0.5f), 10, pickUp.name, pickUp.script).GetComponent(pickUp.script);
				pickUp.script.GetField(pickUp.particle).SetValue(script, prefab.particleSystem);
			}
		}
		for (int i = 1; i <= 4; i++)
		{
			// Four police blocks on layer 11. The light and shadow are set explicitly because
			// their names repeat on every block and on the chasing police car.
			GameObject block = Box("CarPolicFixed" + i, null, new Vector3(0.8f, 0.5f, 0.6f), 11, "PoliceFixed", typeof(CarPoliseFixed), typeof(AudioSource), typeof(PoliceShadow));
			block.GetComponent<CarPoliseFixed>().PolicLight = Make("PolicLight", block, 0, 0.3f, 0);
			block.GetComponent<PoliceShadow>().Shadow = Make("Shadow", block, 0, 0, 0);
		}
		foreach (string street in new[] { "StreetA", "StreetD", "StreetE", "StreetG" })
			for (int i = 1; i <= 6; i++)
				Box(street + i, null, new Vector3(8, 0.1f, 20), 9, street).transform.position = new Vector3(0, 0, -1000);
		// The road behind the start, which goes once the camera has passed it.
		Box("StreetStart", null, new Vector3(8, 0.1f, 10), 9, "StreetA", typeof(StreetDestroyer)).transform.position = new Vector3(0, 0, -15);
		Make("StreetCreator", null, 0, 0, 0, typeof(StreetCreator));

		// Layer 0, unlike the pooled traffic. Its light, shadow, Tirbar and muzzle are set
		// explicitly below, since PolicLight and Shadow names already exist on the blocks.
		GameObject police = Box("CarPolic1", null, new Vector3(0.6f, 0.5f, 1.2f), 0, "Police", typeof(CarPolise), typeof(AudioSource));
		CarPolise chase = police.GetComponent<CarPolise>();
		chase.PolicLight = Make("PolicLight", police, 0, 0.3f, 0, typeof(AudioSource));
		chase.Shadow = Make("Shadow", police, 0, 0, 0);
		chase.Tirbar = Make("Tirbar", police, 0, 0.3f, 0, typeof(AudioSource));
		chase.Muzzle = Make("Muzzle", police, 0, 0.3f, 0.5f, typeof(Renderer));
		GameObject helicopter = Make("Helicopter", null, -10, 4, -100, typeof(Helicopter), typeof(AudioSource));
		Make("Bal", helicopter, 0, 0.5f, 0);
		Make("Bal2", helicopter, 0, 0, -1);
		Make("Rocket", null, 0, 0, -100, typeof(Renderer));
		Make("RocketParticle", helicopter, 0, 0, 0, typeof(ParticleSystem));
		Make("RocketHeliParticle", helicopter, 0, 0, 0, typeof(ParticleSystem), typeof(AudioSource));
		Make("Target", null, 0, 0, -100);
		Make("Enviroment", null, 0, 0, 0, typeof(Enviroment));
		Make("Sun", null, 0, 10, 0, typeof(Light));
		Make("Air", null, 0, 0, 0, typeof(ParticleSystem), typeof(Air), typeof(Fallow));
		Make("FPS", null, 0, 0, 0, typeof(GUIText), typeof(FPS));

		// The assignments after Wire overwrite or fill fields that have no object of the same
		// name, such as CarBody, whose object is called Car_Body.
		Wire();
		player.GetComponent<CarControl>().CarBody = body;
		player.GetComponent<CarControl>().GUI_Score = GameObject.Find("Txt_Score").GetComponent<TextMesh>();
		camera.GetComponent<LevelMenu>().Text_Score = GameObject.Find("Txt_Score");
		camera.GetComponent<LevelMenu>().GameOver_Player = playerName;
		life.GetComponent<GUI_Life>().PlayerCar = body;
		StreetCreator streets = GameObject.Find("StreetCreator").GetComponent<StreetCreator>();
		streets.Car = player;
		streets.Polic1 = police;
		streets.Helicopter1 = helicopter;
		// A chained assignment: both the police car's CarPos and the helicopter's CarPos get the
		// car body.
		chase.CarPos = helicopter.GetComponent<Helicopter>().CarPos = body;
		helicopter.GetComponent<Helicopter>().CarBase = player;
		GameObject.Find("Enviroment").GetComponent<Enviroment>().Car = player;
		GameObject.Find("Air").GetComponent<Fallow>().Target = player;
		GameObject.Find("FPS").GetComponent<FPS>().CarPos = player;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z, params Type[] parts)
	{
		GameObject thing = new GameObject(name);
		// A null parent leaves the object at the root, where local position equals world position.
		thing.transform.parent = parent?.transform;
		thing.transform.localPosition = new Vector3(x, y, z);
		// Components are added in the order given. GetComponent returns the first match, so order
		// matters when two parts share a base type.
		foreach (Type part in parts)
			thing.AddComponent(part);
		return thing;
	}

	// A pooled object with a box collider, kept out of the way until the game places it.
	static GameObject Box(string name, GameObject parent, Vector3 size, int layer, string tag, params Type[] parts)
	{
		// With a null parent, z = -100 is a world position. Item has added the Collider, so the
		// collider property below is not null.
		GameObject thing = Item(name, parent, 0, 0, -100, parts);
		thing.collider.size = size;
		thing.layer = layer;
		thing.tag = tag;
		return thing;
	}

	// Something to click or hit: a box collider of size 1.
	static GameObject Item(string name, GameObject parent, float x, float y, float z, params Type[] parts)
	{
		GameObject thing = Make(name, parent, x, y, z, parts);
		thing.AddComponent(typeof(Collider));
		thing.AddComponent(typeof(Renderer));
		return thing;
	}

	static GameObject Text(string name, GameObject parent, float x, float y, float z, string text)
	{
		GameObject thing = Make(name, parent, x, y, z, typeof(TextMesh), typeof(Renderer));
		thing.GetComponent<TextMesh>().text = text;
		return thing;
	}

	// As the editor would have joined them: each script's empty public field gets the scene's object of that
	// name (or that object's component of the field's type); a texture or material gets a blank one.
	static void Wire()
	{
		// The object list is copied first. Only objects still in Engine.objects are visited, so
		// the removed particle prefabs get no wiring.
		foreach (MonoBehaviour script in Engine.objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()))
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
			{
				// This gives the first object of that name in creation order, whether active or
				// not; a repeated name always resolves to its earliest copy.
				GameObject named = Engine.objects.Find(o => o.name == field.Name);
				Type type = field.FieldType;
				// A component field takes the named object's component of that type, or null when
				// no object has the field's name; a null result leaves the field as it was.
				object value = type == typeof(GameObject) ? named
					: typeof(Component).IsAssignableFrom(type) ? named?.GetComponent(type)
					: type == typeof(Texture2D) ? new Texture2D(1, 1, TextureFormat.DXT1, false) { name = field.Name }
					: type == typeof(Material) ? new Material { name = field.Name } : null;
				if (value != null)
					field.SetValue(script, value);
			}
	}
}
