// The start: does the Unity player's part for the client and no more. It points the engine
// stand-in at src/Resources, creates what the scenes hold (no scene file is read), sets the
// server address and runs the player loop frame by frame.
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class GameStart
{
	/// <summary>
	/// Opens the first scene, "Initialize", with what it holds: the system starter, which loads
	/// the tables, and the scene system, which moves on through Logo and Download to Home.
	/// </summary>
	public static void Boot(string resourcesPath, string persistentDataPath, string serverIP, ushort serverPort)
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = resourcesPath;
		UnityPlayer.PersistentDataPath = persistentDataPath;
		UnityPlayer.LevelLoaded = OnLevelLoaded;

		Application.LoadLevel("Initialize");
		UnityPlayer.Frame();

		// The address the code reads at connect time; the tables give the port too.
		KSystemInfo.ServerIP = serverIP;
		KSystemInfo.ServerPort = serverPort;
	}

	// What each scene holds; scenes not named here hold nothing the code needs.
	static void OnLevelLoaded(string level)
	{
		if (level == "Initialize")
		{
			new GameObject("SystemStarter").AddComponent<SystemStarter>();
			KSingleton<KSceneSystem>.Create();
		}
		else if (level == "Home")
		{
			new GameObject("UIHomeManager").AddComponent<LANLETEC.CUIHomeManager>();
		}
	}

	/// <summary>
	/// True once the home scene shows the title, the login step.
	/// </summary>
	public static bool AtTitle()
	{
		return Application.loadedLevelName == "Home" && LANLETEC.CUIHomeManager.Ins != null
			&& LANLETEC.CUIHomeManager.Ins.HomeState == LANLETEC.HOMESTATE.STATE_TITLE;
	}

	/// <summary>
	/// The src/Resources folder, looked for upwards from the given folder.
	/// </summary>
	public static string FindResources(string from)
	{
		for (DirectoryInfo dir = new DirectoryInfo(from); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "src", "Resources");
			if (Directory.Exists(path))
				return path;
		}
		return Path.Combine(from, "Resources");
	}

	// Arguments: server address, server port, frames to run at most (30 a second).
	public static int Main(string[] args)
	{
		string serverIP = args.Length > 0 ? args[0] : "127.0.0.1";
		ushort serverPort = args.Length > 1 ? ushort.Parse(args[1]) : (ushort)21000;
		int frames = args.Length > 2 ? int.Parse(args[2]) : 1800;

		string persistent = Path.Combine(Path.GetTempPath(), "game-client-data");
		Directory.CreateDirectory(persistent);
		Boot(FindResources(Directory.GetCurrentDirectory()), persistent, serverIP, serverPort);

		for (int i = 0; i < frames && !UnityPlayer.QuitRequested; i++)
		{
			UnityPlayer.Frame();
			if (AtTitle())
			{
				Console.WriteLine("Reached the title / login step in scene Home after {0} frames.", i + 1);
				return 0;
			}
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
		Console.WriteLine("Stopped in scene {0} before the title step.", Application.loadedLevelName);
		return 1;
	}
}
