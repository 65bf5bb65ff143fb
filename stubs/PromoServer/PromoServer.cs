// Stands in for the cross-promotion server: listens on 127.0.0.1 and answers HTTP GET as a proxy would, serving
// for any requested URL the file of its data folder named by the URL's last path segment, and 404 for any other.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class PromoServer
{
	public static void Main(string[] args)
	{
		TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Promotion server on http://" + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Start(int port)
	{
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
				catch (IOException)
				{
				}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	static void Answer(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string file = Path.Combine(AppContext.BaseDirectory, "data", request.Length > 1 ? Path.GetFileName(request[1].Split('?')[0]) : "");
			byte[] body = request[0] == "GET" && File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
			string status = body.Length > 0 ? "200 OK" : "404 Not Found";
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
			stream.Write(body);
		}
	}
}
