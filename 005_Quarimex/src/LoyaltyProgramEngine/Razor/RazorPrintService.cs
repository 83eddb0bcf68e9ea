/*
 * Declares a print service contract and an implementing class that is constructed from three
 * flags.
 */
namespace LoyaltyProgramEngine.Razor
{
	public interface IPrintService
	{
	}

	public class RazorPrintService : IPrintService
	{
		public RazorPrintService(bool cacheTemplates, bool debugTemplates, bool lockRazorEngineUsage)
		{
		}
	}
}
