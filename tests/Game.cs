// Runs the game as the example host does (Program.Load, Program.Run), with PlayerPrefs in a folder of its own
// and http_proxy pointed at a port on this machine, where a test that needs the server starts the stand-in.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	static readonly int Port = FreePort();
	static StringWriter output = new StringWriter();

	/// <summary>
	/// Runs before any test touches the engine, so the engine reads both variables below on its
	/// first use.
	/// </summary>
	[ModuleInitializer]
	internal static void Setup()
	{
		// A new temporary folder per run keeps PlayerPrefs from other runs out, though tests in
		// one run still share it.
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("dealforspeed").FullName);
		// Every web request goes to this port, so with no server started nothing answers and
		// requests fail.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
	}

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>
	/// With a key other than this default, syncing the board fails.
	/// </summary>
	public static IDisposable Server(string secretKey = "YOUR_SECRET_KEY") => ScoreServer.Start(Port, secretKey);

	// Loads the level as the game gets there: the drive through the menu, with or without the props (traffic,
	// tanks, police blocks, coins and pick-ups) that PropsCreator places.
	public static void Load(int level, bool props = true)
	{
		// A new writer per load, so Said only sees what was printed since this load.
		Console.SetOut(output = new StringWriter());
		Program.Load(0);
		if (level == 1)
		{
			// The menu runs a frame before level 1 loads, and PropsCreator is switched after level
			// 1's first frame.
			Run("frames 1");
			Application.LoadLevel(1);
			Run("frames 1");
			Object("PropsCreator").SetActive(props);
		}
		Run("frames 1");
	}

	// Runs frames until the condition holds, at most that many.
	public static bool Until(Func<bool> condition, int frames)
	{
		// The condition is checked before each frame, so with 0 frames it is only checked once.
		for (; frames > 0 && !condition(); frames--)
			Engine.Frame();
		return condition();
	}

	// Puts a pooled object in the player's lane, that far ahead.
	public static GameObject Place(string name, float ahead)
	{
		GameObject thing = Object(name);
		Vector3 body = Object("Car_Body").transform.position;
		thing.SetActive(true);
		thing.transform.position = new Vector3(body.x, 0.12f, body.z + ahead);
		return thing;
	}

	public static void Teleport(string name, float z)
	{
		Object(name).transform.position = new Vector3(0, 0, z);
	}

	// The board's local list of level "01", as ScoresBoard keeps it.
	public static void LocalScores(params (string name, int score, bool synced)[] scores)
	{
		// All eight slots are always written. Unused slots get ("---", 0, synced), so only the
		// given entries can be unsynced, and entries past the eighth are dropped.
		for (int i = 1; i <= 8; i++)
			ScoresBoard.SaveScore(i <= scores.Length ? new Score(scores[i - 1].name, scores[i - 1].score, scores[i - 1].synced) : new Score("---", 0, true), "01", ScoresBoard.LocalPre, i);
	}

	/// <summary>
	/// Field 0 reads the Name texts and any other value reads the Score texts, slots 1 to 8.
	/// </summary>
	public static string[] Board(int field) => Enumerable.Range(1, 8).Select(i => Get<TextMesh>((field == 0 ? "Name" : "Score") + i).text).ToArray();

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	public static bool Said(string text) => output.ToString().Contains(text);

	// Inactive objects too.
	public static GameObject Object(string name) => Engine.objects.First(o => o.name == name);

	public static T Get<T>(string name) where T : Component => Object(name).GetComponent<T>();
}
