using daldeZa.MsSql;

namespace daldeZa.LocalDb
{
	/// <summary>
	/// SQL Server Express LocalDB, reached as any SQL Server.
	/// </summary>
	public class LocalDbSpecificFactory : MsSqlForPosSpecificFactory
	{
		public LocalDbSpecificFactory(string connectionString, string masterConnectionString, int? memoryLimitMb, string liteDbFolderName, bool isTest)
			: base(connectionString, masterConnectionString, isTest)
		{
		}
	}
}
