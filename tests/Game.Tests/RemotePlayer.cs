using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using GameServer;

/// <summary>
/// A second player beside the one in this process: the start in a process of its own, with its
/// own data folder, typed to through its standard input; what it prints is kept as it comes.
/// </summary>
public sealed class RemotePlayer : IDisposable
{
	readonly Process m_process;
	readonly StringBuilder m_screen = new StringBuilder();
	readonly string m_dataFolder;
	int m_read;
	int m_calls;

	public RemotePlayer(GameServerHost host)
	{
		m_dataFolder = Path.Combine(Path.GetTempPath(), "remote-player-" + Guid.NewGuid().ToString("N"));
		ProcessStartInfo start = new ProcessStartInfo("dotnet");
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "start.dll"));
		start.ArgumentList.Add("127.0.0.1");
		start.ArgumentList.Add(host.FrontPort.ToString());
		start.ArgumentList.Add(m_dataFolder);
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.RedirectStandardError = true;
		start.UseShellExecute = false;
		m_process = new Process();
		m_process.StartInfo = start;
		m_process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (m_screen) m_screen.AppendLine(e.Data); };
		m_process.ErrorDataReceived += (sender, e) => { };
		m_process.Start();
		m_process.BeginOutputReadLine();
		m_process.BeginErrorReadLine();
	}

	/// <summary>
	/// What a new guest types from the title into the lobby, naming itself.
	/// </summary>
	public static string[] LobbyLines(string nickName)
	{
		return new[] { "wait 2", "tap Center/Message", "wait 30", "tap Btn_Guest", "wait 30", "tap OK_btn", "wait 60", "tap Server_Btn", "wait 90",
			"type Input_Box " + nickName, "tap Login_Nickname(Clone)/View/Anchor_Center/OK_btn", "wait 90", "tap Equ_Warrior_Base_Select/Body", "wait 60",
			"tap btn_select", "wait 120", "tap NoticePopup/View/btn_Close", "wait 60", "tap NoticeBannerPopup/View/btn_Close", "wait 60",
			"tap Event/Camera/View/Anchor_Left/Back_Btn", "wait 60", "show" };
	}

	/// <summary>
	/// Types the lines, then looks at the screen again every second until it has printed the
	/// given text (a minute at most); returns what it printed since the last call.
	/// </summary>
	public string Play(string until, params string[] lines)
	{
		// a tap where nothing is marks where this call's lines start on the screen
		string mark = "no active object at play-" + (++m_calls);
		m_process.StandardInput.WriteLine("tap play-" + m_calls);
		foreach (string line in lines)
			m_process.StandardInput.WriteLine(line);
		m_process.StandardInput.Flush();
		Stopwatch clock = Stopwatch.StartNew();
		for (int shown = 0; clock.Elapsed.TotalSeconds < 60 && !m_process.HasExited; Thread.Sleep(50))
		{
			lock (m_screen)
			{
				string printed = m_screen.ToString(m_read, m_screen.Length - m_read);
				int start = printed.IndexOf(mark);
				if (start >= 0 && printed.IndexOf(until, start) >= 0)
				{
					m_read = m_screen.Length;
					return printed.Substring(start);
				}
			}
			if (clock.Elapsed.TotalSeconds > shown + 1)
			{
				shown++;
				m_process.StandardInput.WriteLine("wait 15");
				m_process.StandardInput.WriteLine("show");
				m_process.StandardInput.Flush();
			}
		}
		lock (m_screen)
			return m_screen.ToString(m_read, m_screen.Length - m_read);
	}

	public void Dispose()
	{
		if (!m_process.HasExited)
		{
			m_process.StandardInput.WriteLine("quit");
			m_process.StandardInput.Flush();
			if (!m_process.WaitForExit(10000))
				m_process.Kill();
		}
		m_process.Dispose();
		try { Directory.Delete(m_dataFolder, true); } catch (IOException) { }
	}
}
