/*
 * Declares the GuestCategoryMasksMode enum, which names no values.
 */
namespace jalneLio.Common.Enums
{
	public enum GuestCategoryMasksMode
	{
	}
}
