/*
 * Pairs a SQL Server index info collector with a defragmentation worker that also takes a minimum
 * page count, a parallelism limit and an online flag.
 */
using jalneLio.Common.DBManagement;
using jalneLio.Common.Hibernate.DAL;
using jalneLio.Common.Logging;

namespace braratroBiz.MsSql
{
	public class MsSqlIndexInfoCollector : IIndexInfoCollector
	{
	}

	public class MsSqlIndexDefragmentationWorker : IIndexDefragmentationWorker
	{
		public MsSqlIndexDefragmentationWorker(SessionManagerProvider sessionManagerProvider, IIndexInfoCollector indexInfoCollector, ILog log, float minThreshold, float rebuildThreshold, long minPageCount, int maxDegreeOfParallelism, bool isOnline)
		{
		}
	}
}
