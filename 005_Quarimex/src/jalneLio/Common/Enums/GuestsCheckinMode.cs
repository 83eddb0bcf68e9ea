/*
 * Declares the GuestsCheckinMode enum, which names no values.
 */
namespace jalneLio.Common.Enums
{
	public enum GuestsCheckinMode
	{
	}
}
