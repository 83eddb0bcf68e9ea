/*
 * Declares the ILogManager contract and a CombinedLogManager class, neither with members.
 */
namespace jalneLio.Common.Logging
{
	public interface ILogManager
	{
	}

	public class CombinedLogManager
	{
	}
}
