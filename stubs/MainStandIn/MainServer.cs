// Stand-in for Main, the loyalty server that commands the POS servers: not the real server. It
// answers the POS's client from what it holds in memory: the commands queued for each POS login
// and what each POS sent.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using jalneLio.Common;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands.Parameters;

namespace MainStandIn
{
	public sealed class MainServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly List<(string Login, ServerCommand Command)> commands = new List<(string, ServerCommand)>();
		private readonly List<ReceivedCall> received = new List<ReceivedCall>();
		private readonly int port;

		public MainServer(int port)
		{
			this.port = port;
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		}

		/// <summary>
		/// The version of the newest POS build; a POS on another version is told it is not on the
		/// last one. Null: every version is the last.
		/// </summary>
		public string LastPosVersion { get; set; }

		public bool IsHttpSyncPermitted { get; set; } = true;

		/// <summary>
		/// The interval Main asks the POS to resync at; 0 sends none.
		/// </summary>
		public int ResyncIntervalInSeconds { get; set; }

		public IReadOnlyList<ReceivedCall> Received
		{
			get { lock (received) return received.ToList(); }
		}

		public void Start()
		{
			listener.Start();
			Task.Run(Listen);
		}

		/// <summary>
		/// Queues a command for the POS with this login; it gets the next command revision.
		/// </summary>
		public void QueueCommand(string login, ServerCommandType type, string message)
		{
			lock (commands)
				commands.Add((login, new ServerCommand(type, message, new EmptyParameters(), commands.Count + 1)));
		}

		public void Dispose()
		{
			listener.Close();
		}

		private async Task Listen()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception) when (!listener.IsListening)
				{
					return;
				}

				try
				{
					Answer(context);
				}
				catch (Exception exception)
				{
					Console.WriteLine(exception);
					context.Response.StatusCode = 500;
					context.Response.Close();
				}
			}
		}

		private void Answer(HttpListenerContext context)
		{
			var request = context.Request;
			Stream body = request.InputStream;
			if (request.Headers["Content-Encoding"] == "gzip")
				body = new GZipStream(body, CompressionMode.Decompress);
			var call = new ReceivedCall(request.Url.AbsolutePath.Trim('/'), request.QueryString, request.Headers["X-Unique-Id"], new StreamReader(body, Encoding.UTF8).ReadToEnd());
			lock (received)
				received.Add(call);
			Console.WriteLine($"{call.Login} {call.Method} {call.Json}");

			var answer = call.Method == "getServerCommands" ? CommandsFor(call).ToJson() : "{}";
			var bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		private ServerCommandsResponse CommandsFor(ReceivedCall call)
		{
			var request = call.Json.FromJson<ServerCommandsRequest>();
			List<ServerCommand> newer;
			lock (commands)
				newer = commands.Where(c => c.Login == call.Login && c.Command.Revision > request.KnownCommandsRevision).Select(c => c.Command).ToList();

			var isLastVersion = LastPosVersion == null || LastPosVersion == request.AssemblyVersion;
			return new ServerCommandsResponse(newer, isLastVersion, "127.0.0.1", port, IsHttpSyncPermitted) { ResyncIntervalInSeconds = ResyncIntervalInSeconds };
		}
	}

	/// <summary>
	/// One call of a POS: the method, the POS login, the command id and version of a command
	/// response, and the JSON body.
	/// </summary>
	public sealed class ReceivedCall
	{
		public ReceivedCall(string method, System.Collections.Specialized.NameValueCollection query, string xUniqueId, string json)
		{
			Method = method;
			Login = query["login"];
			Version = query["version"];
			CommandId = query["commandId"];
			XUniqueId = xUniqueId;
			Json = json;
		}

		public string Method { get; }

		public string Login { get; }

		public string Version { get; }

		public string CommandId { get; }

		public string XUniqueId { get; }

		public string Json { get; }
	}
}
