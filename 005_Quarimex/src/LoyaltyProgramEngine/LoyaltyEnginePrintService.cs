/*
 * Declares the loyalty engine's print service contract and a class that implements it.
 */
namespace LoyaltyProgramEngine
{
	public interface ILoyaltyEnginePrintService
	{
	}

	public class LoyaltyEnginePrintService : ILoyaltyEnginePrintService
	{
	}
}
