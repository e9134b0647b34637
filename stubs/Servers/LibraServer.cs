// Stand-in for the Libra A/B test server: answers GET /{gameId}?apikey=... with header userid from its data file (libra.json).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Servers
{
	public class LibraServer
	{
		private HttpListener m_listener = new HttpListener();
		private JsonNode m_data;

		// "http://127.0.0.1:PORT/", known once started.
		public string Url { get; private set; }

		public LibraServer(string dataFile)
		{
			m_data = JsonNode.Parse(File.ReadAllText(dataFile));
		}

		// Listens on a free port of 127.0.0.1.
		public void Start()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/";
			m_listener.Prefixes.Add(Url);
			m_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			m_listener.Close();
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch (Exception)
				{
					return;	// stopped
				}
				Answer(context);
			}
		}

		// {"userid":..,"apikey":..} plus "serverParameter" (trial -> group) for a user in a trial.
		private void Answer(HttpListenerContext context)
		{
			string gameId = context.Request.Url.AbsolutePath.Trim('/');
			string userId = context.Request.Headers["userid"] ?? string.Empty;
			string apiKey = context.Request.QueryString["apikey"];
			JsonNode users = m_data["games"][gameId];
			int status = 200;
			string body;
			if (apiKey != (string)m_data["apikey"])
			{
				status = 401;
				body = "invalid apikey";
			}
			else if (users == null)
			{
				status = 404;
				body = "unknown game " + gameId;
			}
			else
			{
				JsonObject answer = new JsonObject { ["userid"] = userId, ["apikey"] = apiKey };
				if (users[userId] != null)
					answer["serverParameter"] = users[userId].DeepClone();
				body = answer.ToJsonString();
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = status == 200 ? "application/json" : "text/plain";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
