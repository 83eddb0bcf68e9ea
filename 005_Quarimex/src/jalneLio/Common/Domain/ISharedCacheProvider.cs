/*
 * The shared cache contract that PosApiPipelineBuilder's constructor takes.
 */
namespace jalneLio.Common.Domain
{
	public interface ISharedCacheProvider
	{
	}
}
