/*
 * Fetches the single stored row of an exchange-state type, and saves a new one, with its revisions
 * at -1, when there is none.
 */
using System.Linq;
using NHibernate;
using Quarimex.Pos.Domain.BO.ExchangeState;

namespace Quarimex.Pos.Domain.DAL
{
	public class ExchangeStateRepository : Repository<ExchangeState>
	{
		/// <summary>
		/// The state of the type, created on first use.
		/// </summary>
		public T GetOrCreateExchangeState<T>(ISession session) where T : ExchangeState, new()
		{
			// SingleOrDefault throws when the table holds more than one row of the type.
			var state = session.Query<T>().SingleOrDefault();
			if (state == null)
			{
				state = new T();
				session.Save(state);
			}

			return state;
		}

		public T GetOrCreateTwoWayExchangeState<T>(ISession session) where T : TwoWayExchangeState, new()
		{
			return GetOrCreateExchangeState<T>(session);
		}
	}
}
