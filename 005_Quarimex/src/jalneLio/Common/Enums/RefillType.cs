/*
 * Declares the RefillType enum, which names no values.
 */
namespace jalneLio.Common.Enums
{
	public enum RefillType
	{
	}
}
