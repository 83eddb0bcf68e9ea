/*
 * Each public operation serializes an anonymous object with Json.NET, so its property names become
 * the JSON keys, and posts it through Post to serverAddress/operation. All operations but
 * BonusCancel pass the parsed answer to Fill, which copies it into the cheque and tolerates
 * missing fields.
 */
using System;
using System.Net;
using System.Text;
using Brarovo.CashServer.PaymentSystem.Jetton.Cheques;
using Brarovo.CashServer.PaymentSystem.Jetton.Exceptions;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Localization.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// The module's client to the card processing server: each operation is a JSON POST to the
	/// server, whose answer fills the cheque given. A server that can't be reached throws
	/// JettonAvailabilityException; an operation it refuses leaves its reason in the cheque.
	/// </summary>
	public class JettonService
	{
		private readonly string serverAddress;

		public JettonService(string serverAddress)
		{
			this.serverAddress = serverAddress.TrimEnd('/');
		}

		public void Bonus(string serviceId, Guid orderId, string cardExternalId, decimal sum, JettonCheque cheque, IBaseOrder order)
		{
			Fill(cheque, Post("bonus", new { serviceId, orderId, card = cardExternalId, sum }));
		}

		public void BonusCancel(string cardTrack, Guid orderId)
		{
			// No cheque is filled here, but the answer is still parsed, so a body that is not a
			// JSON object still throws before it is discarded.
			Post("bonusCancel", new { card = cardTrack, orderId });
		}

		public void Activate(string productId, Guid transactionId, string cardExternalId, decimal amount, JettonCardTransaction transaction, JettonCheque cheque, IBaseOrder order)
		{
			Fill(cheque, Post("activate", new { productId, transactionId, card = cardExternalId, amount }));
		}

		public void Replenish(string productId, Guid transactionId, string cardExternalId, decimal amount, JettonCardTransaction transaction, JettonCheque cheque, IBaseOrder order)
		{
			Fill(cheque, Post("replenish", new { productId, transactionId, card = cardExternalId, amount }));
		}

		public void VoidTransaction(string cardExternalId, JettonCardTransaction transaction, JettonCheque cheque)
		{
			// The void request identifies the operation by the transaction's own Id, which is
			// generated when the JettonCardTransaction is created.
			Fill(cheque, Post("void", new { card = cardExternalId, transactionId = transaction.Id }));
		}

		private JObject Post(string operation, object request)
		{
			try
			{
				using (var client = new WebClient { Encoding = Encoding.UTF8 })
				{
					client.Headers[HttpRequestHeader.ContentType] = "application/json";
					return JObject.Parse(client.UploadString(serverAddress + "/" + operation, JsonConvert.SerializeObject(request)));
				}
			}
			catch (WebException exception)
			{
				// Any WebException, including an HTTP error status (Status ProtocolError), becomes
				// an availability error whose message shows that status; parse errors are not
				// caught here.
				throw new JettonAvailabilityException(string.Format(JettonLocalResources.ConnectionFailedErrorTemplate, exception.Status));
			}
		}

		private static void Fill(JettonCheque cheque, JObject answer)
		{
			// A missing or null error leaves Error null, and the cheque then counts as successful.
			cheque.Error = (string)answer["error"];
			// A missing amount gives 0, and a missing hostTime below gives DateTime's default
			// value.
			cheque.Amount = (decimal?)answer["amount"] ?? 0;
			cheque.OperationId = (string)answer["operationId"];
			cheque.CardNumber = (string)answer["card"];
			cheque.HostTime = (DateTime?)answer["hostTime"] ?? default(DateTime);
			if (answer["balance"] != null)
				cheque.Rows.Add(new BraratroCardRow(JettonLocalResources.CardBalance, (decimal)answer["balance"], ""));
		}
	}
}
