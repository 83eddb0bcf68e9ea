/*
 * Hands back, unchanged, the connection string it was created with.
 */
namespace jalneLio.Common.DBManagement
{
	public class ConnectionStringHelper : IConnectionStringHelper
	{
		private readonly string connectionString;

		public ConnectionStringHelper(string connectionString)
		{
			this.connectionString = connectionString;
		}

		public string GetConnectionString()
		{
			return connectionString;
		}
	}
}
