// The start: does the Unity player's part for the client and no more. It points the engine
// stand-in at src/Resources, creates what the scenes hold (no scene file is read), sets the
// server address and runs the player loop frame by frame.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

public static partial class GameStart
{
	/// <summary>
	/// Opens the first scene, "Initialize", with what it holds: the system starter, which loads
	/// the tables, and the scene system, which moves on through Logo and Download to Home.
	/// </summary>
	public static void Boot(string resourcesPath, string persistentDataPath, string serverIP, ushort serverPort, string patchURL = null)
	{
		UnityPlayer.Reset();
		UnityPlayer.ResourcesPath = WithServerPort(resourcesPath, Path.Combine(persistentDataPath, "Resources"), serverPort, patchURL);
		UnityPlayer.PersistentDataPath = persistentDataPath;
		UnityPlayer.LevelLoaded = OnLevelLoaded;

		Application.LoadLevel("Initialize");
		UnityPlayer.Frame();

		// The address the code reads at connect time; the system info table gives the port too.
		KSystemInfo.ServerIP = serverIP;
		KSystemInfo.ServerPort = serverPort;
	}

	// The front server session reloads the system info table before it connects, and the table
	// row gives the port: for another port the player reads a copy of the resources naming it.
	// A patch address turns the table's packing system on, downloading from that patch server.
	static string WithServerPort(string resourcesPath, string copyPath, ushort serverPort, string patchURL)
	{
		string table = Path.Combine("Tables", "SystemInfoTable_json.txt");
		string text = File.ReadAllText(Path.Combine(resourcesPath, table));
		string port = "\"ServerPort\":" + serverPort;
		if (Regex.IsMatch(text, port + "\\b") && patchURL == null)
			return resourcesPath;

		foreach (string file in Directory.GetFiles(resourcesPath, "*", SearchOption.AllDirectories))
		{
			string to = Path.Combine(copyPath, Path.GetRelativePath(resourcesPath, file));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to, true);
		}
		text = Regex.Replace(text, "\"ServerPort\":\\d+", port);
		if (patchURL != null)
			text = Regex.Replace(text.Replace("\"IsPackingSystem\":false", "\"IsPackingSystem\":true"), "\"AndroidPatchServerURL\":\"[^\"]*\"", "\"AndroidPatchServerURL\":\"" + patchURL + "\"");
		File.WriteAllText(Path.Combine(copyPath, table), text);
		return copyPath;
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
	/// True once the home scene shows the title, the login step, and the title's front server
	/// session is connected.
	/// </summary>
	public static bool AtTitle()
	{
		return Application.loadedLevelName == "Home" && LANLETEC.CUIHomeManager.Ins != null
			&& LANLETEC.CUIHomeManager.Ins.CurrentUIRoot is LANLETEC.UITitle
			&& Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance()
			&& Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.IsConnection;
	}

	// Where the flow stands, for the message when it stops short of the title.
	static string Where()
	{
		LANLETEC.CUIHomeManager home = LANLETEC.CUIHomeManager.Ins;
		return string.Format("scene {0}, home state {1}, title screen {2}, front server {3}",
			Application.loadedLevelName, home != null ? home.HomeState.ToString() : "none",
			home != null && home.CurrentUIRoot is LANLETEC.UITitle ? "shown" : "not shown",
			Net.ServerSessionTemplate<Net.FrontServerSession>.ExistInstance() && Net.ServerSessionTemplate<Net.FrontServerSession>.Ins.IsConnection ? "connected" : "not connected");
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

	// Arguments: server address, front server port, data folder (PlayerPrefs, device id; the present
	// folder by default), patch server address (none by default). The title is waited for a minute
	// at most, then typed lines are played; with a patch address they are played at once, as the
	// download screen may ask the player first.
	public static int Main(string[] args)
	{
		string serverIP = args.Length > 0 ? args[0] : "127.0.0.1";
		ushort serverPort = args.Length > 1 ? ushort.Parse(args[1]) : (ushort)21000;
		string persistent = Path.GetFullPath(args.Length > 2 ? args[2] : Directory.GetCurrentDirectory());
		string patchURL = args.Length > 3 ? args[3] : null;

		Directory.CreateDirectory(persistent);
		Boot(FindResources(AppContext.BaseDirectory), persistent, serverIP, serverPort, patchURL);

		for (int i = 0; patchURL == null && !AtTitle(); i++)
		{
			if (i == 1800 || UnityPlayer.QuitRequested)
			{
				Console.WriteLine("Stopped before the title / login step: {0}.", Where());
				return 1;
			}
			UnityPlayer.Frame();
			Thread.Sleep((int)(UnityPlayer.FrameTime * 1000));
		}
		if (patchURL == null)
			Console.WriteLine("Reached the title / login step in scene Home, connected to the front server at {0}:{1}.", serverIP, serverPort);
		Play(Console.In, Console.Out);
		return 0;
	}
}
