using System;
using NHibernate;

namespace jalneLio.Common.Domain.DAL
{
	/// <summary>
	/// Runs a delegate in its own NHibernate session and transaction.
	/// </summary>
	public interface ISessionManager
	{
		void RunTransacted(Action<ISession> action);

		T CallTransacted<T>(Func<ISession, T> func);
	}
}
