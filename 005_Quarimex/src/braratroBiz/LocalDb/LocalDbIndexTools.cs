/*
 * Pairs a LocalDB index info collector with a defragmentation worker built from a session manager
 * provider, a collector, a log and two thresholds.
 */
using jalneLio.Common.DBManagement;
using jalneLio.Common.Hibernate.DAL;
using jalneLio.Common.Logging;

namespace braratroBiz.LocalDb
{
	public class LocalDbIndexInfoCollector : IIndexInfoCollector
	{
	}

	public class LocalDbIndexDefragmentationWorker : IIndexDefragmentationWorker
	{
		public LocalDbIndexDefragmentationWorker(SessionManagerProvider sessionManagerProvider, IIndexInfoCollector indexInfoCollector, ILog log, float minThreshold, float rebuildThreshold)
		{
		}
	}
}
