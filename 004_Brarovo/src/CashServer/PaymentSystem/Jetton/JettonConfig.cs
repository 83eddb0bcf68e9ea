using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Brarovo.CashServer.PaymentSystem.Jetton.Settings;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
	/// <summary>
	/// The module's settings, read from its XML settings file.
	/// </summary>
	public class JettonConfig
	{
		public static JettonConfig Instance { get; internal set; } = new JettonConfig();

		/// <summary>
		/// The card processing server, such as http://127.0.0.1:8090/.
		/// </summary>
		public string ServerAddress { get; set; }

		/// <summary>
		/// The loyalty program that bonuses are credited in.
		/// </summary>
		public string BonusServiceId { get; set; }

		/// <summary>
		/// The payment types that earn a bonus.
		/// </summary>
		public List<PaymentTypeMapping> PaymentTypes { get; set; } = new List<PaymentTypeMapping>();

		[XmlIgnore]
		public IEnumerable<Guid> ApplicablePaymentTypes => PaymentTypes.Select(p => p.Id);

		/// <summary>
		/// Regular expressions whose first capture is a card's external id.
		/// </summary>
		public List<string> CardMasks { get; set; } = new List<string>();

		/// <summary>
		/// How many receipts each card operation prints: the full one, then short copies.
		/// </summary>
		public int ChequeAmount { get; set; } = 1;

		/// <summary>
		/// Whether an operation that the server refused prints its receipt with the error.
		/// </summary>
		public bool PrintErrors { get; set; }

		public decimal ReplenishmentMin { get; set; }

		public decimal ReplenishmentMax { get; set; }

		public decimal? ReplenishmentStep { get; set; }

		public static void Load(string path)
		{
			using (var file = File.OpenRead(path))
				Instance = (JettonConfig)new XmlSerializer(typeof(JettonConfig)).Deserialize(file);
		}
	}
}
