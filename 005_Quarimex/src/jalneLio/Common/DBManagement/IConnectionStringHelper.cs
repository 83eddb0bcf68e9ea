/*
 * Gives the connection string that a vendor factory holds.
 */
namespace jalneLio.Common.DBManagement
{
	public interface IConnectionStringHelper
	{
		string GetConnectionString();
	}
}
