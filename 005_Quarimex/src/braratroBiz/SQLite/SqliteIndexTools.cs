/*
 * Pairs a SQLite index info collector with a defragmentation worker built from a session manager
 * provider, a collector, a log and two thresholds.
 */
using jalneLio.Common.DBManagement;
using jalneLio.Common.Hibernate.DAL;
using jalneLio.Common.Logging;

namespace braratroBiz.SQLite
{
	public class SqliteIndexInfoCollector : IIndexInfoCollector
	{
	}

	public class SqliteIndexDefragmentationWorker : IIndexDefragmentationWorker
	{
		public SqliteIndexDefragmentationWorker(SessionManagerProvider sessionManagerProvider, IIndexInfoCollector indexInfoCollector, ILog log, float minThreshold, float rebuildThreshold)
		{
		}
	}
}
