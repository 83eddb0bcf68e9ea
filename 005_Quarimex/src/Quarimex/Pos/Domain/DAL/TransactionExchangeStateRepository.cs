/*
 * Stamps the given transactions with the date they were sent to Main, using one HQL update by
 * their ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using Quarimex.Pos.Domain.BO.Transaction;

namespace Quarimex.Pos.Domain.DAL
{
	public class TransactionExchangeStateRepository
	{
		/// <summary>
		/// Records when the transactions were sent to Main.
		/// </summary>
		public void SetStateForTransactions(ISession session, IList<Transaction> transactions, DateTime exchangeDate)
		{
			// An empty list leaves nothing to stamp, so no query is sent.
			if (transactions.Count == 0)
				return;

			session.CreateQuery("update Transaction set ExchangeDate = :date where Id in (:ids)")
				.SetParameter("date", exchangeDate)
				.SetParameterList("ids", transactions.Select(t => t.Id).ToList())
				.ExecuteUpdate();
		}
	}
}
