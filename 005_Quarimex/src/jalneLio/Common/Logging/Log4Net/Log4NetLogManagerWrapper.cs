/*
 * The log4net ILogManager; the class declares no members of its own.
 */
namespace jalneLio.Common.Logging.Log4Net
{
	public class Log4NetLogManagerWrapper : ILogManager
	{
	}
}
