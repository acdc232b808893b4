// Stand-in for the vendor's download server (Config.URL.Base, not reachable here): serves the files
// of one folder over HTTP on 127.0.0.1. It also answers requests sent to it as a proxy (an absolute
// URI in the request line), so the code's own URLs reach it through http_proxy or
// HttpClient.DefaultProxy. Nothing is canned: a path names a file of the folder, or gets 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace LannoVel.Simulated
{
	/// <summary>
	/// GET only, one request per connection (the reply closes it).
	/// </summary>
	public sealed class DownloadServer : IDisposable
	{
		readonly TcpListener listener;
		readonly string root;

		public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;
		public string Url => $"http://127.0.0.1:{Port}/";

		/// <summary>
		/// Port 0 takes a free port.
		/// </summary>
		public DownloadServer(string folder, int port = 0)
		{
			root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder));
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Task.Run(Accept);
		}

		async Task Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = await listener.AcceptTcpClientAsync();
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				catch (SocketException)
				{
					return;
				}
				_ = Task.Run(() => Serve(client));
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var request = reader.ReadLine()?.Split(' ');
				// Headers are read and ignored: the path alone names the file.
				for (var line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine()) { }
				if (request == null || request.Length < 2)
					return;

				var uri = new Uri(new Uri("http://localhost/"), request[1]);
				var file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
				var found = request[0] == "GET" && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
				var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found\n");
				Console.WriteLine($"{request[0]} {uri.AbsolutePath} {(found ? 200 : 404)}");

				var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: {(found ? "application/xml" : "text/plain")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
			}
		}

		public void Dispose() => listener.Stop();

		/// <summary>
		/// Arguments: [port] [folder]. Port 0 or none takes a free port; the folder defaults to the
		/// downloads shipped beside this program. Runs until stopped.
		/// </summary>
		static void Main(string[] args)
		{
			var folder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "downloads");
			using (var server = new DownloadServer(folder, args.Length > 0 ? int.Parse(args[0]) : 0))
			{
				Console.WriteLine($"Serving {server.root} on {server.Url}");
				Console.WriteLine($"Point the example at it with: http_proxy={server.Url}");
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
