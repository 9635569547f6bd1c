// Stand-in for the promotion feed server that DownloadPopUpAtStart_New asks for a promoted game.
// A loopback HTTP server: every request, direct or in proxy form (an absolute URL, as sent when the
// game runs with http_proxy=http://127.0.0.1:PORT), gets the JSON file it was started with.
// Usage: PromoFeed [FILE] [PORT], in either order (defaults: promo.json beside the program, 8765)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PromoFeed
{
	/// <summary>A running feed; Dispose stops it. The file is read again at each request.</summary>
	public sealed class Feed : IDisposable
	{
		readonly TcpListener listener;
		readonly string file;
		readonly Action<string> log;

		public int Port { get; private set; }

		Feed(int port, string file, Action<string> log)
		{
			this.file = file;
			this.log = log;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>Starts answering on 127.0.0.1:port (0 picks a free port, see Port).</summary>
		public static Feed Start(int port, string file, Action<string> log)
		{
			return new Feed(port, file, log);
		}

		public void Dispose()
		{
			listener.Stop();
		}

		void Serve()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				using (client)
				{
					try
					{
						Answer(client.GetStream());
					}
					catch (Exception e)
					{
						log("feed: " + e.Message);
					}
				}
			}
		}

		void Answer(NetworkStream stream)
		{
			stream.ReadTimeout = 5000;
			StringBuilder head = new StringBuilder();
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				int b = stream.ReadByte();
				if (b < 0)
					break;
				head.Append((char)b);
			}
			string[] request = head.ToString().Split('\r')[0].Split(' ');
			string status = "200 OK";
			byte[] body = new byte[0];
			if (!File.Exists(file))
				status = "404 Not Found";
			else
				body = File.ReadAllBytes(file);
			log("feed: " + request[0] + " " + (request.Length > 1 ? request[1] : "") + " -> " + status);
			string header = "HTTP/1.1 " + status + "\r\nContent-Type: application/json\r\nContent-Length: " + body.Length
				+ "\r\nConnection: close\r\n\r\n";
			byte[] bytes = Encoding.ASCII.GetBytes(header);
			stream.Write(bytes, 0, bytes.Length);
			stream.Write(body, 0, body.Length);
		}
	}

	static class Program
	{
		static void Main(string[] args)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "promo.json");
			int port = 8765, number;
			foreach (string arg in args)
				if (int.TryParse(arg, out number))
					port = number;
				else
					file = arg;
			using (Feed feed = Feed.Start(port, file, Console.WriteLine))
			{
				Console.WriteLine("feed: answering on http://127.0.0.1:" + feed.Port + "/ with " + file);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
