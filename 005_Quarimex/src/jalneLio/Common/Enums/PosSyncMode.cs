/*
 * Declares the PosSyncMode enum, which names no values.
 */
namespace jalneLio.Common.Enums
{
	public enum PosSyncMode
	{
	}
}
