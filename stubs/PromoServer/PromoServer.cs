// Stands in for the cross-promotion server: listens on 127.0.0.1 and answers HTTPS as a proxy would, opening the
// tunnel of a CONNECT with its own self-signed certificate for the promotion host, which it trusts for this user's
// .NET programs in place of the one it made at its last start. Through the tunnel it serves for any requested URL
// the file of its data folder named by the URL's last path segment, and 404 for any other; a plain request gets 404.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

public static class PromoServer
{
	const string host = "www.promo-studio.example";
	static X509Certificate2 certificate;

	public static void Main(string[] args)
	{
		TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Promotion server on http://" + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Start(int port)
	{
		certificate = Certificate();
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				try
				{
					Answer(listener.AcceptTcpClient());
				}
				catch (Exception e) when (e is IOException || e is AuthenticationException)
				{
				}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static X509Certificate2 Certificate()
	{
		CertificateRequest request = new CertificateRequest("CN=" + host, RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
		names.AddDnsName(host);
		request.CertificateExtensions.Add(names.Build());
		X509Certificate2 made = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
		using (X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
		{
			store.Open(OpenFlags.ReadWrite);
			store.RemoveRange(store.Certificates.Find(X509FindType.FindBySubjectDistinguishedName, "CN=" + host, false));
			store.Add(X509CertificateLoader.LoadCertificate(made.RawData));
		}
		return made;
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			if (Request(stream)[0] != "CONNECT")
			{
				Reply(stream, new byte[0]);
				return;
			}
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
			using (SslStream tunnel = new SslStream(stream))
			{
				tunnel.AuthenticateAsServer(certificate);
				string[] request = Request(tunnel);
				string file = Path.Combine(AppContext.BaseDirectory, "data", request.Length > 1 ? Path.GetFileName(request[1].Split('?')[0]) : "");
				Reply(tunnel, request[0] == "GET" && File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
			}
		}
	}

	static string[] Request(Stream stream)
	{
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		string[] request = (reader.ReadLine() ?? "").Split(' ');
		while (!string.IsNullOrEmpty(reader.ReadLine()))
		{
		}
		return request;
	}

	static void Reply(Stream stream, byte[] body)
	{
		string status = body.Length > 0 ? "200 OK" : "404 Not Found";
		stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
		stream.Write(body);
	}
}
