/*
 * Carries what one export sent to the server: the per-type revision and entity markers, the
 * transactions and the POS client records. It also holds a flag telling whether all data was sent.
 * UpdateExportExchangeState reads it to advance the stored states.
 */
using System.Collections.Generic;
using Quarimex.Pos.Domain.BO.Transaction;
using Quarimex.Server.Contracts.Data.Synchronize;
using Quarimex.Server.Contracts.Data.Synchronize.Guests;

namespace midaRex.Pos.Synchronization.Services
{
	public class UniformSyncronizationRequestInfo
	{
		/// <summary>
		/// Конструктор
		/// </summary>
		public UniformSyncronizationRequestInfo(
			BatchKnownEntitiesInfo[] sentEntitiesInfo,
			IList<Transaction> transactions,
			IList<PosClientInfo> posClientInfos,
			bool allDataSent)
		{
			SentEntitiesInfo = sentEntitiesInfo;
			Transactions = transactions;
			// A null list becomes an empty one, so PosClientInfos can be enumerated without a null
			// check. The other arguments are kept as passed and may be null.
			PosClientInfos = posClientInfos ?? new List<PosClientInfo>();
			AllDataSent = allDataSent;
		}

		#region Public properties

		/// <summary>
		/// Информация о выгруженных объектах
		/// </summary>
		public BatchKnownEntitiesInfo[] SentEntitiesInfo
		{
			get;
			private set;
		}

		/// <summary>
		/// Транзакции
		/// </summary>
		public IList<Transaction> Transactions
		{
			get;
			private set;
		}

		public IList<PosClientInfo> PosClientInfos
		{
			get;
			private set;
		}

		/// <summary>
		/// Флаг: вся информация была отправлена
		/// </summary>
		public bool AllDataSent
		{
			get;
			private set;
		}

		#endregion
	}
}
