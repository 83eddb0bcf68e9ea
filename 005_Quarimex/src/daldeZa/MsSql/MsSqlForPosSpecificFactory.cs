/*
 * Keeps only the connection string, handing out a new helper for it on each request and fixing
 * NHibernate's SQL Server setup.
 */
using jalneLio.Common.DBManagement;
using NHibernate.Cfg.Loquacious;
using NHibernate.Dialect;
using NHibernate.Driver;

namespace daldeZa.MsSql
{
	/// <summary>
	/// SQL Server through the framework's SqlClient.
	/// </summary>
	public class MsSqlForPosSpecificFactory : IVendorSpecificFactory
	{
		private readonly string connectionString;

		public MsSqlForPosSpecificFactory(string connectionString, string masterConnectionString, bool isTest)
		{
			this.connectionString = connectionString;
		}

		public IConnectionStringHelper GetConnectionStringHelper()
		{
			return new ConnectionStringHelper(connectionString);
		}

		public void ApplySpecifics(IDbIntegrationConfigurationProperties db)
		{
			// LocalDbSpecificFactory inherits this dialect and driver unchanged.
			db.Dialect<MsSql2012Dialect>();
			db.Driver<SqlClientDriver>();
		}
	}
}
