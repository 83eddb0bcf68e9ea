/*
 * Sets the stored exchange date of the given terminals with one bulk HQL update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using Quarimex.Pos.Domain.BO.Transaction;

namespace Quarimex.Pos.Domain.DAL
{
	public class PosClientInfoRepository
	{
		/// <summary>
		/// Records when the terminals' client info was sent to Main.
		/// </summary>
		public void SetExchangeDate(ISession session, IEnumerable<Guid> terminalIds, DateTimeOffset exchangeDate)
		{
			var ids = terminalIds.ToList();
			// The ids are enumerated once into a list; when the list is empty, no query runs.
			if (ids.Count == 0)
				return;

			// Writes the text column directly, formatted by ToStoredDate, so it matches what the
			// ExchangeDate setter stores and keeps the offset.
			session.CreateQuery("update PosClientInfo set ExchangeDateText = :date where TerminalId in (:ids)")
				.SetParameter("date", PosClientInfo.ToStoredDate(exchangeDate))
				.SetParameterList("ids", ids)
				.ExecuteUpdate();
		}
	}
}
