using jalneLio.Common.DBManagement;
using NHibernate.Cfg.Loquacious;
using NHibernate.Dialect;

namespace daldeZa.SQLite
{
	/// <summary>
	/// SQLite through Mono's own Mono.Data.Sqlite. SQLite has no master database, and a test
	/// database needs nothing of its own.
	/// </summary>
	public class SqliteSpecificFactory : IVendorSpecificFactory
	{
		private readonly string connectionString;

		public SqliteSpecificFactory(string connectionString, string masterConnectionString, bool isTest)
		{
			this.connectionString = connectionString;
		}

		public IConnectionStringHelper GetConnectionStringHelper()
		{
			return new ConnectionStringHelper(connectionString);
		}

		public void ApplySpecifics(IDbIntegrationConfigurationProperties db)
		{
			db.Dialect<SQLiteDialect>();
			db.Driver<MonoSqliteDriver>();
		}
	}
}
