/*
 * Program kinds, valued by declaration order: Bonus is 0 and Discount is 1.
 */
namespace jalneLio.Common.Enums
{
	public enum ProgramType
	{
		Bonus,
		Discount
	}
}
