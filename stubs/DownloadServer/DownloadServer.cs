// Stand-in for the vendor's download server (Config.URL.Base, not reachable here): serves the files
// of one folder over HTTP on 127.0.0.1. It also answers requests sent to it as a proxy (an absolute
// URI in the request line, or a CONNECT tunnel for https, where it speaks TLS with a certificate
// of its own for the server's name), so the code's own URLs reach it through https_proxy or
// HttpClient.DefaultProxy; clients trust that certificate through SSL_CERT_FILE. Nothing is canned:
// a path names a file of the folder, or gets 404.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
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
		/// The PEM file of the certificate this process's servers show, for SSL_CERT_FILE.
		/// </summary>
		public static readonly string CertificateFile = Path.Combine(Path.GetTempPath(), $"download-server-{Environment.ProcessId}.pem");
		static readonly X509Certificate2 Certificate = CreateCertificate();

		/// <summary>
		/// A self-signed server certificate for the download server's name, written to
		/// CertificateFile.
		/// </summary>
		static X509Certificate2 CreateCertificate()
		{
			using (var key = ECDsa.Create(ECCurve.NamedCurves.nistP256))
			{
				var host = "downloads.vendor.example"; // the host of Config.URL.Base
				var request = new CertificateRequest("CN=" + host, key, HashAlgorithmName.SHA256);
				var names = new SubjectAlternativeNameBuilder();
				names.AddDnsName(host);
				request.CertificateExtensions.Add(names.Build());
				request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
				using (var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1)))
				{
					File.WriteAllText(CertificateFile, certificate.ExportCertificatePem());
					return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
				}
			}
		}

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
			{
				Stream stream = client.GetStream();
				var request = ReadRequest(stream);
				if (request[0] == "CONNECT")
				{
					// The client speaks TLS once the tunnel is open, then sends its request in it.
					stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
					var tls = new SslStream(stream);
					tls.AuthenticateAsServer(Certificate);
					stream = tls;
					request = ReadRequest(stream);
				}
				if (request.Length < 2)
					return;

				var uri = new Uri(new Uri("http://localhost/"), request[1]);
				var file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/')));
				var found = request[0] == "GET" && file.StartsWith(root + Path.DirectorySeparatorChar) && File.Exists(file);
				var body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found\n");
				Console.WriteLine($"{request[0]} {uri.AbsolutePath} {(found ? 200 : 404)}");

				var head = $"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Type: {(found ? "application/xml" : "text/plain")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
				stream.Dispose();
			}
		}

		/// <summary>
		/// The request line's words. Headers are read and ignored: the path alone names the file.
		/// A byte at a time, so nothing after the headers (the TLS handshake) is read ahead.
		/// </summary>
		static string[] ReadRequest(Stream stream)
		{
			string ReadLine()
			{
				var line = new StringBuilder();
				for (int b = stream.ReadByte(); b != -1 && b != '\n'; b = stream.ReadByte())
					if (b != '\r')
						line.Append((char)b);
				return line.ToString();
			}
			var request = ReadLine().Split(' ');
			while (ReadLine().Length != 0) { }
			return request;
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
				Console.WriteLine($"Point the example at it with: https_proxy={server.Url} SSL_CERT_FILE={CertificateFile}");
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
