/*
 * Registers the logging services: a Log4Net-backed ILogManager, a CombinedLogManager, and an open
 * generic LoggerWrapper that answers every Microsoft ILogger<T> request.
 */
using Autofac;
using Quarimex.Pos.Host.Web;
using midaRex.Pos.Common.DI;
using midaRex.Pos.Common.DI.Modules;
using jalneLio.Common.Logging;
using jalneLio.Common.Logging.Log4Net;

namespace Quarimex.Pos.Host.DI.Modules
{
    public class LoggingModule : AbstractModule
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<Log4NetLogManagerWrapper>().As<ILogManager>().SingleInstanceForMainScope();
            builder.RegisterType<CombinedLogManager>()
                .AsSelf()
                .SingleInstanceForMainScope();

            // An open generic registration, so ILogger<Foo> resolves to LoggerWrapper<Foo> for any
            // type Foo.
            builder.RegisterGeneric(typeof(LoggerWrapper<>)).As(typeof(Microsoft.Extensions.Logging.ILogger<>));
        }
    }
}
