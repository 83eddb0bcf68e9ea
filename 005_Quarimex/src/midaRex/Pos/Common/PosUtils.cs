/*
 * Declares an empty interface and a class implementing it, with no members.
 */
namespace midaRex.Pos.Common
{
	public interface IPosUtils
	{
	}

	public class PosUtils : IPosUtils
	{
	}
}
