namespace jalneLio.Common.DBManagement
{
	/// <summary>
	/// The database vendors a POS runs on.
	/// </summary>
	public enum DbTypes
	{
		LocalDb,
		MsSql,
		Sqlite
	}

	public interface IDatabaseManager
	{
		/// <summary>
		/// Creates the schema, or brings it up to date with the mappings.
		/// </summary>
		void UpdateSchema();
	}

	public interface IDatabaseCleaner
	{
	}

	public interface IUpgradesRegistry
	{
	}

	public interface IIndexInfoCollector
	{
	}

	public interface IIndexDefragmentationWorker
	{
	}
}
