/*
 * Creates one WCF ServiceHost; ServicesModule hands every registered implementation to the hoster.
 */
using System.ServiceModel;

namespace Quarimex.Pos.Host.ServiceHostInitializer
{
    internal interface IServiceHostInitializer
    {
        ServiceHost Initialize();
    }
}
