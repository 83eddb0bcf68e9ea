using NHibernate.Cfg.Loquacious;

namespace jalneLio.Common.DBManagement
{
	/// <summary>
	/// What differs between database vendors: the connection string and NHibernate's driver and
	/// dialect.
	/// </summary>
	public interface IVendorSpecificFactory
	{
		IConnectionStringHelper GetConnectionStringHelper();

		void ApplySpecifics(IDbIntegrationConfigurationProperties db);
	}
}
