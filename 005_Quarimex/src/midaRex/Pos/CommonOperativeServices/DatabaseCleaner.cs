/*
 * Declares a class implementing IDatabaseCleaner that adds no members of its own.
 */
using jalneLio.Common.DBManagement;

namespace midaRex.Pos.CommonOperativeServices
{
	public class DatabaseCleaner : IDatabaseCleaner
	{
	}
}
