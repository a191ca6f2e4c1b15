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

	[ModuleInitializer]
	internal static void Setup()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory("dealforspeed").FullName);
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

	public static IDisposable Server(string secretKey = "YOUR_SECRET_KEY") => ScoreServer.Start(Port, secretKey);

	// Loads the level as the game gets there: the drive through the menu.
	public static void Load(int level)
	{
		Console.SetOut(output = new StringWriter());
		Program.Load(0);
		Run("frames 1");
		if (level == 1)
		{
			Application.LoadLevel(1);
			Run("frames 2");
		}
	}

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
