// Stand-in for the card processing server that the Jetton module's client talks to: not the real
// server. It keeps card accounts in memory and computes each answer from the requests: activation
// opens an account with the amount paid, replenishment adds to it, a bonus adds a share of the
// order's sum, and cancel and void take back what the bonus or the operation added.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CardServer
{
	public sealed class CardProcessingServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
		private readonly Dictionary<string, (string Card, decimal Amount)> credits = new Dictionary<string, (string, decimal)>();
		private readonly decimal bonusPercent;
		private int lastOperationId;

		/// <summary>
		/// The bonus percent is the share of an order's sum that a bonus credits.
		/// </summary>
		public CardProcessingServer(int port, decimal bonusPercent)
		{
			listener.Prefixes.Add($"http://127.0.0.1:{port}/");
			this.bonusPercent = bonusPercent;
		}

		public decimal? Balance(string card)
		{
			lock (balances)
				return balances.TryGetValue(card, out var balance) ? balance : (decimal?)null;
		}

		public void Start()
		{
			listener.Start();
			Task.Run(Listen);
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

				var request = JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
				JObject answer;
				lock (balances)
					answer = Answer(context.Request.Url.AbsolutePath.Trim('/'), request);
				Console.WriteLine($"{context.Request.Url.AbsolutePath} {request.ToString(Formatting.None)} -> {answer.ToString(Formatting.None)}");
				var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		private JObject Answer(string operation, JObject request)
		{
			var card = (string)request["card"];
			switch (operation)
			{
				case "activate":
					if (balances.ContainsKey(card))
						return Refuse(card, "The card is already activated.");
					balances[card] = 0;
					return Credit(card, (string)request["transactionId"], (decimal)request["amount"]);
				case "replenish":
					return balances.ContainsKey(card)
						? Credit(card, (string)request["transactionId"], (decimal)request["amount"])
						: Refuse(card, "The card is not activated.");
				case "bonus":
					return balances.ContainsKey(card)
						? Credit(card, (string)request["orderId"], Math.Round((decimal)request["sum"] * bonusPercent / 100, 2))
						: Refuse(card, "The card is not activated.");
				case "bonusCancel":
				case "void":
					var key = (string)(request["transactionId"] ?? request["orderId"]);
					if (!credits.TryGetValue(key, out var credit))
						return Refuse(card, "No such operation.");
					credits.Remove(key);
					return Credit(credit.Card, null, -credit.Amount);
				default:
					return Refuse(card, "Unknown operation " + operation + ".");
			}
		}

		private JObject Credit(string card, string key, decimal amount)
		{
			balances[card] += amount;
			if (key != null)
				credits[key] = (card, amount);
			return new JObject
			{
				["card"] = card,
				["amount"] = Math.Abs(amount),
				["balance"] = balances[card],
				["operationId"] = Interlocked.Increment(ref lastOperationId).ToString(),
				["hostTime"] = DateTime.Now
			};
		}

		private static JObject Refuse(string card, string error)
		{
			return new JObject { ["card"] = card, ["error"] = error };
		}
	}
}
