// Stand-in for the game's patch server: plain HTTP on this machine, serving the files of one folder (IP.txt, Version.txt, the bundle files, the notice and the banners).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// Answers each GET with the file of that name in the folder, or 404 when there is none. A text
	/// file names this server as {HOST} and {PORT}, which it answers with the address it was started on.
	/// </summary>
	public class PatchServer
	{
		TcpListener m_listener;

		public string Folder { get; private set; }

		public string Host { get; private set; }

		public int ListenPort { get; private set; }

		public PatchServer(string folder)
		{
			Folder = Path.GetFullPath(folder);
		}

		public void Start(string host, int port)
		{
			m_listener = new TcpListener(IPAddress.Parse(host), port);
			m_listener.Start();
			Host = host;
			ListenPort = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			Thread thread = new Thread(AcceptLoop);
			thread.IsBackground = true;
			thread.Name = "PatchServer " + ListenPort;
			thread.Start();
		}

		public void Stop()
		{
			m_listener.Stop();
		}

		void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = m_listener.AcceptTcpClient();
					ThreadPool.QueueUserWorkItem((state) => Serve(client));
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		void Serve(TcpClient client)
		{
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }

					string name = request.Length > 1 ? Uri.UnescapeDataString(request[1].Split('?')[0].TrimStart('/')) : string.Empty;
					string file = Path.GetFullPath(Path.Combine(Folder, name));
					bool found = request[0] == "GET" && file.StartsWith(Folder + Path.DirectorySeparatorChar) && File.Exists(file);
					byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
					if (found && (file.EndsWith(".txt") || file.EndsWith(".xml")))
						body = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(body).Replace("{HOST}", Host).Replace("{PORT}", ListenPort.ToString()));

					string head = string.Format("HTTP/1.1 {0}\r\nContent-Type: application/octet-stream\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n",
						found ? "200 OK" : "404 Not Found", body.Length);
					stream.Write(Encoding.ASCII.GetBytes(head));
					stream.Write(body);
				}
			}
			catch (IOException) { }
		}
	}
}
