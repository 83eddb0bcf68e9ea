/*
 * Gives each transacted call a fresh session from one factory. That factory is built on first use
 * from the given NHibernate configuration, after the connection string and batch size have been
 * written into it.
 */
using System;
using jalneLio.Common.Domain.DAL;
using NHibernate;
using NHibernate.Cfg;

namespace jalneLio.Common.Hibernate.DAL
{
	/// <summary>
	/// One session and transaction per call: committed on return, rolled back on a throw.
	/// </summary>
	public class HibernateSessionManager : ISessionManager
	{
		private readonly Lazy<ISessionFactory> sessionFactory;

		public HibernateSessionManager(Configuration configuration, string connectionString, int batchSize)
		{
			// Set here because the Lazy factory is built later, and changes to the configuration
			// do not reach a factory that is already built.
			configuration.SetProperty(NHibernate.Cfg.Environment.ConnectionString, connectionString);
			configuration.SetProperty(NHibernate.Cfg.Environment.BatchSize, batchSize.ToString());
			sessionFactory = new Lazy<ISessionFactory>(configuration.BuildSessionFactory);
		}

		public void RunTransacted(Action<ISession> action)
		{
			// Adapts the action to CallTransacted with a result that is thrown away.
			CallTransacted(session =>
			{
				action(session);
				return true;
			});
		}

		public T CallTransacted<T>(Func<ISession, T> func)
		{
			using (var session = sessionFactory.Value.OpenSession())
			using (var transaction = session.BeginTransaction())
			{
				var result = func(session);
				transaction.Commit();
				return result;
			}
		}
	}
}
