/*
 * Declares the pipeline builder contract and a class whose constructor takes session, log, shared
 * cache and execution-time metric services.
 */
using jalneLio.Common.Domain;
using jalneLio.Common.Domain.DAL;
using jalneLio.Common.Logging;
using midaRex.Pos.Synchronization.Metrics;

namespace midaRex.Pos.Common.RequestPipeline
{
	public interface IPosApiPipelineBuilder
	{
	}

	public class PosApiPipelineBuilder : IPosApiPipelineBuilder
	{
		public PosApiPipelineBuilder(ISessionManager sessionManager, ILog log, ISharedCacheProvider sharedCacheProvider, IExecTimeMetricService execTimeMetricService)
		{
		}
	}
}
