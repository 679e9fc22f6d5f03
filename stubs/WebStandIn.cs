// Stand-in for the outside web the scripts call (google.com, the time server, the IP lookup, the game's DB): a small HTTP server on 127.0.0.1 that the default proxy points at during an online start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Start() listens on a free loopback port and makes it the default HTTP proxy (HttpClient and
/// WebRequest), so the scripts' own URLs reach it as proxy requests (absolute URI); Stop() puts the
/// previous proxies back. Answers, routed by host and path:
/// - google.com (any path): a small page, the connectivity check.
/// - time.example/checktime.php: "dd/MM/yyyy=dd/MM/yyyy=HH:mm:ss", today's date and time.
/// - ip-api.com/json: {"status":"success","country":Country,"query":the caller's address}.
/// - localhost/KadekDB/CreateUserTb.php and UpdateUserTb.php: store the posted row (UserID_php,
///   TotalCoin_php, LastLogin_php, CoinTimeStamp_php) under its UserID and answer it;
///   CheckIdUserTb.php?id_php=ID answers the stored row as JSON, or nothing when there is none.
///   Rows live in KadekDB.json in the data folder (Application.persistentDataPath).
/// Anything else: 404.
/// </summary>
public static class WebStandIn
{
	/// <summary>The country the IP lookup answers (a setting).</summary>
	public static string Country = "United States";

	static TcpListener listener;
	static IWebProxy httpProxy, webProxy;
	static readonly object dbLock = new object();

	public static int Port { get; private set; }

	public static void Start()
	{
		if (listener != null)
			return;
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		httpProxy = HttpClient.DefaultProxy;
		webProxy = WebRequest.DefaultWebProxy;
		WebProxy proxy = new WebProxy("http://127.0.0.1:" + Port);
		HttpClient.DefaultProxy = proxy;
		WebRequest.DefaultWebProxy = proxy;
		TcpListener server = listener;
		Task.Run(() => Accept(server));
	}

	public static void Stop()
	{
		if (listener == null)
			return;
		HttpClient.DefaultProxy = httpProxy;
		WebRequest.DefaultWebProxy = webProxy;
		listener.Stop();
		listener = null;
	}

	static async Task Accept(TcpListener server)
	{
		while (true)
		{
			TcpClient client;
			try { client = await server.AcceptTcpClientAsync(); }
			catch (Exception) { return; }
			_ = Task.Run(() => Serve(client));
		}
	}

	// One request a connection: read the request line, headers and body, answer, close.
	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				string[] requestLine = ReadLine(stream).Split(' ');
				Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
				{
					int colon = line.IndexOf(':');
					if (colon > 0)
						headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
				}
				string length;
				byte[] body = new byte[headers.TryGetValue("Content-Length", out length) ? int.Parse(length) : 0];
				for (int read = 0; read < body.Length; )
				{
					int n = stream.Read(body, read, body.Length - read);
					if (n <= 0) break;
					read += n;
				}
				Uri uri = requestLine[1].StartsWith("/") ? new Uri("http://" + headers["Host"] + requestLine[1]) : new Uri(requestLine[1]);
				string caller = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
				string answer = Answer(uri, Form(Encoding.UTF8.GetString(body)), caller);
				byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "Not Found");
				string head = "HTTP/1.1 " + (answer == null ? "404 Not Found" : "200 OK") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(bytes);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("WebStandIn: " + e.Message);
			}
		}
	}

	static string ReadLine(Stream stream)
	{
		StringBuilder line = new StringBuilder();
		for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
			if (b != '\r') line.Append((char)b);
		return line.ToString();
	}

	static Dictionary<string, string> Form(string text)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] kv = pair.Split('=', 2);
			form[Unescape(kv[0])] = kv.Length > 1 ? Unescape(kv[1]) : "";
		}
		return form;
	}

	static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

	static string Answer(Uri uri, Dictionary<string, string> form, string caller)
	{
		string host = uri.Host.ToLowerInvariant();
		string path = uri.AbsolutePath;
		if (host == "google.com" || host == "www.google.com")
			return "<!doctype html><html><head><title>" + host + "</title></head><body>" + DateTime.Now.ToString("R") + "</body></html>";
		if (host == "time.example" && path == "/checktime.php")
		{
			DateTime now = DateTime.Now;
			return now.ToString("dd/MM/yyyy") + "=" + now.ToString("dd/MM/yyyy") + "=" + now.ToString("HH:mm:ss");
		}
		if (host == "ip-api.com" && path == "/json")
			return JsonSerializer.Serialize(new Dictionary<string, string> { { "status", "success" }, { "country", Country }, { "query", caller } });
		if (host == "localhost" && (path == "/KadekDB/CreateUserTb.php" || path == "/KadekDB/UpdateUserTb.php"))
		{
			string id;
			if (!form.TryGetValue("UserID_php", out id))
				return "no UserID_php";
			Dictionary<string, string> row = new Dictionary<string, string>();
			foreach (string field in new[] { "UserID", "TotalCoin", "LastLogin", "CoinTimeStamp" })
				row[field] = form.TryGetValue(field + "_php", out string value) ? value : "";
			lock (dbLock)
			{
				Dictionary<string, Dictionary<string, string>> rows = Rows();
				rows[id] = row;
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllText(DbPath(), JsonSerializer.Serialize(rows));
			}
			return JsonSerializer.Serialize(row);
		}
		if (host == "localhost" && path == "/KadekDB/CheckIdUserTb.php")
		{
			string id = Form(uri.Query.TrimStart('?')).GetValueOrDefault("id_php", "");
			lock (dbLock)
			{
				Dictionary<string, string> row;
				return Rows().TryGetValue(id, out row) ? JsonSerializer.Serialize(row) : "";
			}
		}
		return null;
	}

	static string DbPath() { return Path.Combine(Application.persistentDataPath, "KadekDB.json"); }

	// The stored user rows by UserID (called under dbLock).
	static Dictionary<string, Dictionary<string, string>> Rows()
	{
		if (!File.Exists(DbPath()))
			return new Dictionary<string, Dictionary<string, string>>();
		return JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(DbPath()));
	}
}
