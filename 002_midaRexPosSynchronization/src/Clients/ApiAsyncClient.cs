/*
 * Sends POS data to Main as JSON over HTTP POST and returns the answer body as text. All three
 * public methods go through Post, which puts the method name in the path and the login in the
 * query; GetServerCommands then parses that text into a response. The HttpClient is shared by all
 * instances, so each call's timeout comes from its own cancellation token instead.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using jalneLio.Common;
using midaRex.Pos.Synchronization.Properties;
using Quarimex.Pos.Contracts.Data.Synchronize.PosToMain;
using Quarimex.Server.Contracts.Data.Synchronize.ServerCommands;

namespace midaRex.Pos.Synchronization.Clients
{
	/// <summary>
	/// Posts DataContract JSON to Main, one address per method, gzip-compressed when the
	/// settings ask for it, and waits for the answer.
	/// </summary>
	public class ApiAsyncClient : IApiAsyncClient
	{
		/// <summary>
		/// With the client's own timeout infinite, only the per-call token in Post ends a slow
		/// request, so instances built with different timeouts can share this one client.
		/// </summary>
		private static readonly HttpClient HttpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
		private readonly string mainAddress;
		private readonly string login;
		private readonly TimeSpan timeout;

		public ApiAsyncClient(string mainAddress, string login, TimeSpan timeout)
		{
			// Trimmed so that joining with "/" in Post gives a single slash between address and
			// method name.
			this.mainAddress = mainAddress.TrimEnd('/');
			this.login = login;
			this.timeout = timeout;
		}

		public void SendData<T>(T data, string methodName)
		{
			Post(methodName, data, null, null);
		}

		public ServerCommandsResponse GetServerCommands(ServerCommandsRequest request)
		{
			return Post("getServerCommands", request, null, null).FromJson<ServerCommandsResponse>();
		}

		public void SendCommandsResponse(CommandsResponse response, string version, string xUniqueId, Guid commandId)
		{
			// The extra query begins with & because Post has already opened the query string with
			// ?login=.
			Post("sendCommandsResponse", response, $"&version={Uri.EscapeDataString(version)}&commandId={commandId}", xUniqueId);
		}

		private string Post(string methodName, object body, string query, string xUniqueId)
		{
			var bytes = Encoding.UTF8.GetBytes(body.ToJson());
			if (Settings.Default.UseCompression)
				bytes = Compress(bytes);

			var request = new HttpRequestMessage(HttpMethod.Post, $"{mainAddress}/{methodName}?login={Uri.EscapeDataString(login)}{query}")
			{
				Content = new ByteArrayContent(bytes)
			};
			request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json") { CharSet = "utf-8" };
			if (Settings.Default.UseCompression)
				request.Content.Headers.ContentEncoding.Add("gzip");
			if (xUniqueId != null)
				request.Headers.Add("X-Unique-Id", xUniqueId);

			using (var cancellation = new CancellationTokenSource(timeout))
			using (var response = HttpClient.SendAsync(request, cancellation.Token).Result)
			{
				response.EnsureSuccessStatusCode();
				return response.Content.ReadAsStringAsync().Result;
			}
		}

		private static byte[] Compress(byte[] bytes)
		{
			using (var output = new MemoryStream())
			{
				// Disposing the GZipStream before ToArray flushes its last block and the gzip
				// footer into output; reading output any earlier would give a truncated stream.
				using (var gzip = new GZipStream(output, CompressionMode.Compress))
					gzip.Write(bytes, 0, bytes.Length);
				return output.ToArray();
			}
		}
	}
}
