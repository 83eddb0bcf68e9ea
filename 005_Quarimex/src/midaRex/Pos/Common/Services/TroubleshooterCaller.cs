/*
 * Declares an empty interface and its implementation, whose only member is a constructor taking a
 * pipe name.
 */
namespace midaRex.Pos.Common.Services
{
	public interface ITroubleshooterCaller
	{
	}

	public class TroubleshooterCaller : ITroubleshooterCaller
	{
		public TroubleshooterCaller(string pipeName)
		{
		}
	}
}
