using Quarimex.Pos.Domain.BO;
using Quarimex.Pos.Domain.BO.Monitoring;
using Quarimex.Pos.Domain.DAL;

namespace Quarimex.Pos.Domain
{
	/// <summary>
	/// The POS repositories; each works in the session it is given.
	/// </summary>
	public static class Repositories
	{
		public static ExchangeStateRepository ExchangeState { get; } = new ExchangeStateRepository();

		public static TransactionExchangeStateRepository TransactionExchangeState { get; } = new TransactionExchangeStateRepository();

		public static PosClientInfoRepository PosClientInfo { get; } = new PosClientInfoRepository();

		public static Repository<MonitoringEvent> MonitoringEvent { get; } = new Repository<MonitoringEvent>();

		public static ProgramRepository Program { get; } = new ProgramRepository();

		public static Repository<PosSettings> PosSettings { get; } = new Repository<PosSettings>();

		/// <summary>
		/// Drops what the caching repositories hold, so that they read the database again.
		/// </summary>
		public static void ResetCachingRepositories()
		{
			Program.ResetCache();
		}
	}
}
