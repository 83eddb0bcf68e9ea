/*
 * Declares a public class that has no fields, constructors or methods.
 */
namespace midaRex.Pos.Common.Services
{
	public class QuarimexPosConfigurationService
	{
	}
}
