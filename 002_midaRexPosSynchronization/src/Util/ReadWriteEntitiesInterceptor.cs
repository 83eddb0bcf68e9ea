/*
 * An NHibernate interceptor that keeps EmptyInterceptor's default behavior; its constructor stores
 * none of its three arguments.
 */
using jalneLio.Common.Domain.DAL;
using NHibernate;

namespace midaRex.Pos.Synchronization.Util
{
	public class ReadWriteEntitiesInterceptor : EmptyInterceptor
	{
		public ReadWriteEntitiesInterceptor(object readEntities, object writeEntities, ISessionManager sessionManager)
		{
		}
	}
}
